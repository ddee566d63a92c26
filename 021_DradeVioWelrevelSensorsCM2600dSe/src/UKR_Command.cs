using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    class UKR_Command : ISerialCommand
    {
        private int _responseCount;

        readonly ResponseCommandParameter recv_ResponseCode;

        readonly IList<ISerialCommandParameter> SendParams;
        readonly IList<ISerialCommandParameter> RecvParams;

        public string Command => CommandTable.Ukr;
        public char Separator => ',';

        internal string Id => CommandTable.Ukr;
        internal string Info => string.Empty;

        readonly EnumCommandParameter<UKR_MeasCondAreaEnum> send_MeasCondArea;
        readonly EnumCommandParameter<UKR_SpecularComponentEnum> send_SpecularComponent;

        internal EnumCommandParameter<UKR_MeasCondAreaEnum> Send_MeasCondArea => send_MeasCondArea;
        internal EnumCommandParameter<UKR_SpecularComponentEnum> Send_SpecularComponent => send_SpecularComponent;

        readonly EnumCommandParameter<UKR_UvAdjustmentModeEnum> recv_UvAdjustmentMode;
        readonly FixedPointNumberCommandParameter[] recv_FluorescentCoefficientArray;

        readonly ResponseCommandParameter recv_ResponseCode2;
        readonly FixedPointNumberCommandParameter[] recv_FluorescentReflectingRateCorrectionArray;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;

        internal EnumCommandParameter<UKR_UvAdjustmentModeEnum> Recv_UvAdjustmentMode => recv_UvAdjustmentMode;
        internal FixedPointNumberCommandParameter[] Recv_FluorescentCoefficientArray => recv_FluorescentCoefficientArray;

        internal ResponseCommandParameter Recv_ResponseCode2 => recv_ResponseCode2;
        internal FixedPointNumberCommandParameter[] Recv_FluorescentReflectingRateCorrectionArray => recv_FluorescentReflectingRateCorrectionArray;

        public bool IsResponseFinished { get; private set; }
        public bool IsResponseArray => true;
        public int ResponseCount => _responseCount;
                
        public UKR_Command()
        {
            _responseCount = 2;
            _responseCount = 2;

            SendParams = new List<ISerialCommandParameter>();
            RecvParams = new List<ISerialCommandParameter>();

            SendParams.Add(send_MeasCondArea = EnumCommandParameter<UKR_MeasCondAreaEnum>.Create());
            send_MeasCondArea.Min = UKR_MeasCondAreaEnum.Mav;
            send_MeasCondArea.Max = UKR_MeasCondAreaEnum.Sav;

            SendParams.Add(send_SpecularComponent = EnumCommandParameter<UKR_SpecularComponentEnum>.Create());
            send_SpecularComponent.Min = UKR_SpecularComponentEnum.Sci;
            send_SpecularComponent.Max = UKR_SpecularComponentEnum.Sce;

            // Reply positions, counted 1-based as lineTop does in FromPacket, are: 1 response
            // code, 2 UV mode, 3–41 coefficients, 42 second response code, 43–81 corrections. The
            // threshold of 42 in IsInAdjustmentRateCorrectionIndex depends on this exact order.
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(recv_UvAdjustmentMode = EnumCommandParameter<UKR_UvAdjustmentModeEnum>.Create());
            recv_UvAdjustmentMode.Min = UKR_UvAdjustmentModeEnum.Profile;
            recv_UvAdjustmentMode.Max = UKR_UvAdjustmentModeEnum.GanzGrieser;
            
            recv_FluorescentCoefficientArray = new FixedPointNumberCommandParameter[39];

            
            foreach(int i in Enumerable.Range(0, 39))
            {
                RecvParams.Add(recv_FluorescentCoefficientArray[i] = FixedPointNumberCommandParameter.Create(4));
                // Each coefficient, and below each correction, is given bounds of 0.0 to 1000.0.
                recv_FluorescentCoefficientArray[i].Min = 0.0;
                recv_FluorescentCoefficientArray[i].Max = 1000.0;
            }

            RecvParams.Add(recv_ResponseCode2 = new ResponseCommandParameter(4));
            recv_FluorescentReflectingRateCorrectionArray = new FixedPointNumberCommandParameter[39];

            foreach(int i in Enumerable.Range(0, 39))
            {
                RecvParams.Add(recv_FluorescentReflectingRateCorrectionArray[i] = FixedPointNumberCommandParameter.Create(4));
                recv_FluorescentReflectingRateCorrectionArray[i].Min = 0.0;
                recv_FluorescentReflectingRateCorrectionArray[i].Max = 1000.0;
            }
        }

        public void FromPacket(byte[] packet, int lineNo)
        {
            // from is the byte offset within this line. lineTop is the 1-based position of param
            // in RecvParams and advances for every param, including skipped ones, so the split at
            // 42 stays aligned.
            int from = 0;
            int lineTop = 0;
            int length = packet.Length;
            
            foreach(var param in RecvParams)
            {
                lineTop++;

                // 1 行目と 2 行目以降で In/Outリストが異なるため、判定順番を考慮して除外
                if (IsFirstLine(lineNo))
                {
                    if (IsInAdjustmentRateCorrectionIndex(lineTop))
                    {
                        return;
                    }
                }
                else if (!IsInAdjustmentRateCorrectionIndex(lineTop))
                {
                    continue;
                }

                // Running out of bytes while fields remain means the line is shorter than the
                // layout, for example a first line with fewer than 41 fields.
                if (from >= length)
                {
                    throw new WelrevelSensorException(string.Format(IDString.UnexpectedDataDuringReceivePacketException, Command, packet));
                }
                // count is the field width up to the next comma or the line end. For "AB,CD", from
                // 0 gives 2 and from 3 gives 2.
                var count = LengthOfNextCommand(packet, from, Separator);
                try
                {
                    from = param.FromPacket(packet, from, count);
                }
                catch (System.ArgumentOutOfRangeException e)
                {
                    var msg = string.Format(TheGlobalization.Default.T(IDString.Ukr + IDString.DataFromPacketArgumentOutOfRangeException)
                                            , (!string.IsNullOrEmpty(Command) ? Command : string.Empty));
                    TheLogger.Error(msg + ( (!string.IsNullOrEmpty(e.ParamName)) ? IDString.Colon + e.ParamName : string.Empty ));
                    throw new WelrevelArgumentOutOfRangeSensorException(msg);
                }
                // After each field, either the line ends or a comma must follow; anything else
                // throws. The comma is skipped so that from points at the next field.
                if (from < length)
                {
                    if (packet[from] != Separator)
                    {
                        throw new WelrevelSensorException(string.Format(IDString.UnexpectedDataDuringReceivePacketException, Command, packet));
                    }
                    from++;
                }

                if (param is ResponseCommandParameter && (param as ResponseCommandParameter).IsError)
                {
                    this.IsResponseFinished = true;

                    if (IsFirstLine(lineNo))
                    {
                        _responseCount = 1;
                    }

                    return;
                }
            }
        }


        /// <summary>
        /// The reply spans two lines, so only the line-numbered form is used.
        /// </summary>
        public void FromPacket(byte[] packet)
        {
            throw new System.NotSupportedException();
        }

        private bool IsFirstLine(int i) => i == 0;


        private int LengthOfNextCommand(byte[] packet, int from, char separator)
        {
            var i = System.Array.IndexOf(packet, (byte)separator, from);
            if (i >= 0)
            {
                return i - from;
            }
            return packet.Length - from;
        }

        /// <summary>
        /// True for positions 42 and above, which are the second response code and the 39
        /// corrections.
        /// </summary>
        private bool IsInAdjustmentRateCorrectionIndex(int index) => 42 <= index;

        public virtual byte[] ToPacket()
        {
            var list = new List<byte[]>();
            list.Add(System.Text.Encoding.ASCII.GetBytes(this.Command));
            foreach (var item in SendParams)
            {
                list.Add(item.ToPacket());
            }
            return CombineToPacket(list, Separator);
        }
        
        private static byte[] CombineToPacket(List<byte[]> args, char separator)
        {
            // Each part takes its length plus one separator, minus one because there is no
            // trailing comma. A 3-byte name and two 1-byte values give 4+2+2-1 = 7 bytes. args
            // always holds the command bytes, so the size is never negative.
            var packet = new byte[args.Sum((byte[] c) => c.Length + 1) - 1];
            int i = 0;
            foreach (var item in args)
            {
                if (0 != i)
                {
                    packet[i] = (byte)separator;
                    i++;
                }
                item.CopyTo(packet, i);
                i += item.Length;
            }
            return packet;
        }
    }
}
