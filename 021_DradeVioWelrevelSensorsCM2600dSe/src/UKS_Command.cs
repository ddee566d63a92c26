/*
 * Describes the "UKS" command. Its sent layout is fixed once by the process passed to the
 * constructor, and the process value itself is sent first; the reply is a single response code.
 * Both 39-element arrays and the UV mode parameter are always created, so every Send_ property is
 * non-null. Only the members that the process selects are placed in SendParams.
 */
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    class UKS_Command : SerialCommandBase
    {
        /// <summary>
        /// The process decides which array follows the area and specular component: the mode and
        /// the 39 coefficients, or the 39 corrections.
        /// </summary>
        internal UKS_Command(UKS_ProcessEnum process)
            : base(CommandTable.Uks)
        {
            SendParams.Add(send_Process = EnumCommandParameter<UKS_ProcessEnum>.Create());
            // The process value is also the first sent field. Changing Send_Process.Value
            // afterwards does not rearrange SendParams, which is built below from the constructor
            // argument.
            send_Process.Value = process;
            SendParams.Add(send_MeasCondArea = EnumCommandParameter<UKS_MeasCondAreaEnum>.Create());
            SendParams.Add(send_SpecularComponent = EnumCommandParameter<UKS_SpecularComponentEnum>.Create());
            send_UvAdjustmentMode = EnumCommandParameter<UKS_UvAdjustmentModeEnum>.Create();
            send_FluorescentCoefficientArray = new FixedPointNumberCommandParameter[39];
            send_FluorescentReflectingRateCorrectionArray = new FixedPointNumberCommandParameter[39];
            // The UV mode is registered only for FluorescentCoefficient; for any other process it
            // exists but is never placed in SendParams.
            if (process == UKS_ProcessEnum.FluorescentCoefficient)
            {
                SendParams.Add(send_UvAdjustmentMode);
            }
            for (var i = 0; i < 39; i++)
            {
                send_FluorescentCoefficientArray[i] = FixedPointNumberCommandParameter.Create(4);
                send_FluorescentReflectingRateCorrectionArray[i] = FixedPointNumberCommandParameter.Create(4);
                // Both arrays get an element at each index, but only the one matching the process
                // is added. With FluorescentCoefficient, the coefficients become sent values 5 to
                // 43, after process, area, specular and UV mode; otherwise the corrections are
                // values 4 to 42.
                SendParams.Add(process == UKS_ProcessEnum.FluorescentCoefficient ? send_FluorescentCoefficientArray[i] : send_FluorescentReflectingRateCorrectionArray[i]);
            }
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
        }

        internal string Id => CommandTable.Uks;
        internal string Info => string.Empty;

        readonly EnumCommandParameter<UKS_ProcessEnum> send_Process;
        readonly EnumCommandParameter<UKS_MeasCondAreaEnum> send_MeasCondArea;
        readonly EnumCommandParameter<UKS_SpecularComponentEnum> send_SpecularComponent;
        readonly EnumCommandParameter<UKS_UvAdjustmentModeEnum> send_UvAdjustmentMode;
        readonly FixedPointNumberCommandParameter[] send_FluorescentCoefficientArray;
        readonly FixedPointNumberCommandParameter[] send_FluorescentReflectingRateCorrectionArray;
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
