/*
 * Describes the "UCR" serial command. It sends a measurement area and a specular-component
 * setting, and reads back a response code followed by 39 user calibration values, all registered
 * in one fixed order.
 */
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    class UCR_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal UCR_Command()
            : base("UCR")
        {
            SendParams.Add(send_MeasCondArea = EnumCommandParameter<UCR_MeasCondAreaEnum>.Create());
            SendParams.Add(send_SpecularComponent = EnumCommandParameter<UCR_SpecularComponentEnum>.Create());
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
            // The array length alone sets how many fixed-point fields the reply holds. Each
            // element is stored here and also appended to RecvParams, so Recv_UserCalData[i] is
            // reply field i+2; for example, index 0 directly follows the response code.
            recv_UserCalData = new FixedPointNumberCommandParameter[39];
            for (var i = 0; i < recv_UserCalData.Length; i++)
            {
                RecvParams.Add(recv_UserCalData[i] = FixedPointNumberCommandParameter.Create(2));
            }
        }

        internal string Id => CommandTable.Ucr;
        internal string Info => string.Empty;

        readonly EnumCommandParameter<UCR_MeasCondAreaEnum> send_MeasCondArea;
        readonly EnumCommandParameter<UCR_SpecularComponentEnum> send_SpecularComponent;

        internal EnumCommandParameter<UCR_MeasCondAreaEnum> Send_MeasCondArea => send_MeasCondArea;
        internal EnumCommandParameter<UCR_SpecularComponentEnum> Send_SpecularComponent => send_SpecularComponent;

        readonly ResponseCommandParameter recv_ResponseCode;
        readonly FixedPointNumberCommandParameter[] recv_UserCalData;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal FixedPointNumberCommandParameter[] Recv_UserCalData => recv_UserCalData;
    }
}
