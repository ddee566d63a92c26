/*
 * Settings panel for the CM2500d model. It builds its own view model from the measurement area and
 * image-saving flag and exposes it through VM for the hosting window.
 */
using DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF.InstrumentConditionSettingView
{
    /// <summary>
    /// CM2500dInstrumentConditionSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class CM2500dInstrumentConditionSettingView : UserControl, IInstrumentSettingConditionView
    {
        public CM2500dInstrumentConditionSettingView(DradeVio.NewCMSA.Core.SkinMeasurementAreaEnum measurementArea, bool isSavedImage)
        {
            InitializeComponent();
            // The view model is created before DataContext is set, so the XAML bindings resolve
            // against this instance.
            VM = new DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel.CM2500dInstrumentConditionSettingViewModel(measurementArea, isSavedImage);
            this.DataContext = VM;
        }

        public IInstrumentConditionSettingViewModel VM { get; }
    }
}
