/*
 * Holds the editable state for the other measured data options: which parameter set valid values
 * are extracted by, whether auto group changing is active, and the changing group count. The
 * constructor copies these from a ValidValuesExtractor and an AutoGroupChangingParameters, and the
 * view then edits the bindable properties. GetUpdatedValidValuesExtractor and
 * GetUpdatedAutoGroupChangingParameters build new objects from the current state instead of
 * changing the objects passed in. The inputs therefore stay as they were until a caller assigns
 * the results.
 */
namespace DradeVio.NewCMSA.Core
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Prism.Mvvm;

    /// <summary>
    /// OthersMeasuredDataSettingViewModel
    /// </summary>
    public class OthersMeasuredDataSettingViewModel : BindableBase
    {
        /// <summary>
        /// selected valid extractor paramater
        /// </summary>
        private WelrevelComboBoxItem<ValidValuesParameter> _selectedValidExtractorParameter;

        /// <summary>
        /// _autoGroupChanging
        /// </summary>
        private bool _autoGroupChanging;

        /// <summary>
        /// _changingGroupCount
        /// </summary>
        private int _changingGroupCount;

        /// <summary>
        /// Initializes a new instance of the <see cref="OthersMeasuredDataSettingViewModel"/> class.
        /// </summary>
        /// <param name="validValuesExtractor">see <see cref="ValidValuesExtractor"/></param>
        /// <param name="autoGroupChangingParameters">see <see cref="AutoGroupChangingParameters"/></param>
        public OthersMeasuredDataSettingViewModel(ValidValuesExtractor validValuesExtractor, AutoGroupChangingParameters autoGroupChangingParameters)
        {
            // ValidDataCount is not edited in this view model; it is copied so
            // GetUpdatedValidValuesExtractor can pass it through unchanged. As a plain
            // auto-property, it raises no change notification if set later.
            this.ValidDataCount = validValuesExtractor.ValidDataCount;
            LoadComboBox(validValuesExtractor);
            // Both values go through property setters, so each raises PropertyChanged when it
            // differs from the field's default of false or 0.
            LoadGroupChangingRadioButton(autoGroupChangingParameters.IsActive);
            this.ChangingGroupCount = autoGroupChangingParameters.ChangingGroupCount;
        }

        /// <summary>
        /// IsAutoGroupChangingActive
        /// </summary>
        public bool IsAutoGroupChangingActive
        {
            get
            {
                return _autoGroupChanging;
            }

            set
            {
                // SetProperty raises PropertyChanged only when the value actually changes, so
                // assigning the same value again does not notify the view.
                SetProperty(ref _autoGroupChanging, value);
            }
        }

        /// <summary>
        /// ChangingGroupCount
        /// </summary>
        public int ChangingGroupCount
        {
            get
            {
                return _changingGroupCount;
            }

            set
            {
                SetProperty(ref _changingGroupCount, value);
            }
        }

        /// <summary>
        /// ValidExtractorParameters
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<ValidValuesParameter>> ValidExtractorParameters { get; private set; }

        /// <summary>
        /// SelectedValidExtractorParameter
        /// </summary>
        public WelrevelComboBoxItem<ValidValuesParameter> SelectedValidExtractorParameter
        {
            get
            {
                return _selectedValidExtractorParameter;
            }

            set
            {
                SetProperty(ref _selectedValidExtractorParameter, value);
            }
        }

        /// <summary>
        /// ValidDataCount
        /// </summary>
        public int ValidDataCount { get; set; }

        /// <summary>
        /// GetUpdatedValidValuesExtractor
        /// </summary>
        /// <returns>returns <see cref="ValidValuesExtractor"/></returns>
        public ValidValuesExtractor GetUpdatedValidValuesExtractor()
        {
            // This reads SelectedValidExtractorParameter.Value, so a selection must exist when it
            // is called. For example, with HueValue selected and a copied ValidDataCount of 5, the
            // result is a new extractor for HueValue with count 5.
            return new ValidValuesExtractor(SelectedValidExtractorParameter.Value, this.ValidDataCount);
        }

        /// <summary>
        /// GetUpdatedAutoGroupChangingParameters
        /// </summary>
        /// <returns>returns <see cref="AutoGroupChangingParameters"/></returns>
        public AutoGroupChangingParameters GetUpdatedAutoGroupChangingParameters()
        {
            // The new object is built from the flag and count as they are at call time.
            return new AutoGroupChangingParameters(IsAutoGroupChangingActive, ChangingGroupCount);
        }

        /// <summary>
        /// LoadComboBox
        /// </summary>
        /// <param name="initial">initial data</param>
        private void LoadComboBox(ValidValuesExtractor initial)
        {
            // The list is fixed at three entries: Lab, HueValue and HbMelanin. Each is labelled
            // with a localized string looked up by its resource ID.
            this.ValidExtractorParameters = new ObservableCollection<WelrevelComboBoxItem<ValidValuesParameter>>()
            {
                new WelrevelComboBoxItem<ValidValuesParameter>(ValidValuesParameter.Lab, TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_LAB")),
                new WelrevelComboBoxItem<ValidValuesParameter>(ValidValuesParameter.HueValue, TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_HUE_VALUE")),
                new WelrevelComboBoxItem<ValidValuesParameter>(ValidValuesParameter.HbMelanin, TheGlobalization.Default.T((IDString)"IDS_CMSA_WPF_HB_MELANINE")),
            };
            // First throws InvalidOperationException when the initial parameter is not one of the
            // three listed, so construction fails for any other ValidValuesParameter.
            this.SelectedValidExtractorParameter =
                this.ValidExtractorParameters.First(i => i.Value == initial.ValidValuesParameter);
        }

        /// <summary>
        /// Load button for group changing about being working or not.
        /// </summary>
        /// <param name="isWorking">IsWorking flag</param>
        private void LoadGroupChangingRadioButton(bool isWorking)
        {
            this.IsAutoGroupChangingActive = isWorking;
        }
    }
}
