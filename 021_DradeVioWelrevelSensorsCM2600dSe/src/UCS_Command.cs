using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Writes user calibration data for one measurement area and specular component pair.
    /// </summary>
    class UCS_Command : SerialCommandBase
    {
        internal string Id => CommandTable.Ucs;
        internal string Info => string.Empty;

        readonly EnumCommandParameter<UCS_MeasCondAreaEnum> send_MeasCondArea;
        readonly EnumCommandParameter<UCS_SpecularComponentEnum> send_SpecularComponent;
        /// <summary>
        /// The calibration values follow the area and specular fields in the outgoing packet.
        /// </summary>
        readonly FixedPointNumberCommandParameter[] send_UserCalData;

        internal EnumCommandParameter<UCS_MeasCondAreaEnum> Send_MeasCondArea => send_MeasCondArea;
        internal EnumCommandParameter<UCS_SpecularComponentEnum> Send_SpecularComponent => send_SpecularComponent;
        internal FixedPointNumberCommandParameter[] Send_UserCalData => send_UserCalData;

        readonly ResponseCommandParameter recv_ResponseCode;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
