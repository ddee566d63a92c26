namespace DradeVio.NewCMSA.Core
{
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Windows.Input;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Prism.Commands;
    using Prism.Mvvm;

    /// <summary>
    /// Config Observation Condition from current condition in hardware(e.x. 2°, D50).
    /// </summary>
    public class ObsConSettingViewModel : BindableBase
    {
        /// <summary>
        /// observer
        /// </summary>
        private WelrevelComboBoxItem<ObserverEnum> _selectedObservation;

        /// <summary>
        /// illuminant
        /// </summary>
        private WelrevelComboBoxItem<IlluminantEnum> _selectedIlluminant;

        /// <summary>
        /// Last ObsCon.
        /// </summary>
        private ObservationConditionItem _lastObsCon;

        /// <summary>
        /// Initializes a new instance of the <see cref="ObsConSettingViewModel" /> class.
        /// </summary>
        /// <param name="obsConItem">Current ObservationConditionItem.</param>
        public ObsConSettingViewModel(ObservationConditionItem obsConItem)
        {
            // Kept so that Cancel can return both selections to the condition the dialog opened
            // with.
            _lastObsCon = obsConItem;
            LoadObserverComboBox();
            CancelCommand = new DelegateCommand(ResetSetting);
        }

        /// <summary>
        /// Gets cancelCommand.
        /// </summary>
        public ICommand CancelCommand { get; }

        /// <summary>
        /// Gets observer List
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<ObserverEnum>> ObsComboBoxItems { get; private set; }

        /// <summary>
        /// Gets or sets selected observer.
        /// </summary>
        public WelrevelComboBoxItem<ObserverEnum> SelectedObservation
        {
            get
            {
                return _selectedObservation;
            }

            set
            {
                SetProperty(ref _selectedObservation, value);
            }
        }

        /// <summary>
        /// Gets illuminant List
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>> IllComboBoxItems { get; private set; }

        /// <summary>
        /// Gets or sets selected illuminant.
        /// </summary>
        public WelrevelComboBoxItem<IlluminantEnum> SelectedIlluminant
        {
            get { return _selectedIlluminant; }
            set { SetProperty(ref _selectedIlluminant, value); }
        }

        /// <summary>
        /// Get updated observation condition
        /// </summary>
        /// <returns>ObservationConditionItem</returns>
        public ObservationConditionItem GetUpdatedObservationCondition()
        {
            // A null selection, which happens when the last condition had no matching entry in its
            // list, keeps the last value.
            return new ObservationConditionItem { Illuminant = _selectedIlluminant?.Value ?? _lastObsCon.Illuminant, Observer = _selectedObservation?.Value ?? _lastObsCon.Observer };
        }

        /// <summary>
        /// Load ObserverComboBox of ObsCon
        /// </summary>
        private void LoadObserverComboBox()
        {
            this.ObsComboBoxItems = new ObservableCollection<WelrevelComboBoxItem<ObserverEnum>>();
            foreach (ObserverEnum obs in System.Enum.GetValues(typeof(ObserverEnum)))
            {
                // NA is not offered as a choice, so a last observer of NA leaves
                // SelectedObservation null.
                if (obs == ObserverEnum.Unknown) continue;
                this.ObsComboBoxItems.Add(new WelrevelComboBoxItem<ObserverEnum>(obs, obs.DispString()));
            }

            // draw minus bar when value not exists.
            this.SelectedObservation = this.ObsComboBoxItems.FirstOrDefault(i => i.Value == _lastObsCon.Observer);

            // Load Illuminant list
            this.IllComboBoxItems = new ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>>();
            foreach (IlluminantEnum ill in System.Enum.GetValues(typeof(IlluminantEnum)))
            {
                // Only D50 and D65 are listed; any other last illuminant leaves SelectedIlluminant
                // null.
                if (ill == IlluminantEnum.D50 || ill == IlluminantEnum.D65)
                {
                    this.IllComboBoxItems.Add(new WelrevelComboBoxItem<IlluminantEnum>(ill, ill.DispString()));
                }
            }

            // draw minus bar when value not exists.
            this.SelectedIlluminant = this.IllComboBoxItems.FirstOrDefault(i => i.Value == _lastObsCon.Illuminant);
        }

        /// <summary>
        /// Reset Setting
        /// </summary>
        private void ResetSetting()
        {
            // Leaves the selection null when the last observer or illuminant is not in its list,
            // as when loading.
            this.SelectedObservation = this.ObsComboBoxItems.FirstOrDefault(i => i.Value == _lastObsCon.Observer);
            this.SelectedIlluminant = this.IllComboBoxItems.FirstOrDefault(i => i.Value == _lastObsCon.Illuminant);
        }
    }
}
