using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Writes UV adjustment settings: the process, area, specular component, mode, and both
    /// 39-value coefficient arrays.
    /// </summary>
    class UKS_Command : SerialCommandBase
    {
        internal string Id => CommandTable.Uks;
        internal string Info => string.Empty;

        readonly EnumCommandParameter<UKS_ProcessEnum> send_Process;
        readonly EnumCommandParameter<UKS_MeasCondAreaEnum> send_MeasCondArea;
        readonly EnumCommandParameter<UKS_SpecularComponentEnum> send_SpecularComponent;
        readonly EnumCommandParameter<UKS_UvAdjustmentModeEnum> send_UvAdjustmentMode;
        /// <summary>
        /// The coefficient and correction arrays follow the mode in the outgoing packet, matching
        /// the layout that UKR reads back.
        /// </summary>
        readonly FixedPointNumberCommandParameter[] send_FluorescentCoefficientArray;
        readonly FixedPointNumberCommandParameter[] send_FluorescentReflectingRateCorrectionArray;
        /// <summary>
        /// The reply carries only a response code.
        /// </summary>
        readonly ResponseCommandParameter recv_ResponseCode;

        internal EnumCommandParameter<UKS_ProcessEnum> Send_Process => send_Process;
        internal EnumCommandParameter<UKS_MeasCondAreaEnum> Send_MeasCondArea => send_MeasCondArea;
        internal EnumCommandParameter<UKS_SpecularComponentEnum> Send_SpecularComponent => send_SpecularComponent;
        internal EnumCommandParameter<UKS_UvAdjustmentModeEnum> Send_UvAdjustmentMode => send_UvAdjustmentMode;
        internal FixedPointNumberCommandParameter[] Send_FluorescentCoefficientArray => send_FluorescentCoefficientArray;
        internal FixedPointNumberCommandParameter[] Send_FluorescentReflectingRateCorrectionArray => send_FluorescentReflectingRateCorrectionArray;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
