using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Reads user calibration data for one measurement area and specular component pair.
    /// </summary>
    class UCR_Command : SerialCommandBase
    {
        internal string Id => CommandTable.Ucr;
        internal string Info => string.Empty;

        /// <summary>
        /// The area and specular component selection are sent with the command to choose which
        /// calibration set is read.
        /// </summary>
        readonly EnumCommandParameter<UCR_MeasCondAreaEnum> send_MeasCondArea;
        readonly EnumCommandParameter<UCR_SpecularComponentEnum> send_SpecularComponent;

        internal EnumCommandParameter<UCR_MeasCondAreaEnum> Send_MeasCondArea => send_MeasCondArea;
        internal EnumCommandParameter<UCR_SpecularComponentEnum> Send_SpecularComponent => send_SpecularComponent;

        readonly ResponseCommandParameter recv_ResponseCode;
        /// <summary>
        /// Fixed-point values returned in reply order; the array order matches the instrument's
        /// field order.
        /// </summary>
        readonly FixedPointNumberCommandParameter[] recv_UserCalData;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal FixedPointNumberCommandParameter[] Recv_UserCalData => recv_UserCalData;
    }
}
