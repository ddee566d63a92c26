/*
 * Backs a dialog that edits a MeasuredDataSetting. The constructor gives the setting's valid-value
 * extractor and auto group changing parameters to an OthersMeasuredDataSettingViewModel, and gives
 * its auto naming settings to a DefaultDataSettingViewModel; the view binds to both. Save copies
 * the extractor and grouping parameters that the first child view model builds back into the same
 * setting object, then sets IsSaved and calls CloseAction. Cancel only clears IsSaved and calls
 * CloseAction, so the opener reads IsSaved after the close to tell the two apart.
 */
namespace DradeVio.NewCMSA.Core
{
    using System;
    using System.Windows.Input;
    using Prism.Commands;
    using Prism.Mvvm;

    /// <summary>
    /// MeasuredDataSettingViewModel
    /// </summary>
    public class MeasuredDataSettingViewModel : BindableBase
    {
        /// <summary>
        /// _measuredDataSetting
        /// </summary>
        private MeasuredDataSetting _measuredDataSetting;

        /// <summary>
        /// _othersMeasuredDataSettingViewModel
        /// </summary>
        private OthersMeasuredDataSettingViewModel _othersMeasuredDataSettingViewModel;

        /// <summary>
        /// _defaultDataSettingViewModel
        /// </summary>
        private DefaultDataSettingViewModel _defaultDataSettingViewModel;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasuredDataSettingViewModel"/> class.
        /// </summary>
        /// <param name="setting">see <see cref="MeasuredDataSetting"/></param>
        public MeasuredDataSettingViewModel(MeasuredDataSetting setting)
        {
            this.MeasuredDataSetting = setting;
            // The child view models start from the setting's current values. Because setting is
            // dereferenced here, a null argument throws before CanSave can run.
            _othersMeasuredDataSettingViewModel =
                new OthersMeasuredDataSettingViewModel(
                    setting.ValidValuesExtractor,
                    setting.AutoGroupChangingParameters);
            _defaultDataSettingViewModel = new DefaultDataSettingViewModel(setting.AutoNamingSettings);
            // ObservesProperty makes the command query CanSave again whenever MeasuredDataSetting
            // raises a change, so replacing the setting with null disables Save.
            SaveCommand =
                new DelegateCommand(
                    OnSave,
                    CanSave).ObservesProperty(() => this.MeasuredDataSetting);
            CancelCommand = new DelegateCommand(OnCancel);
        }

        /// <summary>
        /// SaveCommand
        /// </summary>
        public ICommand SaveCommand { get; set; }

        /// <summary>
        /// CancelCommand
        /// </summary>
        public ICommand CancelCommand { get; set; }

        /// <summary>
        /// CloseAction
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// IsSaved
        /// </summary>
        public bool IsSaved { get; private set; }

        /// <summary>
        /// MeasuredDataSetting
        /// </summary>
        public MeasuredDataSetting MeasuredDataSetting
        {
            get
            {
                return _measuredDataSetting;
            }

            set
            {
                SetProperty(ref _measuredDataSetting, value);
            }
        }

        /// <summary>
        /// OthersMeasuredDataSettingViewModel
        /// </summary>
        public OthersMeasuredDataSettingViewModel OthersMeasuredDataSettingViewModel
        {
            get
            {
                return _othersMeasuredDataSettingViewModel;
            }

            set
            {
                SetProperty(ref _othersMeasuredDataSettingViewModel, value);
            }
        }

        /// <summary>
        /// DefaultDataSettingViewModel
        /// </summary>
        public DefaultDataSettingViewModel DefaultDataSettingViewModel
        {
            get
            {
                return _defaultDataSettingViewModel;
            }

            set
            {
                SetProperty(ref _defaultDataSettingViewModel, value);
            }
        }

        /// <summary>
        /// OnSave
        /// </summary>
        private void OnSave()
        {
            // The new values are written into the setting object the caller passed in, so the
            // caller sees them through its own reference.
            this.MeasuredDataSetting.ValidValuesExtractor = _othersMeasuredDataSettingViewModel.GetUpdatedValidValuesExtractor();
            this.MeasuredDataSetting.AutoGroupChangingParameters = _othersMeasuredDataSettingViewModel.GetUpdatedAutoGroupChangingParameters();
            // IsSaved is set before CloseAction runs, so code reacting to the close already sees
            // true. If no CloseAction was assigned, nothing closes but the save still takes
            // effect.
            IsSaved = true;
            CloseAction?.Invoke();
        }

        /// <summary>
        /// OnCancel
        /// </summary>
        private void OnCancel()
        {
            // Nothing is copied back here, so any edits held in the child view models are dropped.
            this.IsSaved = false;
            this.CloseAction?.Invoke();
        }

        /// <summary>
        /// CanSave
        /// </summary>
        /// <returns>can save flag</returns>
        private bool CanSave()
        {
            // Only a null setting disables Save; the setting's contents are not checked.
            return this.MeasuredDataSetting != null;
        }
    }
}
