/*
 * Describes the CRR exchange. It sends no parameters and expects a reply made of a response code
 * followed by seven integers. The constructor creates each parameter object and appends it to
 * RecvParams. The Recv_ properties return those same objects, so once the base class has filled
 * them from a reply, a caller reads the results through the properties. The seven integers come in
 * the same order as the Send_ list of CRS_Command.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class CRR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "CRR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public CRR_Command() : base("CRR")
        {
            // Each field is assigned before the Add on the next line because the property being
            // added just returns the field; swapping the two lines would put null into RecvParams.
            recv_ResCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // The response code stays at index 0 of RecvParams and the integers follow at indexes
            // 1 to 7 in the order of these Add calls, so reordering the lines changes which reply
            // field each property receives.
            recv_dispCondObs1 = IntCommandParameter.Create();
            RecvParams.Add(Recv_DispCondObs1);
            recv_dispCondIll1 = IntCommandParameter.Create();
            RecvParams.Add(Recv_DispCondIll1);
            recv_dispCondIll2 = IntCommandParameter.Create();
            RecvParams.Add(Recv_DispCondIll2);
            recv_dispCondType = IntCommandParameter.Create();
            RecvParams.Add(Recv_DispCondType);
            recv_dispCondColorSpace = IntCommandParameter.Create();
            RecvParams.Add(Recv_DispCondColorSpace);
            recv_dispCondEquation = IntCommandParameter.Create();
            RecvParams.Add(Recv_DispCondEquation);
            recv_index = IntCommandParameter.Create();
            RecvParams.Add(Recv_Index);
        }

        /// <summary>
        /// Id repeats the string passed to the base constructor, so the two must be changed
        /// together.
        /// </summary>
        public string Id => "CRR";

        public string Info => string.Empty;

        public ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.recv_ResCode;
            }
        }

        public IntCommandParameter Recv_DispCondObs1
        {
            get
            {
                return this.recv_dispCondObs1;
            }
        }

        public IntCommandParameter Recv_DispCondIll1
        {
            get
            {
                return this.recv_dispCondIll1;
            }
        }

        public IntCommandParameter Recv_DispCondIll2
        {
            get
            {
                return this.recv_dispCondIll2;
            }
        }

        public IntCommandParameter Recv_DispCondType
        {
            get
            {
                return this.recv_dispCondType;
            }
        }

        public IntCommandParameter Recv_DispCondColorSpace
        {
            get
            {
                return this.recv_dispCondColorSpace;
            }
        }

        public IntCommandParameter Recv_DispCondEquation
        {
            get
            {
                return this.recv_dispCondEquation;
            }
        }

        public IntCommandParameter Recv_Index
        {
            get
            {
                return this.recv_index;
            }
        }

        private readonly ResponseCommandParameter recv_ResCode;

        private readonly IntCommandParameter recv_dispCondObs1;

        private readonly IntCommandParameter recv_dispCondIll1;

        private readonly IntCommandParameter recv_dispCondIll2;

        private readonly IntCommandParameter recv_dispCondType;

        private readonly IntCommandParameter recv_dispCondColorSpace;

        private readonly IntCommandParameter recv_dispCondEquation;

        private readonly IntCommandParameter recv_index;
    }
}
