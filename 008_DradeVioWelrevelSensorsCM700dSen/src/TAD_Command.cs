using StringId = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV;
using MethodDecorator.Fody.Interfaces;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Definition of TAD command.
    /// </summary>
    internal class TAD_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TAD" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TAD_Command() : base("TAD")
        {
            vn = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
        }

        //-------------------
        // ID
        //-------------------

        /// <summary>
        /// Gets command ID.
        /// </summary>
        public string Id => StringId.C0g6cNfKm(6172);

        /// <summary>
        /// Gets command abstract information.
        /// </summary>
        public string Info { get { return string.Empty; } }

        //-------------------
        // Receive parameter
        //-------------------

        /// <summary>
        /// Response ID
        /// </summary>
        public ResponseCommandParameter Recv_ResponseCode { get { return vn; } }
        /// <summary>
        /// Response ID parameter field.
        /// </summary>
        private readonly ResponseCommandParameter vn;
    }
}
