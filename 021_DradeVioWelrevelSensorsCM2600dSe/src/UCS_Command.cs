/*
 * Describes the "UCS" serial command, which mirrors the UCR layout in the sending direction. Area,
 * specular component and 39 user calibration values go out, and only a response code comes back.
 */
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    class UCS_Command : SerialCommandBase
    {
        /// <summary>
        /// Registers the parameters in packet order: the sent values, then the reply fields.
        /// </summary>
        internal UCS_Command()
            : base("UCS")
        {
            SendParams.Add(send_MeasCondArea = EnumCommandParameter<UCS_MeasCondAreaEnum>.Create());
            SendParams.Add(send_SpecularComponent = EnumCommandParameter<UCS_SpecularComponentEnum>.Create());
            // Every element is registered in SendParams in index order right after the two enum
            // settings. Send_UserCalData[0] is therefore the third sent value and [38] the last,
            // and the array length fixes the count.
            send_UserCalData = new FixedPointNumberCommandParameter[39];
            for (var i = 0; i < send_UserCalData.Length; i++)
            {
                SendParams.Add(send_UserCalData[i] = FixedPointNumberCommandParameter.Create(2));
            }
            // The response code is registered after the calibration values, but it lives in
            // RecvParams, so it is the only reply field.
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
        }

        internal string Id => CommandTable.Ucs;
        internal string Info => string.Empty;

        readonly EnumCommandParameter<UCS_MeasCondAreaEnum> send_MeasCondArea;
        readonly EnumCommandParameter<UCS_SpecularComponentEnum> send_SpecularComponent;
        readonly FixedPointNumberCommandParameter[] send_UserCalData;

        internal EnumCommandParameter<UCS_MeasCondAreaEnum> Send_MeasCondArea => send_MeasCondArea;
        internal EnumCommandParameter<UCS_SpecularComponentEnum> Send_SpecularComponent => send_SpecularComponent;
        internal FixedPointNumberCommandParameter[] Send_UserCalData => send_UserCalData;

        readonly ResponseCommandParameter recv_ResponseCode;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
    }
}
