/*
 * Settings panel for the CM17d model. It creates a matching view model from the area and
 * save-images flag and offers it through VM to the window that hosts it.
 */
using DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF.InstrumentConditionSettingView
{
    /// <summary>
    /// CM17dInstrumentConditionSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class CM17dInstrumentConditionSettingView : UserControl, IInstrumentSettingConditionView
    {
        public CM17dInstrumentConditionSettingView(DradeVio.NewCMSA.Core.SkinMeasurementAreaEnum measArea, bool isSavedImages)
        {
            InitializeComponent();
            // Built before DataContext is assigned so bindings find this view model.
            VM = new DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel.CM17dInstrumentConditionSettingViewModel(measArea, isSavedImages);
            this.DataContext = VM;
        }

        public IInstrumentConditionSettingViewModel VM { get; }
    }
}
