using StringId = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV;
using MethodDecorator.Fody.Interfaces;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// Definition of the TDD command.
    /// </summary>
    internal class TDD_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "TDD" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public TDD_Command() : base("TDD")
        {
            vl = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            vm = IntCommandParameter.Create();
            SendParams.Add(Send_TargetNo);
        }

        //-------------------
        // ID
        //-------------------

        /// <summary>
        /// Gets command ID.
        /// </summary>
        public string Id => StringId.C0g6cNfKm(6126);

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
        public ResponseCommandParameter Recv_ResponseCode { get { return vl; } }
        /// <summary>
        /// Response ID parameter field.
        /// </summary>
        private readonly ResponseCommandParameter vl;


        //-------------------
        // Send parameter
        //-------------------

        /// <summary>
        ///Target No.
        /// </summary>
        public IntCommandParameter Send_TargetNo { get { return vm; } }
        /// <summary>
        /// Target Number parameter field.
        /// </summary>
        private readonly IntCommandParameter vm;
    }
}
