/*
 * Edits the target, master-target and sample flags of a MeasurementType. SetMeasurementType copies
 * the flags into this view model, and the view edits them. OkCommand writes them back into the
 * same MeasurementType object before raising CloseView.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DataObjectMeasurementTypeSettingViewModel : Prism.Mvvm.BindableBase
    {
        private bool _isTarget;
        private bool _masterTargetEnabled;

        public DataObjectMeasurementTypeSettingViewModel()
        {
            OkCommand = new Prism.Commands.DelegateCommand(ExecuteOk, () => true);
        }

        public event System.EventHandler<System.EventArgs> CloseView;

        public System.Windows.Input.ICommand OkCommand { get; }

        public bool IsTarget
        {
            get
            {
                return _isTarget;
            }
            set
            {
                // MasterTargetEnabled follows IsTarget, so the master-target option is enabled
                // only while target is set. It is updated first, so its change notification comes
                // before the one for IsTarget.
                MasterTargetEnabled = value;
                SetProperty(ref _isTarget, value);
            }
        }

        public bool MasterTargetEnabled
        {
            get
            {
                return _masterTargetEnabled;
            }
            private set
            {
                SetProperty(ref _masterTargetEnabled, value);
            }
        }

        public bool IsSample { get; set; }

        public bool HasMasterTarget { get; set; }

        public MeasurementType MeasurementTypeItem { get; set; }

        public void SetMeasurementType(MeasurementType measurementType)
        {
            MeasurementTypeItem = measurementType;
            // Going through the IsTarget setter here also sets MasterTargetEnabled from the stored
            // flag.
            IsTarget = measurementType.IsTarget;
            HasMasterTarget = measurementType.HasMasterTarget;
            IsSample = measurementType.IsSample;
        }

        void SetMeasurementTypeItem()
        {
            // Each flag is copied back on its own, so HasMasterTarget keeps its value even when
            // IsTarget is false.
            MeasurementTypeItem.IsTarget = IsTarget;
            MeasurementTypeItem.HasMasterTarget = HasMasterTarget;
            MeasurementTypeItem.IsSample = IsSample;
        }

        void ExecuteOk()
        {
            SetMeasurementTypeItem();
            CloseView(this, System.EventArgs.Empty);
        }
    }
}
