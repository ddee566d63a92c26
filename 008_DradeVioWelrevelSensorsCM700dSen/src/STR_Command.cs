/*
 * Describes the STR exchange, which sends nothing and reads back a status record of ten values: a
 * response code, five enum flags and four integer counts or limits. Each Recv_ property returns
 * the object the constructor appended to RecvParams, so a caller reads the parsed record through
 * these properties after the command has run. STR_Command_BeforeV1_10 sends the same command
 * string but reads only the first eight of these values. The last two here,
 * CalibrationWarningStatus and MaximumSaveDataLimit, exist only in this class.
 */
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    internal class STR_Command : SerialCommandBase
    {
        /// <summary>
        /// Sends "STR" with the Send_ parameters and reads the Recv_ ones, each in declaration order.
        /// </summary>
        public STR_Command() : base("STR")
        {
            // The field must be assigned before the Add on the next line, since Recv_ResponseCode
            // just returns it and would otherwise add null.
            resCode = new ResponseCommandParameter();
            RecvParams.Add(Recv_ResponseCode);
            // Reply fields are matched by position, so these Add calls set the layout, from
            // LuminanceExistence at index 1 through MaximumSaveDataLimit at index 9 of RecvParams.
            recv_LuminanceExistence = EnumCommandParameter<STR_LuminanceExistenceEnum>.Create();
            RecvParams.Add(Recv_LuminanceExistence);
            recv_VoltageState = EnumCommandParameter<STR_VoltageStateEnum>.Create();
            RecvParams.Add(Recv_VoltageState);
            recv_WhiteCalibrationExistence = EnumCommandParameter<STR_WhiteCalibrationExistenceEnum>.Create();
            RecvParams.Add(Recv_WhiteCalibrationExistence);
            // MaximumDataCount, MeasurementDataCount and StandardDataCount sit at indexes 4, 5 and
            // 6. They are parsed as integers while the entries around them are enums, so moving
            // one line shifts a value into a parameter of a different kind.
            recv_MaximumDataCount = IntCommandParameter.Create();
            RecvParams.Add(Recv_MaximumDataCount);
            recv_MeasurementDataCount = IntCommandParameter.Create();
            RecvParams.Add(Recv_MeasurementDataCount);
            recv_StandardDataCount = IntCommandParameter.Create();
            RecvParams.Add(Recv_StandardDataCount);
            recv_UserProfileExistence = EnumCommandParameter<STR_UserProfileExistenceEnum>.Create();
            RecvParams.Add(Recv_UserProfileExistence);
            // These last two entries, at indexes 8 and 9, are the ones STR_Command_BeforeV1_10
            // lacks; a reply with only eight values fits that class's list instead.
            recv_CalibrationWarningStatus = EnumCommandParameter<STR_CalibrationWarningStatusEnum>.Create();
            RecvParams.Add(Recv_CalibrationWarningStatus);
            recv_MaximumSaveDataLimit = IntCommandParameter.Create();
            RecvParams.Add(Recv_MaximumSaveDataLimit);
        }

        /// <summary>
        /// Both STR classes return the same Id, so Id alone does not tell them apart.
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

        internal EnumCommandParameter<STR_CalibrationWarningStatusEnum> Recv_CalibrationWarningStatus
        {
            get
            {
                return this.recv_CalibrationWarningStatus;
            }
        }

        internal IntCommandParameter Recv_MaximumSaveDataLimit
        {
            get
            {
                return this.recv_MaximumSaveDataLimit;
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

        private readonly EnumCommandParameter<STR_CalibrationWarningStatusEnum> recv_CalibrationWarningStatus;

        private readonly IntCommandParameter recv_MaximumSaveDataLimit;
    }
}
