/*
 * Settings panel for the CM16d model. It builds its own view model from the measurement area and
 * image-saving flag and exposes it through VM for the hosting window.
 */
using DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel;
using System.Windows.Controls;

namespace DradeVio.NewCMSA.WPF.InstrumentConditionSettingView
{
    /// <summary>
    /// CM16dInstrumentConditionSettingView.xaml の相互作用ロジック
    /// </summary>
    public partial class CM16dInstrumentConditionSettingView : UserControl, IInstrumentSettingConditionView
    {
        public CM16dInstrumentConditionSettingView(DradeVio.NewCMSA.Core.SkinMeasurementAreaEnum measurementArea, bool isSavedImage)
        {
            InitializeComponent();
            // The view model is created before DataContext is set, so the XAML bindings resolve
            // against this instance.
            VM = new DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel.CM16dInstrumentConditionSettingViewModel(measurementArea, isSavedImage);
            this.DataContext = VM;
        }

        public IInstrumentConditionSettingViewModel VM { get; }
    }
}
