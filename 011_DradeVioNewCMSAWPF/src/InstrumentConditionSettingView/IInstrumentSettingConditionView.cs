using DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel;

namespace DradeVio.NewCMSA.WPF.InstrumentConditionSettingView
{
    /// <summary>
    /// Defines the <see cref="IInstrumentSettingConditionView" />
    /// </summary>
    internal interface IInstrumentSettingConditionView
    {
        /// <summary>
        /// Gets the VM
        /// </summary>
        IInstrumentConditionSettingViewModel VM { get; }
    }
}
