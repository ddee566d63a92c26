/*
 * Describes the CRS exchange, which sends seven integers and expects only a response code back. A
 * caller sets values on the Send_ properties before the command is run. Those properties return
 * the same objects the constructor appended to SendParams, so values set through them are the ones
 * the list holds. The seven integers are in the same order and of the same type as the Recv_
 * integers of CRR_Command, so values read by one can be copied field by field into the other.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class CRS_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "CRS" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public CRS_Command() : base("CRS")
        {
            // RecvParams and SendParams are separate lists, so adding the response code before the
            // send values has no effect on the order in either list.
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // The order of the Add calls below fixes the send order, with Obs1 at index 0 through
            // Index at index 6 of SendParams. Each field must be assigned before its Add, since
            // the property returns the field and would otherwise add null.
            send_dispCondObs1 = IntCommandParameter.Create();
            SendParams.Add(Send_DispCondObs1);
            send_dispCondIll1 = IntCommandParameter.Create();
            SendParams.Add(Send_DispCondIll1);
            send_dispCondIll2 = IntCommandParameter.Create();
            SendParams.Add(Send_DispCondIll2);
            send_dispCondType = IntCommandParameter.Create();
            SendParams.Add(Send_DispCondType);
            send_dispCondColorSpace = IntCommandParameter.Create();
            SendParams.Add(Send_DispCondColorSpace);
            send_dispCondEquation = IntCommandParameter.Create();
            SendParams.Add(Send_DispCondEquation);
            send_index = IntCommandParameter.Create();
            SendParams.Add(Send_Index);
        }

        public string Id => "CRS";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        public IntCommandParameter Send_DispCondObs1
        {
            get
            {
                return this.send_dispCondObs1;
            }
        }

        public IntCommandParameter Send_DispCondIll1
        {
            get
            {
                return this.send_dispCondIll1;
            }
        }

        public IntCommandParameter Send_DispCondIll2
        {
            get
            {
                return this.send_dispCondIll2;
            }
        }

        public IntCommandParameter Send_DispCondType
        {
            get
            {
                return this.send_dispCondType;
            }
        }

        public IntCommandParameter Send_DispCondColorSpace
        {
            get
            {
                return this.send_dispCondColorSpace;
            }
        }

        public IntCommandParameter Send_DispCondEquation
        {
            get
            {
                return this.send_dispCondEquation;
            }
        }

        public IntCommandParameter Send_Index
        {
            get
            {
                return this.send_index;
            }
        }

        private readonly ResponseCommandParameter recv_ResCode;

        private readonly IntCommandParameter send_dispCondObs1;

        private readonly IntCommandParameter send_dispCondIll1;

        private readonly IntCommandParameter send_dispCondIll2;

        private readonly IntCommandParameter send_dispCondType;

        private readonly IntCommandParameter send_dispCondColorSpace;

        private readonly IntCommandParameter send_dispCondEquation;

        private readonly IntCommandParameter send_index;
    }
}
