/*
 * Settings panel for the CM600d model. It creates a matching view model from the area and
 * save-images flag and offers it through VM to the window that hosts it.
 */
using DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF.InstrumentConditionSettingView
{
    /// <summary>
    /// CM600dInstrumentConditionSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class CM600dInstrumentConditionSettingView : UserControl, IInstrumentSettingConditionView
    {
        public CM600dInstrumentConditionSettingView(DradeVio.NewCMSA.Core.SkinMeasurementAreaEnum measArea, bool isSaveImages)
        {
            InitializeComponent();
            // Built before DataContext is assigned so bindings find this view model.
            VM = new DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel.CM600dInstrumentConditionSettingViewModel(measArea, isSaveImages);
            this.DataContext = VM;
        }

        public IInstrumentConditionSettingViewModel VM { get; }
    }
}
