/*
 * Builds and parses the SDR serial command, whose reply arrives as several packets rather than
 * one. `ToPacket` sends the command name and the three send values joined by commas. Packet 0 must
 * be parsed first: `FromPacket(packet, 0)` reads the header and then, from the parsed geometry,
 * builds the array fields that later packets fill. Packet i (1..`DataCount`) writes slot i-1 of
 * every array field. `IsResponseFinished` turns true on the last data packet or on an error
 * response code. Firmware version only changes the sample-number limit and the comment length.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    internal class SDR_Command : ISerialCommand
    {
        private readonly IntCommandParameter send_EnvironmentNo;
        private readonly IntCommandParameter send_WorkNumber;
        private readonly IntCommandParameter send_SampleNo;

        private readonly ResponseCommandParameter recv_ResponseCode;
        private readonly EnumCommandParameter<SDR_MeasCondGeometryEnum> recv_MeasCondGeometry;
        private readonly EnumCommandParameter<SDR_MeasUVEnum> recv_MeasUV;
        private readonly VariableLengthStringCommandParameter recv_Comment;
        private FixedFloatArrayCommandParameter[] recv_Reflectance;

        internal ResponseArrayCommandParameter Recv_ResponseArray { get; private set; }

        internal double RefValue(int i, int j)
        {
            return recv_Reflectance[j].Value(i);
        }

        public SDR_Command(DeviceFirmwareVersion version)
        {
            //Sample No max
            //from fw1.40
            var sampleNoMax = 1700;
            // Firmware below 1.40 lowers the sample-number limit. For example, version 1.30 gives
            // 700.
            if (version.CompareTo(new DeviceFirmwareVersion(1, 40, 0, "")) < 0)
                sampleNoMax = 700;
            var sampleNameLength = 13;//Sample Name legth
            // Firmware below 1.21 or above 5.0 uses a 16-character comment, otherwise 13. So 1.30
            // gives 13, and 1.10 gives 16.
            if (version.CompareTo(new DeviceFirmwareVersion(1, 21, 0, "")) < 0 || version.CompareTo(new DeviceFirmwareVersion(5, 0, 0, "")) > 0)
                sampleNameLength = 16;

            IsResponseFinished = false;

            // The send parameters are added in the order `ToPacket` writes them, and each gets
            // bounds: environment 1..12, work 0..10, and sample 1..`sampleNoMax`.
            SendParams.Add(send_EnvironmentNo = IntCommandParameter.Create(""));
            Send_EnvironmentNo.Min = 1;
            Send_EnvironmentNo.Max = 12;
            SendParams.Add(send_WorkNumber = IntCommandParameter.Create(""));
            Send_WorkNumber.Min = 0;
            Send_WorkNumber.Max = 10;
            SendParams.Add(send_SampleNo = IntCommandParameter.Create(""));
            Send_SampleNo.Min = 1;
            Send_SampleNo.Max = sampleNoMax;

            // The header fields are registered in reply order: response code, geometry, UV mode,
            // then the comment.
            RecvParams.Add(recv_ResponseCode = new ResponseCommandParameter(4));
            RecvParams.Add(recv_MeasCondGeometry = EnumCommandParameter<SDR_MeasCondGeometryEnum>.Create(""));
            Recv_MeasCondGeometry.Min = SDR_MeasCondGeometryEnum.MavSciSce;
            Recv_MeasCondGeometry.Max = SDR_MeasCondGeometryEnum.SavSce;
            RecvParams.Add(recv_MeasUV = EnumCommandParameter<SDR_MeasUVEnum>.Create(""));
            Recv_MeasUV.Min = SDR_MeasUVEnum.Normal;
            Recv_MeasUV.Max = SDR_MeasUVEnum.Adjust;
            RecvParams.Add(recv_Comment = new VariableLengthStringCommandParameter(sampleNameLength));
        }

        internal string Id => "601";
        internal string Info => string.Empty;

        internal IntCommandParameter Send_EnvironmentNo => send_EnvironmentNo;
        internal IntCommandParameter Send_WorkNumber => send_WorkNumber;
        internal IntCommandParameter Send_SampleNo => send_SampleNo;

        internal ResponseCommandParameter Recv_ResponseCode => recv_ResponseCode;
        internal EnumCommandParameter<SDR_MeasCondGeometryEnum> Recv_MeasCondGeometry => recv_MeasCondGeometry;
        internal EnumCommandParameter<SDR_MeasUVEnum> Recv_MeasUV => recv_MeasUV;
        internal VariableLengthStringCommandParameter Recv_Comment => recv_Comment;

        public string Command => "SDR";
        public char Separator => ',';
        /// <summary>
        /// Counts the header packet plus one packet per data set. Geometry 0 or `SavSciSce` gives
        /// 3, with two data sets; any other gives 2. It reads the geometry parsed from packet 0.
        /// </summary>
        public int ResponseCount => (int)Recv_MeasCondGeometry.Value == 0 || Recv_MeasCondGeometry.Value == SDR_MeasCondGeometryEnum.SavSciSce ? 3 : 2;
        
        internal int DataCount { get; private set; }

        private IList<ISerialCommandParameter> SendParams { get; } = new List<ISerialCommandParameter>();
        private IList<ISerialCommandParameter> RecvParams { get; } = new List<ISerialCommandParameter>();
        /// <summary>
        /// Filled by `MakeSampleData` only after the header is parsed, so it is empty before packet
        /// 0.
        /// </summary>
        private IList<ISerialCommandParameter> RecvParamsArray { get; } = new List<ISerialCommandParameter>();

        public bool IsResponseFinished { get; private set; }

        public bool IsResponseArray => true;

        /// <summary>
        /// Packet index 0 is the header. Every later index carries one data set.
        /// </summary>
        public void FromPacket(byte[] packet, int i)
        {
            if (i == 0)
            {
                FromPacketForSampleInfo(packet);
                MakeSampleData();
            }
            else
            {
                var from = 0;
                var to = packet.Length;
                foreach (var param in RecvParamsArray)
                {
                    // Finds the length of the next field, measured up to the next comma or the end
                    // of the packet.
                    var len = LengthOfNextCommand(packet, from, Separator);
                    var arrayParam = param as ISerialCommandArrayParameter;
                    try
                    {
                        // Writes slot i-1 because packet 0 held the header, so packet 1 fills slot
                        // 0. The call returns the cursor after the field.
                        from = arrayParam.FromPacket(packet, i - 1, from, len);
                    }
                    catch (System.ArgumentOutOfRangeException e)
                    {
                        // Logs a range error, with the parameter name when present, and rethrows
                        // it as the sensor's own exception type.
                        var message = string.Format(TheGlobalization.Default.T(IDString.sys_FromPacket_Error), !string.IsNullOrEmpty(Command) ? Command : string.Empty);
                        TheLogger.Error($"{message}" + (!string.IsNullOrEmpty(e.ParamName) ? $"\nparamName: {e.ParamName}" : string.Empty));
                        throw new WelrevelArgumentOutOfRangeSensorException(message);
                    }
                    // The last field has no trailing comma, so the separator is only checked and
                    // skipped while bytes remain.
                    if (from < to)
                    {
                        WelrevelAssert.Assert(packet[from] == Separator);
                        from++;
                    }

                    // An error code for this data set stops reading its remaining fields and ends
                    // the response.
                    if (param is ResponseArrayCommandParameter && (param as ResponseArrayCommandParameter).IsError(i - 1))
                    {
                        IsResponseFinished = true;
                        break;
                    }
                }

                // With two data sets, `DataCount` is 2, so the response ends after packet 2.
                if (IsResponseFinish(i))
                {
                    IsResponseFinished = true;
                }
            }
        }

        /// <summary>
        /// Only the indexed overload is supported, because the reply spans several packets.
        /// </summary>
        public void FromPacket(byte[] packet)
        {
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Sending environment 1, work 0 and sample 5 yields the command name followed by the three
        /// encoded values, joined by commas.
        /// </summary>
        public virtual byte[] ToPacket()
        {
            var params2 = new List<byte[]>();
            params2.Add(Encoding.ASCII.GetBytes(Command));
            foreach (var param in SendParams)
            {
                params2.Add(param.ToPacket());
            }

            return CombineToPacket(params2, Separator);
        }

        /// <summary>
        /// Parses the header more strictly than the data packets. It throws if the packet runs out
        /// before every field is read, or if anything but a comma follows a field.
        /// </summary>
        internal void FromPacketForSampleInfo(byte[] packet)
        {
            var from = 0;
            var to = packet.Length;
            foreach (var param in RecvParams)
            {
                if (from >= to)
                {
                    throw new WelrevelSensorException(string.Format("SDR command returned insufficient data. query={0}, packet={1}", Command, packet));
                }
                var len = LengthOfNextCommand(packet, from, Separator);
                try
                {
                    from = param.FromPacket(packet, from, len);
                }
                catch (System.ArgumentOutOfRangeException e)
                {
                    var message = string.Format(TheGlobalization.Default.T(IDString.sys_FromPacket_Error), !string.IsNullOrEmpty(Command) ? Command : string.Empty);
                    TheLogger.Error($"{message}" + (!string.IsNullOrEmpty(e.ParamName) ? $"\nparamName: {e.ParamName}" : string.Empty));
                    throw new WelrevelArgumentOutOfRangeSensorException(message);
                }
                if (from < to)
                {
                    if (packet[from] != Separator)
                    {
                        throw new WelrevelSensorException(string.Format("SDR command returned insufficient data. query={0}, packet={1}", Command, packet));
                    }
                    from++;
                }

                // An error response code leaves the later header fields unread and marks the
                // response finished.
                if (param is ResponseCommandParameter && (param as ResponseCommandParameter).IsError)
                {
                    IsResponseFinished = true;
                    break;
                }
            }
        }

        private bool IsSCIE()
        {
            // True for geometry 0 or `SavSciSce`, the two cases that return two data sets.
            return (int)Recv_MeasCondGeometry.Value == 0 || Recv_MeasCondGeometry.Value == SDR_MeasCondGeometryEnum.SavSciSce;
        }

        private void MakeSampleData()
        {
            // Two slots for SCIE geometry and one otherwise. `DataCount` then decides which packet
            // ends the response.
            var num = IsSCIE() ? 2 : 1;
            DataCount = num;

            RecvParamsArray.Add(Recv_ResponseArray = new ResponseArrayCommandParameter(4, num));

            recv_Reflectance = new FixedFloatArrayCommandParameter[39];
            foreach (var i in Enumerable.Range(0, 39))
            {
                // There are 39 float array fields after the response array, each with `num` slots
                // and bounds of -5.0 to 300.0.
                RecvParamsArray.Add(recv_Reflectance[i] = new FixedFloatArrayCommandParameter(7, 2, num) { Min = -5.0, Max = 300.0 });
            }
        }

        private bool IsResponseFinish(int i)
        {
            return i == DataCount;
        }

        private int LengthOfNextCommand(byte[] packet, int from, char separator)
        {
            // For the packet "0000,12.5", from 0 returns 4. From 5 there is no further comma, so
            // it returns 9-5=4.
            var index = System.Array.IndexOf(packet, (byte)separator, from);
            return index < 0 ? packet.Length - from : index - from;
        }

        private static byte[] CombineToPacket(List<byte[]> args, char separator)
        {
            // Each part adds its length plus one separator, minus one at the end. Parts of 3, 1, 1
            // and 1 bytes give 4+2+2+2-1=9 bytes.
            var packet = new byte[args.Sum(c => c.Length + 1) - 1];
            var offset = 0;
            foreach (var arg in args)
            {
                // The separator goes before every part after the first.
                if (offset != 0)
                {
                    packet[offset] = (byte)separator;
                    offset++;
                }
                arg.CopyTo(packet, offset);
                offset += arg.Length;
            }
            return packet;
        }
    }
}
