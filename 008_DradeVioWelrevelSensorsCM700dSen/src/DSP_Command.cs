/*
 * Describes the "DSP" exchange. It sends a row number, a text colour, a background colour and a
 * display colour string, in that order, and reads back only a response code. The three string
 * parameters are VariableLengthStringCommandParameter objects built with the arguments 1, 1 and
 * 128, whose meaning that type defines. Callers fill the Send_ properties, which return the same
 * objects held in SendParams.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class DSP_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "DSP" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public DSP_Command() : base("DSP")
        {
            RecvParams.Add(Recv_ResponseCode);
            SendParams.Add(Send_RowNumber);
            // Text colour and background colour share a type and a constructor argument, so the
            // compiler cannot catch them being swapped. Only this Add order tells them apart in
            // SendParams.
            SendParams.Add(Send_TextColor);
            SendParams.Add(Send_BackgroundColor);
            SendParams.Add(Send_DisplayColorString);
        }

        private readonly ResponseCommandParameter _responseCode = new ResponseCommandParameter();

        private readonly IntCommandParameter _rowNumber = IntCommandParameter.Create();

        private readonly VariableLengthStringCommandParameter _textColor = new VariableLengthStringCommandParameter(1);

        private readonly VariableLengthStringCommandParameter _backgroundColor = new VariableLengthStringCommandParameter(1);

        private readonly VariableLengthStringCommandParameter _displayColorString = new VariableLengthStringCommandParameter(128);

        public string Id
        {
            get
            {
                return IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7200);
            }
        }

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode => _responseCode;

        public IntCommandParameter Send_RowNumber => _rowNumber;

        public VariableLengthStringCommandParameter Send_TextColor => _textColor;

        public VariableLengthStringCommandParameter Send_BackgroundColor => _backgroundColor;

        public VariableLengthStringCommandParameter Send_DisplayColorString => _displayColorString;
    }
}
