/*
 * Tests the sensor libraries: a demo instrument's calibration and measurement, one-shot and
 * auto-average measurement through an ISensor proxy, serial command packets and reply parsing over
 * a fake port, saving and loading communication settings, the CMMISDK adaptor's error mapping,
 * user-illuminant model checks, a text validator and a data name buffer. The demo instrument
 * returns rows of TestMeasData.Data, and the expected rows follow the order in which measurements
 * ran. Private adaptor members are reached through reflection. Each instance creates its own temp
 * directory and removes it in Dispose, so the settings tests never share a file.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.Remoting.Messaging;
using System.Runtime.Remoting.Proxies;
using System.Text;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.Validator;
using Xunit;
using Options = DradeVio.Welrevel.Libs.Sensor.ViewModel.InstrumentCommunicationSettingsOptionViewModel;

namespace CMSA.Tests
{
    public class Part007SensorTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "p007-" + Guid.NewGuid().ToString("N"));

        public Part007SensorTests()
        {
            Directory.CreateDirectory(_dir);
        }

        public void Dispose()
        {
            Directory.Delete(_dir, true);
        }

        /// <summary>A demo instrument the way the sensor parts set one up: one area, one type, SCI.</summary>
        private class DemoInstrument : DemoAbstractInstrument
        {
            /// <summary>
            /// The first test's comment reads 360 to 740 nm as the spectral range; averaging over
            /// 39 values depends on this setup.
            /// </summary>
            protected override void InitInstInfo(ref InstrumentInfo inInstrumentInfo, ref int whiteCalPlateId)
            {
                inInstrumentInfo = new InstrumentInfo("Demo", 1, 1, 0, 0, 360, 740, 10);
                whiteCalPlateId = 1;
            }

            /// <summary>
            /// A single area, type and SCI entry keep every capability list to index 0.
            /// </summary>
            protected override void InitMeasArea(ref MeasArea area) => area.Capability.SetProperty(new List<int> { 0 });
            protected override void InitMeasType(ref MeasType type) => type.Capability.SetProperty(new List<int> { 0 });
            protected override void InitMeasScie(ref MeasScie scie, ref Dictionary<int, _CMMISDK_SpecularComponent> table) => table[0] = _CMMISDK_SpecularComponent.SC_SCI;
            protected override void InitMeasUV(ref MeasUv uv, ref MeasUvCut uvCut, ref MeasUvLightIntensity uvLightIntensity) { }
            protected override void InitMeasMethod(ref MeasMethod method) { }
            protected override void InitMaskDetection(ref MaskDetection maskDetection) { }
            /// <summary>
            /// This is the text PollingMeasurement returns when no zero calibration has been done,
            /// as the first test asserts.
            /// </summary>
            protected override void InitErrorTable(ref Dictionary<LegacySdkError, string> table) => table[LegacySdkError.ErCalibrationZeroRequired] = "Zero calibration required.";
            protected override void InitCalStatusTable(ref Dictionary<_CMMISDK_CalStatus, int> table) { }
            /// <summary>
            /// Only the key (0, -1) is registered, and it maps to spectral data.
            /// </summary>
            protected override void InitDataTypeTable(ref Dictionary<Tuple<int, int>, _CMMISDK_DataType> table) => table[Tuple.Create(0, -1)] = _CMMISDK_DataType.DATATYPE_SPEC;

            protected override LegacySdkError InitTestMeasurement(Dictionary<string, string> inParam, TestMeasurement inTest, MeasArea inMeasArea, MeasType inMeasType, MeasScie inMeasScie)
                => inTest.Initialize(inParam, new TestMeasCapability(false, false, false, false), inMeasArea, inMeasType, inMeasScie, false);
        }

        /// <summary>
        /// The ISensor a demo instrument backs: it measures on the instrument and builds the measured
        /// data; every other member is NullSensor's.
        /// </summary>
        private class DemoSensor : RealProxy
        {
            /// <summary>
            /// This is public so a test can connect and calibrate the same instrument the proxy
            /// measures on.
            /// </summary>
            public readonly DemoInstrument Instrument = new DemoInstrument();

            /// <summary>
            /// Calls made through the transparent proxy for ISensor arrive in Invoke as messages.
            /// </summary>
            public DemoSensor() : base(typeof(ISensor))
            {
            }

            public ISensor Sensor => (ISensor)GetTransparentProxy();

            /// <summary>
            /// Two members are answered here; every other call goes by reflection to
            /// NullSensor.Instance with the same arguments.
            /// </summary>
            public override IMessage Invoke(IMessage msg)
            {
                var call = (IMethodCallMessage)msg;
                object result;
                switch (call.MethodName)
                {
                    case nameof(ISensor.CanEmitLight):
                        result = true;
                        break;
                    case nameof(ISensor.MeasureOneTime):
                        result = MeasureOneTime();
                        break;
                    default:
                        result = call.MethodBase.Invoke(NullSensor.Instance, call.Args);
                        break;
                }
                // The null and 0 mean no out arguments are returned, so members with out or ref
                // parameters get none back from the proxy.
                return new ReturnMessage(result, null, 0, call.LogicalCallContext, call);
            }

            private MeasuredData MeasureOneTime()
            {
                // Each step is asserted so a failed measurement fails at the step itself, not
                // later in the data comparison.
                Assert.Equal("Code_OK", Instrument.PerformMeasurement());
                Assert.Equal("Code_OK", Instrument.PollingMeasurement());
                Assert.Equal("Code_OK", Instrument.GetMeasurementData(0, out var reflectance));
                var builder = new MeasuredDataBuilderForTest(DataAttribute.Demo);
                // One spectrum is built with its size set to the number of values read.
                builder.NewSpectrum().Size(reflectance.Count).Data(reflectance);
                return builder.GenerateUuid().Build();
            }
        }

        /// <summary>
        /// Rows are '@'-separated numbers parsed with the invariant culture, so '.' is the decimal
        /// point whatever the current culture.
        /// </summary>
        private static double[] Row(int index) => TestMeasData.Data[index].Split('@').Select(v => double.Parse(v, CultureInfo.InvariantCulture)).ToArray();

        [Fact]
        public void DemoInstrumentConnectsCalibratesAndMeasures()
        {
            var instrument = new DemoInstrument();
            Assert.Equal("Code_OK", instrument.Connect());

            // Not calibrated yet: the status asks for zero calibration and a measurement is refused.
            Assert.Equal("Code_OK", instrument.GetCalibrationStatus(out var status));
            // Status 0 before calibration; after zero and white calibration it is 4.
            Assert.Equal(0, status);
            Assert.Equal("Code_OK", instrument.PerformMeasurement());
            // The start is accepted, and the refusal comes from polling, using the text in the
            // error table.
            Assert.Equal("Zero calibration required.", instrument.PollingMeasurement());

            Assert.Equal("Code_OK", instrument.PerformZeroCalibration());
            Assert.Equal("Code_OK", instrument.PerformWhiteCalibration());
            Assert.Equal("Code_OK", instrument.GetCalibrationStatus(out status));
            Assert.Equal(4, status);
            Assert.Equal("Code_OK", instrument.GetZeroCalibrationDate(out var zeroDate));
            // Only the calendar date is compared with today's.
            Assert.Equal(DateTime.Now.Date, zeroDate.Date);

            Assert.Equal("Code_OK", instrument.PerformMeasurement());
            Assert.Equal("Code_OK", instrument.PollingMeasurement());
            Assert.Equal("Code_OK", instrument.GetMeasurementData(0, out var reflectance));
            // Second measurement, spectral data type 1: row 2 + 1 of the demo table, 360 to 740 nm.
            Assert.Equal(Row(3), reflectance);
        }

        [Fact]
        public void OneShotAndAutoAverageMeasureOverTheDemoInstrument()
        {
            var sensor = new DemoSensor();
            Assert.Equal("Code_OK", sensor.Instrument.Connect());
            sensor.Instrument.PerformZeroCalibration();
            sensor.Instrument.PerformWhiteCalibration();

            var one = OneShotMeasurement.Execute(sensor.Sensor);
            // The first successful measurement on this instrument gives Row(2).
            Assert.Equal(Row(2), one.Spectrums.First().RawData());

            var average = new AutoAverageMeasurement().Execute(sensor.Sensor, 3);
            // Each expected value is the mean of the same position in rows 3, 4 and 5, over 39
            // positions.
            var expected = Enumerable.Range(0, 39).Select(i => (Row(3)[i] + Row(4)[i] + Row(5)[i]) / 3).ToArray();
            // Averaging may round differently in the last bits, so values are compared within a
            // tolerance.
            Assert.Equal(expected, average.Spectrums.First().RawData(), new DoubleComparer());
            // The averaged result carries DemoAveraged, not the Demo attribute set on single
            // measurements.
            Assert.Equal(DataAttribute.DemoAveraged, average.DataAttribute);
        }

        private class DoubleComparer : IEqualityComparer<double>
        {
            public bool Equals(double x, double y) => Math.Abs(x - y) < 1e-9;
            /// <summary>
            /// A constant hash keeps values that are equal within 1e-9 from landing in different
            /// buckets.
            /// </summary>
            public int GetHashCode(double obj) => 0;
        }

        /// <summary>A serial port that answers each written command with the reply the test gives it.</summary>
        private class FakeSerial : ISerial
        {
            /// <summary>
            /// The runner registers its handler here; Write calls it on the same thread, so the
            /// reply is delivered before Write returns.
            /// </summary>
            private DataReceivedNormalHandler _received;
            public string Reply = "";
            public string Written = "";
            public string NewLine { get; set; }
            public byte[] DelimiterByte { get; set; }
            public int ReceiveTimeOut { get; set; }
            public void Open() { }
            public void Close() { }
            public bool IsOpen() => true;
            public void Write(byte[] writedata, int offset, int count)
            {
                // Only the last write is kept.
                Written = Encoding.ASCII.GetString(writedata, offset, count);
                // An empty Reply still invokes the handler, with zero bytes.
                _received?.Invoke(Encoding.ASCII.GetBytes(Reply));
            }
            /// <summary>
            /// Read returns nothing, so replies reach the runner only through the received handler.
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

        /// <summary>A command with a 4-character response code and one number.</summary>
        private class ReadNumberCommand : SerialCommandBase
        {
            /// <summary>
            /// Receive parameters are parsed in the order added: the response code, then the
            /// number, as in "OK00,42".
            /// </summary>
            public readonly ResponseCommandParameter Response = new ResponseCommandParameter();
            public readonly IntCommandParameter Number = IntCommandParameter.Create();

            /// <summary>
            /// With no send parameters the packet is the name and CR LF, as the runner test
            /// asserts.
            /// </summary>
            public ReadNumberCommand() : base("RNB")
            {
                RecvParams.Add(Response);
                RecvParams.Add(Number);
            }
        }

        [Fact]
        public void SerialCommandRunnerSendsCommandAndParsesReply()
        {
            var serial = new FakeSerial { Reply = "OK00,42\r\n" };
            // 1000 is the default timeout; the last call in this test passes its own 100.
            var runner = new SerialCommandRunner(serial, 1000);

            var command = new ReadNumberCommand();
            runner.Execute(command);
            Assert.Equal("RNB\r\n", serial.Written);
            Assert.False(command.Response.IsError);
            // The number is read from the field after the comma.
            Assert.Equal(42, command.Number.Value);

            // An error reply carries only the code: the number is not read and no error is raised.
            serial.Reply = "ER10\r\n";
            var failed = new ReadNumberCommand();
            runner.Execute(failed);
            Assert.True(failed.Response.IsError);
            Assert.Equal("ER10", failed.Response.AsString(SensorStringCharSet.ASCII));
            // The response counts as finished even though the number field was not read.
            Assert.True(failed.IsResponseFinished);

            // No reply at all within the timeout.
            serial.Reply = "";
            // The handler receives zero bytes, so the runner waits the 100 given and throws
            // TimeoutSensorException.
            Assert.Throws<TimeoutSensorException>(() => runner.Execute(new ReadNumberCommand(), 100));
        }

        [Fact]
        public void InstrumentCommunicationSettingCollectionIsSavedAndLoaded()
        {
            var path = Path.Combine(_dir, "InstrumentCommunicationSetting.json");
            var setting = new InstrumentCommunicationSetting
            {
                Id = 3,
                ComPortNumber = "COM3",
                RegistrationName = "Skin 1",
                InstrumentName = "CM-700d",
                SerialNumber = "1001234",
                Baudrate = Options.Baudrate.Baud9600,
                Parity = Options.Parity.None,
                IsDefaultConnect = true,
            };
            // Save writes to the path passed to the constructor.
            new InstrumentCommunicationSettingCollection(new[] { setting }, path).Save();

            // Single also asserts that exactly one setting was written and read back.
            var loaded = InstrumentCommunicationSettingCollection.Load(path).CommunicationSettingList.Single();
            Assert.Equal(3, loaded.Id);
            Assert.Equal("COM3", loaded.ComPortNumber);
            Assert.Equal("Skin 1", loaded.RegistrationName);
            Assert.Equal("1001234", loaded.SerialNumber);
            Assert.Equal(Options.Baudrate.Baud9600, loaded.Baudrate);
            Assert.True(loaded.IsDefaultConnect);
        }

        /// <summary>Opens the adaptor's failure check for a given SDK code, as every SDK call does.</summary>
        private static void ThrowIfFailed(int code)
        {
            // The private static method is found by its exact parameter types; if the signature
            // differs, check is null and the Invoke below throws.
            var check = typeof(CmmisdkAdaptor).GetMethod("ThrowExceptionIfCommandIsFailed",
                System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static, null,
                new[] { typeof(int), typeof(string), typeof(string), typeof(int) }, null);
            try
            {
                check.Invoke(null, new object[] { code, "Call", "File", 1 });
            }
            catch (System.Reflection.TargetInvocationException ex)
            {
                // Reflection wraps whatever the method throws, so the inner exception is rethrown
                // for Assert.Throws to see the mapped type.
                throw ex.InnerException;
            }
        }

        [Fact]
        public void CmmisdkFailureCodeBecomesTheMappedSensorException()
        {
            // Success and warning codes both return without throwing.
            ThrowIfFailed((int)_error_km.KmSuccess);
            ThrowIfFailed((int)_error_km.KmWarning);

            var noConnect = Assert.Throws<NoConnectSensorException>(() => ThrowIfFailed((int)_error_km.KmErNoConnect));
            // The mapped exception carries the code as the string "10" and reports itself as a
            // communication error.
            Assert.Equal("10", noConnect.ErrorCode);
            Assert.True(noConnect.IsCommunicationError());
            var noCalibration = Assert.Throws<NoCalibrationDataSensorException>(() => ThrowIfFailed((int)_error_km.KmErNoCalibrationData));
            Assert.Equal("KM-ER.NoCalibrationSetting", noCalibration.MessageId.Value);

            // A code missing from the table falls back to the base sensor exception.
            var unknown = Assert.Throws<WelrevelSensorException>(() => ThrowIfFailed(999));
            Assert.Equal(typeof(WelrevelSensorException), unknown.GetType());
        }

        /// <summary>A command that sends a waiting time with one decimal and a reflectance with two.</summary>
        private class SendFixedPointCommand : SerialCommandBase
        {
            public readonly ResponseCommandParameter Response = new ResponseCommandParameter();
            /// <summary>
            /// The numbers passed to Create are the decimal places used when the value is sent.
            /// </summary>
            public readonly FixedPointNumberCommandParameter WaitingTime = FixedPointNumberCommandParameter.Create(1);
            public readonly FixedPointNumberCommandParameter Reflectance = FixedPointNumberCommandParameter.Create(2);

            public SendFixedPointCommand() : base("SFP")
            {
                // Send parameters follow the name in the order added, separated by commas.
                SendParams.Add(WaitingTime);
                SendParams.Add(Reflectance);
                RecvParams.Add(Response);
            }
        }

        [Fact]
        public void FixedPointParametersAreSentWithTheirDecimals()
        {
            var serial = new FakeSerial { Reply = "OK00\r\n" };
            var runner = new SerialCommandRunner(serial, 1000);
            // Culture is per thread, so it is saved here and restored in finally for later tests
            // on the same thread.
            var before = System.Threading.Thread.CurrentThread.CurrentCulture;
            try
            {
                // A comma-decimal culture must not change the packet.
                System.Threading.Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                var command = new SendFixedPointCommand();
                command.WaitingTime.Value = 12.5;
                // With two decimals 95.236 rounds to 95.24, and with one 12.5 stays 12.5, both
                // written with '.' under de-DE.
                command.Reflectance.Value = 95.236;
                runner.Execute(command);
                Assert.Equal("SFP,12.5,95.24\r\n", serial.Written);
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = before;
            }
        }

        [Fact]
        public void ChangedSettingOfALoadedCollectionIsSaved()
        {
            var path = Path.Combine(_dir, "InstrumentCommunicationSetting.json");
            new InstrumentCommunicationSettingCollection(new[] { new InstrumentCommunicationSetting { Id = 1, ComPortNumber = "COM3", RegistrationName = "Skin 1" } }, path).Save();

            var collection = InstrumentCommunicationSettingCollection.Load(path);
            // The setting is changed in place inside the loaded list; Save must write that
            // object's new value.
            collection.CommunicationSettingList.Single().RegistrationName = "Skin 2";
            collection.Save();

            Assert.Equal("Skin 2", collection.CommunicationSettingList.Single().RegistrationName);
            // The change is checked in memory and again after a fresh load from the file.
            Assert.Equal("Skin 2", InstrumentCommunicationSettingCollection.Load(path).CommunicationSettingList.Single().RegistrationName);
        }

        [Fact]
        public void ObservationAdaptorWithoutStatusUpdatesNoStatus()
        {
            // Connected with a null status object: refreshing the status after a finder switch
            // (the SDK call itself needs the instrument) has nothing to update and must not throw.
            var flags = System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance;
            // Single asserts the class has exactly one non-public instance constructor.
            var ctor = typeof(CmmisdkAdaptorObservation).GetConstructors(flags).Single();
            var adaptor = (CmmisdkAdaptorObservation)ctor.Invoke(new object[] { null, "COM3", 0, 1000.0 });
            // The test passes if no exception is thrown; any failure inside would surface as
            // TargetInvocationException.
            typeof(CmmisdkAdaptorObservation).GetMethod("UpdateSensorStatus", flags).Invoke(adaptor, null);
        }

        /// <summary>002's SDK wrapper with one instrument of the given model connected on COM3.</summary>
        private class ConnectedMISDK : Dradevio.ColorManagementMISDK
        {
            /// <summary>
            /// One instrument, number 1 on COM port 3, with the model name as a 32-byte array.
            /// </summary>
            public ConnectedMISDK(string model) => ConnectedInstrumentNumbers.Add(new ConnectedInstrumentNumbersElement
            {
                ComPort = 3,
                InstrumentNumber = 1,
                InstrumentInfo = new CMMISDK_InstrumentInfo { InstrumentName = ByteArrayFromString(model, 32) },
            });
        }

        [Fact]
        public void NumberedUserIlluminantsAreSentToTheCmM6()
        {
            // The stand-in SDK has no user-illuminant calls, so a call that goes to the instrument
            // ends as an SDK fault; only a refused model gets error 30 (cannot command).
            var illuminant = Enumerable.Repeat(100.0, 85).ToList();
            var m6 = new ConnectedMISDK("CM-M6");
            // The last argument, 3, matches the ComPort of the connected element.
            Assert.NotEqual(Dradevio.ErrorDefine.KmErCannotCommand, m6.SetUserIlluminant(2, illuminant, "U2", 3).errorCode);
            Assert.NotEqual(Dradevio.ErrorDefine.KmErCannotCommand, m6.GetUserIlluminant(2, illuminant, out _, 3).errorCode);
            // A CM-25d connected the same way is refused with KmErCannotCommand.
            Assert.Equal(Dradevio.ErrorDefine.KmErCannotCommand, new ConnectedMISDK("CM-25d").SetUserIlluminant(2, illuminant, "U2", 3).errorCode);
        }

        [Fact]
        public void EmptyStringFieldReadsAsAnEmptyTrimmedString()
        {
            var field = new VariableLengthStringCommandParameter(2);
            field.FromPacket(Encoding.ASCII.GetBytes("AB"), 0, 2);
            // An empty packet after "AB" must clear the earlier content, not leave it in the
            // field.
            field.FromPacket(new byte[0], 0, 0);
            Assert.Equal(string.Empty, field.AsTrimmedString(SensorStringCharSet.ASCII));
        }

        [Fact]
        public void TextValidatorChecksEveryCharacterOfTheText()
        {
            Assert.True(new SensorTextValidator().Validate("Skin 12"));
            // The default validator accepts an empty string.
            Assert.True(new SensorTextValidator().Validate(string.Empty));
            // The analyzers pass a class of usable characters, as the CM-700d does.
            Assert.True(new SensorTextValidator("[\u0009\u000A\u000D\u0020-\u007E]").Validate("Skin 12"));
            // U+00E9 lies outside 0x20 to 0x7E, so the whole text fails.
            Assert.False(new SensorTextValidator("[\u0020-\u007E]").Validate("Skin\u00E9"));
        }

        [Fact]
        public void DataNameLongerThanItsBufferIsCutOff()
        {
            var name = new CmmisdkDataBuilder().BuildDataNameArray(new string('A', 70));
            // The result decodes to exactly 64 letters, so the array holds the first 64 of the 70
            // characters and nothing more.
            Assert.Equal(new string('A', 64), Encoding.ASCII.GetString(name));
        }
    }
}
