/*
 * Builds the outgoing "TDR" request and parses its multi-packet reply into typed parameter
 * objects. ToPacket joins the command name and the target number with commas. Packet 0 of the
 * reply goes through FromPacketForTargetInfo into the fixed RecvParams list. MakeTargetData then
 * uses the enum values just parsed to build RecvParamsArray. Each later packet i fills element i-1
 * of every array parameter. Packet 0 must therefore be parsed first. IsResponseFinished turns true
 * on an error response code or after the last data packet.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    // ReSharper disable once UnusedMember.Global
    internal class TDR_Command : ISerialCommand
    {
        /// <summary>
        /// Picks the upper bound for the target number from the firmware version: anything older
        /// than 1.40.0 allows 1..700, otherwise 1..1700. For example, version 1.39.0 compares below
        /// 1.40.0, so the cap drops to 700.
        /// </summary>
        public TDR_Command(DeviceFirmwareVersion version)
        {
            var maxTargetNo = 1700;
            if (version.CompareTo(new DeviceFirmwareVersion(1, 40, 0, string.Empty)) < 0)
            {
                maxTargetNo = 700;
            }

            // Passed as the length argument of the comment field created further down.
            var commentLength = 16;
            IsResponseFinished = false;
            // RecvParamsArray stays empty until MakeTargetData runs after packet 0, because its
            // shape depends on values in that packet.
            SendParams = new List<ISerialCommandParameter>();
            RecvParams = new List<ISerialCommandParameter>();
            RecvParamsArray = new List<ISerialCommandParameter>();

            // 送信引数
            SendParams.Add(Send_TargetNo = IntCommandParameter.Create(string.Empty));
            // These bounds are only set on the parameter here. Whether they are enforced depends
            // on IntCommandParameter.
            Send_TargetNo.Min = 1;
            Send_TargetNo.Max = maxTargetNo;

            // 受信応答パラメータ
            RecvParams.Add(Recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(Recv_SpecularComponent =
                               EnumCommandParameter<TDR_SpecularComponentEnum>.Create(string.Empty));
            // Each enum field gets the first and last allowed member as its range.
            Recv_SpecularComponent.Min = TDR_SpecularComponentEnum.MavSciSce;
            Recv_SpecularComponent.Max = TDR_SpecularComponentEnum.SavSce;
            RecvParams.Add(Recv_MeasUV = EnumCommandParameter<TDR_MeasUVEnum>.Create(string.Empty));
            Recv_MeasUV.Min = TDR_MeasUVEnum.Normal;
            Recv_MeasUV.Max = TDR_MeasUVEnum.Adjust;
            RecvParams.Add(Recv_ReflectanceColor =
                               EnumCommandParameter<TDR_ReflectanceColorEnum>.Create(string.Empty));
            Recv_ReflectanceColor.Min = TDR_ReflectanceColorEnum.Reflectance;
            Recv_ReflectanceColor.Max = TDR_ReflectanceColorEnum.Color;
            RecvParams.Add(Recv_Tolerance = EnumCommandParameter<TDR_ToleranceEnum>.Create(string.Empty));
            Recv_Tolerance.Min = TDR_ToleranceEnum.Box;
            Recv_Tolerance.Max = TDR_ToleranceEnum.Oval;
            RecvParams.Add(Recv_Comment = new VariableLengthStringCommandParameter(commentLength));

            // Every tolerance value is a fixed-length field of 3 characters. Only this first one
            // is also given an explicit Max of 999.
            RecvParams.Add(Recv_Illum1PosDeltaAValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            Recv_Illum1PosDeltaAValueSci.Max = 999;
            RecvParams.Add(Recv_Illum1NegDeltaAValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1PosDeltaBValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1NegDeltaBValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1PosDeltaCValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1NegDeltaCValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1DeltaEValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2PosDeltaAValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2NegDeltaAValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2PosDeltaBValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2NegDeltaBValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2PosDeltaCValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2NegDeltaCValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2DeltaEValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2MiValueSci = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1PosDeltaAValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1NegDeltaAValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1PosDeltaBValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1NegDeltaBValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1PosDeltaCValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1NegDeltaCValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum1DeltaEValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2PosDeltaAValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2NegDeltaAValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2PosDeltaBValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2NegDeltaBValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2PosDeltaCValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2NegDeltaCValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2DeltaEValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
            RecvParams.Add(Recv_Illum2MiValueSce = IntCommandParameter.CreateFixedLength(3, false, string.Empty));
        }

        /// <summary>
        /// Id and Info both return an empty string.
        /// </summary>
        internal string Id => string.Empty;

        internal string Info => string.Empty;

        // 送信引数
        internal IntCommandParameter Send_TargetNo { get; }
        // 受信応答パラメータ
        internal ResponseCommandParameter Recv_ResponseCode { get; }
        internal EnumCommandParameter<TDR_SpecularComponentEnum> Recv_SpecularComponent { get; }
        internal EnumCommandParameter<TDR_MeasUVEnum> Recv_MeasUV { get; }
        internal EnumCommandParameter<TDR_ReflectanceColorEnum> Recv_ReflectanceColor { get; }
        internal EnumCommandParameter<TDR_ToleranceEnum> Recv_Tolerance { get; }
        internal VariableLengthStringCommandParameter Recv_Comment { get; }
        public IntCommandParameter Recv_Illum1PosDeltaAValueSci { get; }
        public IntCommandParameter Recv_Illum1NegDeltaAValueSci { get; }
        public IntCommandParameter Recv_Illum1PosDeltaBValueSci { get; }
        public IntCommandParameter Recv_Illum1NegDeltaBValueSci { get; }
        public IntCommandParameter Recv_Illum1PosDeltaCValueSci { get; }
        public IntCommandParameter Recv_Illum1NegDeltaCValueSci { get; }
        public IntCommandParameter Recv_Illum1DeltaEValueSci { get; }
        public IntCommandParameter Recv_Illum2PosDeltaAValueSci { get; }
        public IntCommandParameter Recv_Illum2NegDeltaAValueSci { get; }
        public IntCommandParameter Recv_Illum2PosDeltaBValueSci { get; }
        public IntCommandParameter Recv_Illum2NegDeltaBValueSci { get; }
        public IntCommandParameter Recv_Illum2PosDeltaCValueSci { get; }
        public IntCommandParameter Recv_Illum2NegDeltaCValueSci { get; }
        public IntCommandParameter Recv_Illum2DeltaEValueSci { get; }
        public IntCommandParameter Recv_Illum2MiValueSci { get; }
        public IntCommandParameter Recv_Illum1PosDeltaAValueSce { get; }
        public IntCommandParameter Recv_Illum1NegDeltaAValueSce { get; }
        public IntCommandParameter Recv_Illum1PosDeltaBValueSce { get; }
        public IntCommandParameter Recv_Illum1NegDeltaBValueSce { get; }
        public IntCommandParameter Recv_Illum1PosDeltaCValueSce { get; }
        public IntCommandParameter Recv_Illum1NegDeltaCValueSce { get; }
        public IntCommandParameter Recv_Illum1DeltaEValueSce { get; }
        public IntCommandParameter Recv_Illum2PosDeltaAValueSce { get; }
        public IntCommandParameter Recv_Illum2NegDeltaAValueSce { get; }
        public IntCommandParameter Recv_Illum2PosDeltaBValueSce { get; }
        public IntCommandParameter Recv_Illum2NegDeltaBValueSce { get; }
        public IntCommandParameter Recv_Illum2PosDeltaCValueSce { get; }
        public IntCommandParameter Recv_Illum2NegDeltaCValueSce { get; }
        public IntCommandParameter Recv_Illum2DeltaEValueSce { get; }
        public IntCommandParameter Recv_Illum2MiValueSce { get; }

        /// <summary>
        /// Stays null until MakeTargetData runs. It is always the first entry of RecvParamsArray,
        /// so each data packet starts with its own response code.
        /// </summary>
        internal ResponseArrayCommandParameter Recv_ResponseArray { get; private set; }

        /// <summary>
        /// Holds 39 entries, but only when packet 0 reports reflectance mode. It stays null in
        /// color mode.
        /// </summary>
        private FixedFloatArrayCommandParameter[] Recv_Reflectance { get; set; }

        /// <summary>
        /// j picks one of the 39 reflectance fields and i picks the measurement slot within it. For
        /// example, RefValue(1, 5) reads the sixth field as filled from data packet 2. Only usable
        /// after packet 0 has selected reflectance mode.
        /// </summary>
        internal double RefValue(int i, int j) => Recv_Reflectance[j].Value(i);

        /// <summary>
        /// The six color fields and the four integer fields after them are created only in color
        /// mode and stay null otherwise.
        /// </summary>
        internal FixedFloatArrayCommandParameter Recv_Light1Color1 { get; private set; }

        internal FixedFloatArrayCommandParameter Recv_Light1Color2 { get; private set; }

        internal FixedFloatArrayCommandParameter Recv_Light1Color3 { get; private set; }

        internal FixedFloatArrayCommandParameter Recv_Light2Color1 { get; private set; }

        internal FixedFloatArrayCommandParameter Recv_Light2Color2 { get; private set; }

        internal FixedFloatArrayCommandParameter Recv_Light2Color3 { get; private set; }

        internal IntArrayCommandParameter Recv_ColorSpace { get; private set; }

        internal IntArrayCommandParameter Recv_illuminant1 { get; private set; }

        internal IntArrayCommandParameter Recv_illuminant2 { get; private set; }

        internal IntArrayCommandParameter Recv_CondObs { get; private set; }

        /// <summary>
        /// The command name is sent as ASCII at the start of every request, and it is used in error
        /// messages.
        /// </summary>
        public string Command => "TDR";

        public char Separator => ',';

        /// <summary>
        /// Gives 3 packets when the specular component holds both SCI and SCE data (target info
        /// plus two data packets), and 2 otherwise. The value is only meaningful after packet 0 has
        /// been parsed.
        /// </summary>
        public int ResponseCount =>
            Recv_SpecularComponent.Value == TDR_SpecularComponentEnum.MavSciSce ||
            Recv_SpecularComponent.Value == TDR_SpecularComponentEnum.SavSciSce
                ? 3
                : 2;

        /// <summary>
        /// Set by MakeTargetData to 1 or 2. IsResponseFinish compares the packet index against it.
        /// </summary>
        internal int DataCount { get; private set; }

        private IList<ISerialCommandParameter> SendParams { get; }

        private IList<ISerialCommandParameter> RecvParams { get; }

        private IList<ISerialCommandParameter> RecvParamsArray { get; }

        /// <summary>
        /// Set when an error response code is parsed or when the last data packet has been read.
        /// </summary>
        public bool IsResponseFinished { get; private set; }

        /// <summary>
        /// Tells the caller to feed the reply packet by packet through the indexed FromPacket
        /// overload.
        /// </summary>
        public bool IsResponseArray => true;

        /// <summary>
        /// 次のコマンドの長さを返します。
        /// </summary>
        private int LengthOfNextCommand(byte[] packet, int from, char separator)
        {
            // Returns the number of bytes from `from` up to the next separator, or up to the end
            // if none follows. For the bytes "12,34", from 0 gives 2, and from 3 gives 5-3=2.
            var pos = Array.IndexOf(packet, (byte)separator, from);
            if (pos >= 0) return pos - from;
            return packet.Length - from;
        }

        /// <summary>
        /// Parses packet 0 field by field from RecvParams and advances offset past each field and
        /// its trailing comma.
        /// </summary>
        internal void FromPacketForTargetInfo(byte[] packet)
        {
            var offset = 0;
            var length = packet.Length;
            foreach (var param in RecvParams)
            {
                // 長さのチェックは、コマンドの作り方に問題があることを示しています。
                if (offset >= length)
                {
                    // Running out of bytes before every field has been read means the packet is
                    // shorter than the field list expects.
                    throw new WelrevelSensorException(string.Format(WelrevelSensorResources.InvalidResponsePacket,
                        Command, packet));
                }

                // 区切り文字で区切られた文字列の長さ
                var endPos = LengthOfNextCommand(packet, offset, Separator);

                try
                {
                    // The parameter reads its own bytes starting at offset and returns the offset
                    // just after what it consumed. The length passed in is only as far as the next
                    // comma.
                    offset = param.FromPacket(packet, offset, endPos);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    // Out-of-range values are turned into a localized message, logged together
                    // with the parameter name when there is one, and rethrown as a sensor
                    // exception.
                    var message = string.Format(
                        TheGlobalization.Default.T((IDString)"RESPONSE_VALUE_ILLEGAL_waitASecond"),
                        !string.IsNullOrEmpty(Command) ? Command : string.Empty);
                    TheLogger.Error(message + (!string.IsNullOrEmpty(e.ParamName)
                                        ? "PARAMETERS" + e.ParamName
                                        : string.Empty));
                    throw new WelrevelArgumentOutOfRangeSensorException(message);
                }

                if (offset < length)
                {
                    // Between fields, the only allowed byte is the separator. Anything else means
                    // the field consumed the wrong number of bytes.
                    if (packet[offset] != Separator)
                    {
                        throw new WelrevelSensorException(string.Format(WelrevelSensorResources.InvalidResponsePacket,
                            Command, packet));
                    }

                    // Skips the comma so the next field starts on its first character.
                    ++offset;
                }

                // 測定エラーになった場合は、以降のパラメータの応答がありませんので、
                // 終了する必要があります。
                if (param is ResponseCommandParameter && (param as ResponseCommandParameter).IsError)
                {
                    // Once the response code reports an error the device sends no further fields,
                    // so parsing stops here and no data packets are awaited.
                    IsResponseFinished = true;
                    return;
                }
            }
        }

        // SCI/SCEは2回のデータを持つ
        private bool IsSCIE() =>
            Recv_SpecularComponent.Value == TDR_SpecularComponentEnum.MavSciSce ||
            Recv_SpecularComponent.Value == TDR_SpecularComponentEnum.SavSciSce;

        private void MakeTargetData()
        {
            // SCI+SCE modes return two measurements, so every array parameter gets two slots.
            // Other modes get one slot.
            var dataCount = IsSCIE() ? 2 : 1;
            DataCount = dataCount;
            // Built in the order the fields appear in each data packet: response code first, then
            // either the reflectance fields or the color fields.
            RecvParamsArray.Add(Recv_ResponseArray =
                                    new ResponseArrayCommandParameter(4, dataCount, string.Empty));
            if (Recv_ReflectanceColor.Value == TDR_ReflectanceColorEnum.Reflectance)
            {
                // 39 reflectance fields are created with the same arguments 7 and 2 and the range
                // 0..999, all sized to dataCount.
                Recv_Reflectance = new FixedFloatArrayCommandParameter[39];
                foreach (var i in Enumerable.Range(0, Recv_Reflectance.Length))
                {
                    // Each entry is both stored for RefValue and appended to RecvParamsArray, so
                    // the array index matches the field's position in the packet.
                    RecvParamsArray.Add(Recv_Reflectance[i] =
                                            new FixedFloatArrayCommandParameter
                                                (7, 2, dataCount, string.Empty)
                                            {Min = 0, Max = 999});
                }
            }
            else
            {
                // Color mode holds three values for each of the two light sources, each limited to
                // -300..300.
                RecvParamsArray.Add(Recv_Light1Color1 =
                                        new FixedFloatArrayCommandParameter(5,
                                            3,
                                            dataCount, string.Empty) {Min = -300, Max = 300});
                RecvParamsArray.Add(Recv_Light1Color2 =
                                        new FixedFloatArrayCommandParameter(5,
                                            3,
                                            dataCount, string.Empty) {Min = -300, Max = 300});
                RecvParamsArray.Add(Recv_Light1Color3 =
                                        new FixedFloatArrayCommandParameter(5,
                                            3,
                                            dataCount, string.Empty) {Min = -300, Max = 300});
                RecvParamsArray.Add(Recv_Light2Color1 =
                                        new FixedFloatArrayCommandParameter(5,
                                            3,
                                            dataCount, string.Empty) {Min = -300, Max = 300});
                RecvParamsArray.Add(Recv_Light2Color2 =
                                        new FixedFloatArrayCommandParameter(5,
                                            3,
                                            dataCount, string.Empty) {Min = -300, Max = 300});
                RecvParamsArray.Add(Recv_Light2Color3 =
                                        new FixedFloatArrayCommandParameter(5,
                                            3,
                                            dataCount, string.Empty) {Min = -300, Max = 300});
                // The four single-character integer fields have ranges 0..6, 0..10, 0..11 and 0..1
                // respectively.
                RecvParamsArray.Add(Recv_ColorSpace =
                                        new IntArrayCommandParameter(1, dataCount,
                                                                     string.Empty)
                                        {Min = 0, Max = 6});
                RecvParamsArray.Add(Recv_illuminant1 =
                                        new IntArrayCommandParameter(1, dataCount,
                                                                     string.Empty)
                                        {Min = 0, Max = 10});
                RecvParamsArray.Add(Recv_illuminant2 =
                                        new IntArrayCommandParameter(1, dataCount,
                                                                     string.Empty)
                                        {Min = 0, Max = 11});
                RecvParamsArray.Add(Recv_CondObs =
                                        new IntArrayCommandParameter(1, dataCount,
                                                                     string.Empty)
                                        {Min = 0, Max = 1});
            }
        }

        /// <summary>
        /// i=0 is the target-info packet. For i of 1 or more, the data goes into slot i-1 of every
        /// array parameter.
        /// </summary>
        public void FromPacket(byte[] packet, int i)
        {
            // i=0 はターゲット情報
            if (i == 0)
            {
                FromPacketForTargetInfo(packet);
                // Runs right after packet 0 even when that packet ended on an error code, because
                // it only needs the enum fields that were already read.
                MakeTargetData();
                return;
            }

            var offset = 0;
            var length = packet.Length;
            foreach (var param in RecvParamsArray)
            {
                // 区切り文字で区切られた文字列の長さ
                var endPos = LengthOfNextCommand(packet, offset, Separator);
                // Every entry added by MakeTargetData implements the array interface, which lets
                // the slot-indexed FromPacket be called.
                var p = param as ISerialCommandArrayParameter;
                try
                {
                    // Passes slot i-1, so data packet 1 fills slot 0 and data packet 2 fills slot
                    // 1.
                    offset = p.FromPacket(packet, i - 1, offset, endPos);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    var message = string.Format(
                        TheGlobalization.Default.T((IDString)"RESPONSE_VALUE_ILLEGAL_waitASecond"),
                        !string.IsNullOrEmpty(Command) ? Command : string.Empty);
                    TheLogger.Error(message + (!string.IsNullOrEmpty(e.ParamName)
                                        ? "PARAMETERS" + e.ParamName
                                        : string.Empty));
                    throw new WelrevelArgumentOutOfRangeSensorException(message);
                }

                if (offset < length)
                {
                    // Unlike the target-info parsing, a wrong byte here is checked by an assertion
                    // rather than an exception.
                    WelrevelAssert.Assert(packet[offset] == Separator);
                    ++offset;
                }

                // 測定エラーになった場合は、以降のパラメータの応答がありませんので、
                // 終了する必要があります。
                if (param is ResponseArrayCommandParameter && (param as ResponseArrayCommandParameter).IsError(i - 1))
                {
                    // An error code in this data packet ends the whole response. The remaining
                    // fields of this packet are not read.
                    IsResponseFinished = true;
                    break;
                }
            }

            // The response ends after the packet whose index equals DataCount. In SCI+SCE mode
            // DataCount is 2, so packets 1 and 2 are read and the reply finishes after packet 2.
            if (IsResponseFinish(i))
            {
                IsResponseFinished = true;
            }
        }

        private bool IsResponseFinish(int i) => i == DataCount;

        public void FromPacket(byte[] packet)
        {
            // This command can only be parsed packet by packet through the indexed overload.
            throw new NotSupportedException();
        }

        public virtual byte[] ToPacket()
        {
            // The command name comes first, followed by each send parameter in order.
            var args = new List<byte[]> {Encoding.ASCII.GetBytes(Command)};
            foreach (var param in SendParams) args.Add(param.ToPacket());
            return CombineToPacket(args, Separator);
        }

        private static byte[] CombineToPacket(List<byte[]> args, char separator)
        {
            // The buffer size is the sum of all argument lengths plus one separator between each
            // pair. For "TDR" (3 bytes) and "5" (1 byte), (4+2)-1=5 bytes gives "TDR,5". The list
            // is never empty here because the command name is always added.
            var newPacket = new byte[args.Sum(c => c.Length + 1) - 1];
            var offset = 0;
            foreach (var arg in args)
            {
                // A separator is written before every argument except the one at the start of the
                // buffer.
                if (offset > 0)
                {
                    newPacket[offset] = (byte) separator;
                    offset++;
                }

                // Copies the argument in after the separator and moves offset past it, so the next
                // separator lands directly after it.
                arg.CopyTo(newPacket, offset);
                offset += arg.Length;
            }

            return newPacket;
        }
    }
}
