/*
 * Drives the CM-700d part's serial commands and its sensor class against a scripted line.
 * FakeSerial stands in for the port: each write is logged and answered at once with the reply
 * stored under the first three characters of the written text. As a result, every command a test
 * causes must have an entry in Replies. Reflection helpers create the commands by type name and
 * read or set their parameter properties, and the sensor is built through its non-public runner
 * constructor. Each test then checks both the exact text written and the values decoded from the
 * reply.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO;
using Xunit;

namespace CMSA.Tests
{
    public class Part008CM700dTests
    {
        /// <summary>
        /// Every reflection lookup below resolves type names against the assembly that holds
        /// CM700dCore, so the command types must live in that same assembly.
        /// </summary>
        private static readonly Assembly Part = typeof(CM700dCore).Assembly;

        /// <summary>A serial line that answers each written command with the reply the test gives for its name.</summary>
        private class FakeSerial : ISerial
        {
            /// <summary>
            /// Holds the handlers the runner registers. Write raises it directly, so a reply
            /// reaches only handlers added before the write, and it is dropped when there are none.
            /// </summary>
            private DataReceivedNormalHandler _received;
            /// <summary>
            /// Keyed by the three-letter command name. A write whose name has no key throws
            /// KeyNotFoundException from inside Write, so each test lists every command its path
            /// can send.
            /// </summary>
            public readonly Dictionary<string, string> Replies = new Dictionary<string, string>();
            /// <summary>
            /// Each write in order, as ASCII text with its line ending. The tests compare it with
            /// Single, Last or a StartsWith predicate.
            /// </summary>
            public readonly List<string> Written = new List<string>();
            public string NewLine { get; set; }
            public byte[] DelimiterByte { get; set; }
            public int ReceiveTimeOut { get; set; }
            public void Open() { }
            public void Close() { }
            public bool IsOpen() => true;
            /// <summary>
            /// The reply arrives on the calling thread before Write returns, so the runner sees an
            /// immediate answer to each command.
            /// </summary>
            public void Write(byte[] writedata, int offset, int count)
            {
                var text = Encoding.ASCII.GetString(writedata, offset, count);
                Written.Add(text);
                // Substring(0, 3) takes the command name, so "TPR,00005" and a bare "TPR" share
                // one reply. Text shorter than three characters would throw
                // ArgumentOutOfRangeException.
                _received?.Invoke(Encoding.ASCII.GetBytes(Replies[text.Substring(0, 3)]));
            }
            /// <summary>
            /// Read and ReadLine return nothing: responses reach the runner only through the normal
            /// data-received handler.
            /// </summary>
            public int Read(byte[] readdata, int offset, int count) => 0;
            public string ReadLine() => "";
            public void AddDataReceivedNormalHandler(DataReceivedNormalHandler handler) => _received += handler;
            public void RemoveDataReceivedNormalHandler(DataReceivedNormalHandler handler) => _received -= handler;
            public void AddDataReceivedOnlyHandler(DataReceivedOnlyHandler handler) { }
            public void RemoveDataReceivedOnlyHandler(DataReceivedOnlyHandler handler) { }
            public void SwitchDataReceivedEvent(bool isReadOnly) { }
            public void AddSerialExceptionCallback(SerialExceptionCallback callback) { }
            public void RemoveSerialExceptionCallback(SerialExceptionCallback callback) { }
            public void RequestToSend(bool sendOk) { }
            public void SetReceiveHandleringCount(int responseCount) { }
            public void Dispose() { }
        }

        // The commands are internal to the part: they are built and read through reflection.
        private static ISerialCommand Command(string name) =>
            (ISerialCommand)Activator.CreateInstance(Part.GetType("DradeVio.Welrevel.Sensors.CM700dSensor.CM700d." + name));

        /// <summary>
        /// Reads a public instance property by name. A misspelt name makes GetProperty return null,
        /// which gives a NullReferenceException rather than an assertion message.
        /// </summary>
        private static object Get(object target, string property) => target.GetType().GetProperty(property).GetValue(target);

        /// <summary>
        /// Command parameters expose their decoded content as Value. This reads it untyped, so
        /// enum-valued parameters can be compared through ToString.
        /// </summary>
        private static object Value(object parameter) => Get(parameter, "Value");

        /// <summary>
        /// The parameter type's first generic argument is taken as the enum type, and Enum.ToObject
        /// turns the raw number into it. The CDR test passes 2 and 1, which then appear as the
        /// digits 2 and 1 in the written line.
        /// </summary>
        private static void SetEnum(object parameter, int value) =>
            parameter.GetType().GetProperty("Value").SetValue(parameter, Enum.ToObject(parameter.GetType().GetGenericArguments()[0], value));

        [Fact]
        public void TargetRecordIsReadThroughTheSerialCommandRunner()
        {
            var serial = new FakeSerial();
            // The reply is read by position: Recv_Year is the fourth value after OK00 and
            // Recv_Second the ninth, so shifting a field breaks both assertions.
            serial.Replies["TPR"] = "OK00,2,3,0,2026,12,13,10,20,30,1,Apple\r\n";
            var command = Command("TPR_Command");
            ((IntCommandParameter)Get(command, "Send_TargetNo")).Value = 5;

            // Execute writes the send parameters and parses the reply into the Recv_ properties of
            // the same command object, which the assertions then read back.
            new SerialCommandRunner(serial, 1000).Execute(command);

            // The target number 5 is written zero-padded to five digits, and the line ends with CR
            // LF.
            Assert.Equal("TPR,00005\r\n", serial.Written.Single());
            // Enum parameters are compared by member name through ToString, so renaming a member
            // fails here even if its number is unchanged.
            Assert.Equal("MAV", Value(Get(command, "Recv_MeasCondArea")).ToString());
            Assert.Equal("SCISCE", Value(Get(command, "Recv_MeasCondMode")).ToString());
            Assert.Equal(2026, ((IntCommandParameter)Get(command, "Recv_Year")).Value);
            Assert.Equal(30, ((IntCommandParameter)Get(command, "Recv_Second")).Value);
            // The comment field keeps its 11-character buffer; the unused tail is NUL.
            Assert.Equal("Apple", ((VariableLengthStringCommandParameter)Get(command, "Recv_Comment")).AsString(SensorStringCharSet.ASCII).TrimEnd('\0'));
        }

        [Fact]
        public void WhiteCalibrationDataIsReadInTheInstrumentsExponentForm()
        {
            var serial = new FakeSerial();
            // Values 0.01 to 0.31 are formatted with a signed mantissa and exponent; for example,
            // 0.01 becomes +1.00000E-2. The invariant culture keeps the decimal separator a dot
            // whatever the machine's locale.
            var values = Enumerable.Range(1, 31).Select(i => (i / 100.0).ToString("+0.00000E+0", System.Globalization.CultureInfo.InvariantCulture));
            serial.Replies["CDR"] = "OK00," + string.Join(",", values) + "\r\n";
            var command = Command("CDR_Command");
            SetEnum(Get(command, "Send_MeasCondArea"), 2);
            SetEnum(Get(command, "Send_MeasCondMode"), 1);

            new SerialCommandRunner(serial, 1000).Execute(command);

            // The two enum values are written bare and unpadded after the command name.
            Assert.Equal("CDR,2,1\r\n", serial.Written.Single());
            // Recv_WhiteCalData is an array of parameter objects, one per value, and each one's
            // Value is unboxed to double.
            var data = ((Array)Get(command, "Recv_WhiteCalData")).Cast<object>().Select(p => (double)Value(p)).ToArray();
            Assert.Equal(31, data.Length);
            // Compared to ten decimal places, since a value parsed from exponent text can differ
            // from the literal in its last bits.
            Assert.Equal(0.01, data[0], 10);
            Assert.Equal(0.31, data[30], 10);
        }

        /// <summary>The CM-700d driver over a fake line: it is built the way Connect builds it, on a runner.</summary>
        private static ISensor Sensor(FakeSerial serial) =>
            (ISensor)Activator.CreateInstance(typeof(CM700dCore), BindingFlags.NonPublic | BindingFlags.Instance, null,
                new object[] { new SerialCommandRunner(serial, 1000) }, null);

        [Fact]
        public void SensorReadsTargetProtectionAndMapsAnErrorReplyToItsException()
        {
            var serial = new FakeSerial();
            var sensor = Sensor(serial);

            // Each sensor call sends DPR again, and the dictionary is read on every write, so
            // replacing the reply changes only the next answer.
            serial.Replies["DPR"] = "OK00,1,0,0,0\r\n";
            // The first value after OK00 decides the result: 1 gives true and 0 gives false. The
            // other three values stay 0 in both replies.
            Assert.True(sensor.ReadTargetProtect());
            serial.Replies["DPR"] = "OK00,0,0,0,0\r\n";
            Assert.False(sensor.ReadTargetProtect());
            // DPR carries no parameters, so only the name and CR LF are written.
            Assert.Equal("DPR\r\n", serial.Written.Last());

            // ER10 is the instrument's invalid-parameter reply.
            serial.Replies["DPR"] = "ER10\r\n";
            Assert.Throws<InvalidParameterSensorException>(() => sensor.ReadTargetProtect());
        }

        [Fact]
        public void MeasurementConditionRoundTripsThroughItsDto()
        {
            var condition = new CM700dMeasurementCondition(CM700dConst.CM700dMeasurementAreaEnum.MAV,
                CM700dConst.CM700dMeasurementModeEnum.SCI_SCE, CM700dConst.CM700dMeasurementTypeEnum.OPACITY);

            // ToDTO and FromDTO are called back to back with no serializer between them, so only
            // the mapping of the three enums is tested.
            var read = CM700dMeasurementCondition.FromDTO(condition.ToDTO());
            Assert.Equal(CM700dConst.CM700dMeasurementAreaEnum.MAV, read.MeasurementArea);
            Assert.Equal(CM700dConst.CM700dMeasurementModeEnum.SCI_SCE, read.MeasurementMode);
            Assert.Equal(CM700dConst.CM700dMeasurementTypeEnum.OPACITY, read.MeasCondMode);

            // A version 1 record had no measurement type and loads as reflectance.
            var v1 = CM700dMeasurementCondition.FromDTO(new CM700dMeasurementConditionDTO_V1(CM700dConst.CM700dMeasurementAreaEnum.SAV, CM700dConst.CM700dMeasurementModeEnum.SCE));
            Assert.Equal(CM700dConst.CM700dMeasurementTypeEnum.Reflectance, v1.MeasCondMode);

            // Another model's record of the same version is refused.
            Assert.Throws<InvalidCastException>(() => CM700dMeasurementCondition.FromDTO(new CM600dMeasurementConditionDTO_V2()));
        }

        [Fact]
        public void SensorReadsATargetsColourSpaceFromItsToleranceRecord()
        {
            var serial = new FakeSerial();
            var sensor = Sensor(serial);
            // A TPR reply is stored alongside TTR so that either command may be sent without the
            // fake throwing.
            serial.Replies["TPR"] = "OK00,2,2,0,2026,12,13,10,20,30,1,Apple\r\n";
            // TTR: code, limit kind, 8 formula parameters, colour space (3 Hunter Lab), equation, index, 18 limit pairs.
            serial.Replies["TTR"] = "OK00,0," + string.Join(",", Enumerable.Repeat("100", 8)) + ",3,1,0,"
                + string.Join(",", Enumerable.Repeat("1,150", 18)) + "\r\n";

            // The colour-space value 3 in the TTR reply maps to HLAB. The 7 passed here is the
            // target number the TTR line carries first.
            Assert.Equal(SensorColorSpaceEnum.HLAB, sensor.ReadColorSpace(7));
            // StartsWith checks only the leading fields and leaves the rest of the written TTR
            // line unchecked.
            Assert.StartsWith("TTR,7,2", serial.Written.Last());
        }

        [Fact]
        public void SpectralTargetWithNoDataInEitherModeIsStillRegistered()
        {
            var serial = new FakeSerial();
            var sensor = Sensor(serial);
            // As Connect does: the measurement condition, then the calibration date table that the
            // status update at the end reads.
            typeof(AbstractCM700dSeries).GetProperty("MeasurementMode").SetValue(sensor, CM700dConst.CM700dMeasurementModeEnum.SCI_SCE);
            typeof(AbstractCM700dSeries).GetProperty("MeasurementArea").SetValue(sensor, CM700dConst.CM700dMeasurementAreaEnum.MAV);
            typeof(AbstractCM700dSeries).GetMethod("SetCalibrationDateTable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(sensor, null);
            serial.Replies["TPR"] = "OK00,2,3,0,2026,12,13,10,20,30,1,Apple\r\n";
            // ER20: the instrument has no SCI data and no SCE data for the target.
            serial.Replies["TDR"] = "ER20\r\n";
            // TDS is acknowledged with a bare OK00. ENR, ECR and STR answer the reads made by the
            // final status step.
            serial.Replies["TDS"] = "OK00\r\n";
            serial.Replies["ENR"] = "OK00,001\r\n";
            serial.Replies["ECR"] = "OK00,1,00.0,01,00,0,0,0,0,0,0,0\r\n";
            serial.Replies["STR"] = "OK00,0,0,0,0,0,0,0\r\n";

            // UpdateTargetLegacy runs its whole exchange against the six scripted replies above;
            // any other command would throw inside Write.
            sensor.UpdateTargetLegacy(null, 4, "Apple", BankToleranceCollection.Empty, null);

            // Only the property record is written, no reflectance record for a mode without data.
            Assert.Single(serial.Written, w => w.StartsWith("TDS"));
        }

        [Fact]
        public void EnvironmentCommentIsSentAsText()
        {
            var serial = new FakeSerial();
            serial.Replies["EIS"] = "OK00\r\n";
            var command = Command("EIS_Command");
            ((IntCommandParameter)Get(command, "Send_EnvironmentNo")).Value = 1;
            ((VariableLengthStringCommandParameter)Get(command, "Send_Comment")).SetFromString("Skin 3", SensorStringCharSet.ASCII);

            new SerialCommandRunner(serial, 1000).Execute(command);

            // The environment number 1 is written as three digits, 001, and the comment text
            // follows unchanged. StartsWith leaves the rest of the line unchecked.
            Assert.StartsWith("EIS,001,Skin 3", serial.Written.Single());
        }
    }
}
