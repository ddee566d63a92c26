/*
 * Describes the "TLR" serial command, which registers no send parameters and three reply fields
 * with its base. Callers read the reply through the Recv_ properties, which return the same
 * instances that were added to RecvParams.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    class TLR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal TLR_Command(DeviceFirmwareVersion version)
            : base("TLR")
        {
            // Reply fields are added in the order they are expected: response code, target mode,
            // then language. The response code here is a plain StringCommandParameter, not the
            // ResponseCommandParameter that the U-commands use.
            RecvParams.Add(recv_ResponseCode = new StringCommandParameter(4));
            RecvParams.Add(recv_TargetMode = EnumCommandParameter<TLR_TargetModeEnum>.Create());
            RecvParams.Add(recv_Language = EnumCommandParameter<TLR_LanguageEnum>.Create());
        }

        internal string Id => CommandTable.Tlr;
        internal string Info => string.Empty;

        readonly StringCommandParameter recv_ResponseCode;
        readonly EnumCommandParameter<TLR_TargetModeEnum> recv_TargetMode;
        readonly EnumCommandParameter<TLR_LanguageEnum> recv_Language;

        internal StringCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal EnumCommandParameter<TLR_TargetModeEnum> Recv_TargetMode => recv_TargetMode;
        internal EnumCommandParameter<TLR_LanguageEnum> Recv_Language => recv_Language;
    }
}
