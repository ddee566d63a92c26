/*
 * Describes an STR exchange with a shorter reply than STR_Command. The same command string is sent
 * with no parameters, and eight values are read back: a response code, four enum flags and three
 * integer counts. Its RecvParams matches the first eight entries of STR_Command's list in type and
 * order, and the shared properties carry the same names and types in both classes. Each Recv_
 * property returns the object added to RecvParams, which is where the parsed value ends up.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class STR_Command_BeforeV1_10 : SerialCommandBase
    {
        /// <summary>
        /// Sends "STR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public STR_Command_BeforeV1_10() : base("STR")
        {
            // Each field is assigned before its Add because the property passed to Add returns the
            // field; reversing a pair would put null into the list.
            resCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // List positions are the response code at 0, LuminanceExistence at 1, VoltageState at
            // 2, WhiteCalibrationExistence at 3, the three counts at 4 to 6 and
            // UserProfileExistence at 7.
            recv_LuminanceExistence = EnumCommandParameter<STR_LuminanceExistenceEnum>.Create();
            RecvParams.Add(Recv_LuminanceExistence);
            recv_VoltageState = EnumCommandParameter<STR_VoltageStateEnum>.Create();
            RecvParams.Add(Recv_VoltageState);
            recv_WhiteCalibrationExistence = EnumCommandParameter<STR_WhiteCalibrationExistenceEnum>.Create();
            RecvParams.Add(Recv_WhiteCalibrationExistence);
            recv_MaximumDataCount = IntCommandParameter.Create();
            RecvParams.Add(Recv_MaximumDataCount);
            recv_MeasurementDataCount = IntCommandParameter.Create();
            RecvParams.Add(Recv_MeasurementDataCount);
            recv_StandardDataCount = IntCommandParameter.Create();
            RecvParams.Add(Recv_StandardDataCount);
            // UserProfileExistence is the last entry. STR_Command goes on to add two more values
            // after it, so adding those lines here would make this list the same as STR_Command's.
            recv_UserProfileExistence = EnumCommandParameter<STR_UserProfileExistenceEnum>.Create();
            RecvParams.Add(Recv_UserProfileExistence);
        }

        /// <summary>
        /// Same Id as STR_Command; the class type, not the Id, tells the two apart.
        /// </summary>
        public string Id => "STR";

        public string Info => string.Empty;

        internal ResponseCommandParameter Recv_ResponseCode
        {
            get
            {
                return this.resCode;
            }
        }

        internal EnumCommandParameter<STR_LuminanceExistenceEnum> Recv_LuminanceExistence
        {
            get
            {
                return this.recv_LuminanceExistence;
            }
        }

        internal EnumCommandParameter<STR_VoltageStateEnum> Recv_VoltageState
        {
            get
            {
                return this.recv_VoltageState;
            }
        }

        internal EnumCommandParameter<STR_WhiteCalibrationExistenceEnum> Recv_WhiteCalibrationExistence
        {
            get
            {
                return this.recv_WhiteCalibrationExistence;
            }
        }

        internal IntCommandParameter Recv_MaximumDataCount
        {
            get
            {
                return this.recv_MaximumDataCount;
            }
        }

        internal IntCommandParameter Recv_MeasurementDataCount
        {
            get
            {
                return this.recv_MeasurementDataCount;
            }
        }

        internal IntCommandParameter Recv_StandardDataCount
        {
            get
            {
                return this.recv_StandardDataCount;
            }
        }

        internal EnumCommandParameter<STR_UserProfileExistenceEnum> Recv_UserProfileExistence
        {
            get
            {
                return this.recv_UserProfileExistence;
            }
        }

        private readonly ResponseCommandParameter resCode;

        private readonly EnumCommandParameter<STR_LuminanceExistenceEnum> recv_LuminanceExistence;

        private readonly EnumCommandParameter<STR_VoltageStateEnum> recv_VoltageState;

        private readonly EnumCommandParameter<STR_WhiteCalibrationExistenceEnum> recv_WhiteCalibrationExistence;

        private readonly IntCommandParameter recv_MaximumDataCount;

        private readonly IntCommandParameter recv_MeasurementDataCount;

        private readonly IntCommandParameter recv_StandardDataCount;

        private readonly EnumCommandParameter<STR_UserProfileExistenceEnum> recv_UserProfileExistence;
    }
}
