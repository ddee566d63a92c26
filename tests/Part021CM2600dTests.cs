/*
 * Tests for the CM-2600d driver, run through a scripted serial device. Its Write records each
 * command and, when a reply is set for the first three characters, passes that reply back at once
 * to the handler the SerialCommandRunner registered. The Core helper builds the core on that
 * runner by reflection. Identify and other private steps are also reached by reflection, so their
 * exceptions arrive wrapped in TargetInvocationException. The tests check the exact commands
 * written, the replies parsed into data or status, error replies mapped to exceptions, and
 * retries. Separate tests cover condition comparison in the editors and measuring with the demo
 * core, with an empty calibration history attached before any measurement.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel;
using Xunit;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace CMSA.Tests
{
    public class Part021CM2600dTests
    {
        /// <summary>A CM-2600d at the serial seam: each command gets the reply set for its name.</summary>
        private class FakeCM2600d : ISerial
        {
            /// <summary>
            /// Holds the handler the command runner adds. Write invokes it synchronously, so each
            /// reply is delivered before Write returns.
            /// </summary>
            private DataReceivedNormalHandler _received;
            /// <summary>
            /// Keyed by the three-letter command name. A command with no entry gets no reply at
            /// all, which lets the tests exercise time-outs.
            /// </summary>
            public readonly Dictionary<string, string> Replies = new Dictionary<string, string>();
            /// <summary>
            /// Each command is stored without its trailing CR/LF and with any parameters kept, for
            /// example "UCR,1,1".
            /// </summary>
            public readonly List<string> Written = new List<string>();
            public string NewLine { get; set; }
            public byte[] DelimiterByte { get; set; }
            public int ReceiveTimeOut { get; set; }
            public void Open() { }
            public void Close() { }
            public bool IsOpen() => true;
            public void Write(byte[] writedata, int offset, int count)
            {
                // The command name is taken as the first three characters of the trimmed text, so
                // "TAD,5" looks up the "TAD" reply.
                var text = Encoding.ASCII.GetString(writedata, offset, count).TrimEnd('\r', '\n');
                Written.Add(text);
                if (Replies.TryGetValue(text.Substring(0, 3), out var reply))
                {
                    // The reply is sent back terminated by CR LF, the same terminator stripped
                    // from commands above.
                    _received?.Invoke(Encoding.ASCII.GetBytes(reply + "\r\n"));
                }
            }
            /// <summary>
            /// Replies reach the runner only through the normal received handler, so the direct
            /// read methods return nothing.
            /// </summary>
            public int Read(byte[] readdata, int offset, int count) => 0;
            public string ReadLine() => "";
            public void AddDataReceivedNormalHandler(DataReceivedNormalHandler handler) => _received += handler;
            public void RemoveDataReceivedNormalHandler(DataReceivedNormalHandler handler) => _received -= handler;
            /// <summary>
            /// The remaining members do nothing, since the tests rely only on Write and the normal
            /// handler.
            /// </summary>
            public void AddDataReceivedOnlyHandler(DataReceivedOnlyHandler handler) { }
            public void RemoveDataReceivedOnlyHandler(DataReceivedOnlyHandler handler) { }
            public void SwitchDataReceivedEvent(bool isReadOnly) { }
            public void AddSerialExceptionCallback(SerialExceptionCallback callback) { }
            public void RemoveSerialExceptionCallback(SerialExceptionCallback callback) { }
            public void RequestToSend(bool sendOk) { }
            public void SetReceiveHandleringCount(int responseCount) { }
            public void Dispose() { }
        }

        /// <summary>The program's calibration history store, empty: no calibration was recorded.</summary>
        internal class NoCalibrationHistory : ICalibrationHistoryRepository
        {
            /// <summary>
            /// Reports no calibration history for any device. Every other member throws
            /// NotSupportedException, so a test path that tried to store or edit history would
            /// fail.
            /// </summary>
            public IEnumerable<CalibrationHistory> GetCalibrationHistoryList(string serial, string deviceModel, int recentNumber = 0, int skipNumber = 0) => new CalibrationHistory[0];
            public void AddCalibrationHistory(CalibrationHistory calibrationHistory) => throw new NotSupportedException();
            public CalibrationHistory GetById(string id) => throw new NotSupportedException();
            public IEnumerable<CalibrationHistory> GetAll() => throw new NotSupportedException();
            public void Update(CalibrationHistory history) => throw new NotSupportedException();
            public void Delete(CalibrationHistory history) => throw new NotSupportedException();
            public void AddWAAHistory(WAAHistory history) => throw new NotSupportedException();
            public void DeleteWAAHistory(WAAHistory history) => throw new NotSupportedException();
            public WAAHistory GetWAAHistoryById(string id) => throw new NotSupportedException();
        }

        /// <summary>Status reply: light can be emitted, voltage normal, own white calibration valid.</summary>
        private const string StatusOk = "OK00,0,0,222222222222,40,0,0";

        /// <summary>The core the way Connect builds it, over the fake instead of a COM port.</summary>
        private static CM2600dCore Core(FakeCM2600d device, int receiveTimeoutMsec = 1000)
        {
            // Looks up the non-public constructor that takes a SerialCommandRunner. The runner is
            // built over the scripted device with the given receive time-out in milliseconds.
            var ctor = typeof(CM2600dCore).GetConstructor(BindingFlags.NonPublic | BindingFlags.Instance, null, new[] { typeof(SerialCommandRunner) }, null);
            return (CM2600dCore)ctor.Invoke(new object[] { new SerialCommandRunner(device, receiveTimeoutMsec) });
        }

        /// <summary>The identification step of Connect: IDR read into the sensor info.</summary>
        private static void Identify(CM2600dCore core)
            => typeof(AbstractCM2600dSeries).GetMethod("GetSensorIdentification", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(core, null);

        /// <summary>
        /// DarkCalibration must send UZC and then read the status with STR, in that order and
        /// nothing else. Afterwards it records a dark-calibration time and, given the status reply,
        /// reports that calibration ran and that measuring is possible.
        /// </summary>
        [Fact]
        public void DarkCalibrationRunsAndTheStatusIsReadBack()
        {
            var device = new FakeCM2600d();
            device.Replies["UZC"] = "OK00";
            device.Replies["STR"] = StatusOk;
            var core = Core(device);

            core.DarkCalibration();

            Assert.Equal(new[] { "UZC", "STR" }, device.Written);
            Assert.NotNull(core.Status.LastDarkCalibration);
            Assert.Equal(SensorCalibrationStatus.CalibrationExecuted, core.Status.CalibrationStatus);
            Assert.True(core.Status.CanMeasure);
        }

        [Fact]
        public void UserCalibrationDataIsReadForTheAreaAndComponent()
        {
            var device = new FakeCM2600d();
            // The reply carries 39 values formatted with the invariant culture: 0.01, 0.02, …,
            // 0.39.
            device.Replies["UCR"] = "OK00," + string.Join(",", Enumerable.Range(1, 39).Select(i => (i / 100.0).ToString("0.00", System.Globalization.CultureInfo.InvariantCulture)));
            var core = Core(device);

            var data = core.ReadUserCalibrationData(CM2600dMeasurementAreaEnum.SAV, CM2600dSpecularComponentEnum.SCE);

            // For SAV with SCE the driver sends exactly "UCR,1,1". It parses all 39 values, so the
            // first is 0.01 and the last is 0.39.
            Assert.Equal("UCR,1,1", device.Written.Single());
            Assert.Equal(39, data.Data.Length);
            Assert.Equal(0.01, data.Data[0], 6);
            Assert.Equal(0.39, data.Data[38], 6);
        }

        /// <summary>
        /// With "Er02" the driver throws BatteryVolLowSensorException, and the dark-calibration
        /// time stays unset.
        /// </summary>
        [Fact]
        public void AnErrorReplyBecomesItsSensorExceptionAndLeavesNoCalibrationDate()
        {
            var device = new FakeCM2600d();
            device.Replies["UZC"] = "Er02";
            device.Replies["STR"] = StatusOk;
            var core = Core(device);

            Assert.Throws<BatteryVolLowSensorException>(() => core.DarkCalibration());
            Assert.Null(core.Status.LastDarkCalibration);
        }

        [Fact]
        public void ACommandLeftUnansweredIsSentFiveTimesThenFails()
        {
            // No replies are set, and the 50 ms time-out keeps the retries short. The runner sends
            // the same command five times and then throws RetryFailureSensorException.
            var device = new FakeCM2600d();
            var core = Core(device, 50);

            Assert.Throws<RetryFailureSensorException>(() => core.ReadUserCalibrationData(CM2600dMeasurementAreaEnum.MAV, CM2600dSpecularComponentEnum.SCI));
            Assert.Equal(5, device.Written.Count);
        }

        [Fact]
        public void ATargetIsDeletedByItsNumberAndAFailedDeleteIsReported()
        {
            var device = new FakeCM2600d();
            device.Replies["TAD"] = "OK00";
            var core = Core(device);

            // The target number is sent as the command parameter, "TAD,5". When the reply changes
            // to "Er02", the next delete throws instead of returning.
            core.DeleteTarget(5);

            Assert.Equal("TAD,5", device.Written.Single());
            device.Replies["TAD"] = "Er02";
            Assert.Throws<BatteryVolLowSensorException>(() => core.DeleteTarget(6));
        }

        [Fact]
        public void AMeasurementBecomesMeasuredDataWithTheSpectrum()
        {
            // 39 values from 0.1000 upward in steps of 0.01. The last one, for i = 38, is 0.48.
            // The IDR reply below gives a 360–740 nm range at 10 nm, which is also 39 points.
            var values = Enumerable.Range(0, 39).Select(i => (0.1 + i / 100.0).ToString("0.0000", System.Globalization.CultureInfo.InvariantCulture));
            var device = new FakeCM2600d();
            device.Replies["IDR"] = "OK00,3,140,0012345678,0,360,740,10";
            device.Replies["CDR"] = "OK00,1234567," + string.Join(",", values);
            device.Replies["MES"] = "OK00," + string.Join(",", values);
            var core = Core(device);
            // Reads IDR into the sensor info, then runs the private white-plate step. The CDR
            // reply gives that step one leading field followed by the 39 values.
            Identify(core);
            typeof(AbstractCM2600dSeries).GetMethod("SetPropertyWhiteCalibrationPlateIdAndData", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(core, null);

            ((CalibrationHistories)core.Status.CalibrationHistories).SetRepository(new NoCalibrationHistory());

            // MES must be the last command written. The single spectrum keeps the values 0.10 to
            // 0.48, and its specular component property is SCI.
            var data = core.MeasureOneTime();

            Assert.Equal("MES", device.Written.Last());
            var spectrum = data.Spectrums.Single();
            Assert.Equal(0.10, spectrum[0], 6);
            Assert.Equal(0.48, spectrum[38], 6);
            Assert.Equal(SpecularComponent.SCI, spectrum.Property(PropertyCode.SpecularComponent));
        }

        [Fact]
        public void AnInstrumentOfAnotherProductIsRefusedOnIdentification()
        {
            var device = new FakeCM2600d();
            // This reply differs from the one accepted in the measuring test only in its second
            // field, 2 instead of 3. Identification must then fail with
            // ConnectFailedSensorException.
            device.Replies["IDR"] = "OK00,2,140,0012345678,0,360,740,10";
            var core = Core(device);

            // The exception comes from a method invoked by reflection, so it arrives as the inner
            // exception of TargetInvocationException.
            var e = Assert.Throws<TargetInvocationException>(() => Identify(core));
            Assert.IsType<ConnectFailedSensorException>(e.InnerException);
        }

        [Fact]
        public void CmcWeightsFollowTheColorSpaceAndDeltaE00TakesTheInstrumentsCie00Coefficients()
        {
            var device = new FakeCM2600d();
            device.Replies["IPR"] = "OK00,000100,000100,000100";
            var core = Core(device);
            var create = typeof(AbstractCM2600dSeries).GetMethod("CreateCalcColorParameters", BindingFlags.NonPublic | BindingFlags.Instance);

            // CMC 2:1 weighs lightness 2 and chroma 1; the instrument keeps no CMC coefficients to read.
            var cmc = (CalcColorParameterCollection)create.Invoke(core, new object[] { DradeVio.Welrevel.Libs.Core.QC.ListItemCode.CMC_lc, EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1, GroupTrait.Sci, null });
            Assert.True(cmc.TryGetValue(CalcColorParameterEnum.L, out double l));
            Assert.True(cmc.TryGetValue(CalcColorParameterEnum.C, out double c));
            // The CMC 2:1 weights are lightness 2.0 and chroma 1.0, and building them writes no
            // command at all.
            Assert.Equal((2.0, 1.0), (l, c));
            Assert.Empty(device.Written);

            // The coefficients come as hundredths: 000100 is 1.00.
            var e00 = (CalcColorParameterCollection)create.Invoke(core, new object[] { DradeVio.Welrevel.Libs.Core.QC.ListItemCode.Delta_E00, EnvironmentCondition_ColorSpaceEnum.Lab_CIE00, GroupTrait.Sci, null });
            // Delta E00 asks the instrument for its coefficients with exactly "IPR,1,0,1". The H
            // coefficient read from 000100 is 1.0.
            Assert.Equal("IPR,1,0,1", device.Written.Single());
            Assert.True(e00.TryGetValue(CalcColorParameterEnum.H, out double h));
            Assert.Equal(1.0, h);
        }

        [Fact]
        public void TheCM2500cConditionComparesAsSpecularIncluded()
        {
            // The CM-2500c condition takes no specular component. Comparing it in both directions
            // with an SCI condition of the same area and mode must report no specular discord.
            var included = new CM2600dMeasurementConditionViewModel(new CM2600dMeasurementCondition(CM2600dMeasurementAreaEnum.MAV, CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full, CM2600dUvCutEnum.Zero_Copy, CM2600dMeasCondModeEnum.Reflectance), false, null);
            var cm2500c = new CM2500cMeasurementConditionViewModel(new CM2500cMeasurementCondition(CM2600dMeasurementAreaEnum.MAV, CM2600dMeasCondModeEnum.Reflectance));

            cm2500c.CompareMeasurementConditionItem(included.GetCompareItemList());
            included.CompareMeasurementConditionItem(cm2500c.GetCompareItemList());

            Assert.False(cm2500c.IsDiscordSpecularComponent);
            Assert.False(included.IsDiscordSpecularComponent);
        }

        [Fact]
        public void TheDemoMeasuresTheSpecularComponentChosen()
        {
            // The demo core is calibrated dark then white and given the empty history before
            // measuring. The condition is then set to SCI with full UV, keeping the current area.
            var sensor = DemoCM2600dCore.Connect(SensorMode.Sensor());
            sensor.DarkCalibration();
            sensor.WhiteCalibration();
            sensor.Status.CalibrationHistories.SetRepository(new NoCalibrationHistory());
            sensor.SetMeasurementCondition(sensor.MeasurementArea, CM2600dSpecularComponentEnum.SCI, CM2600dUvConditionEnum.Full);

            // The demo reading has exactly one spectrum, and its specular component property
            // matches the SCI just chosen.
            var spectrum = sensor.MeasureByCurrentMeasurementCondition().Spectrums.Single();

            Assert.Equal(SpecularComponent.SCI, spectrum.Property(PropertyCode.SpecularComponent));
        }

        [Fact]
        public void AConditionOpenedForEditingIsComparedAndDescribed()
        {
            var sensor = DemoCM2600dCore.Connect(SensorMode.Sensor());
            sensor.DarkCalibration();
            sensor.WhiteCalibration();
            sensor.Status.CalibrationHistories.SetRepository(new NoCalibrationHistory());
            // Measures with the demo core and reopens the resulting condition for editing. The
            // saved item list is built from a deep clone, so it cannot change along with the
            // condition being edited.
            var analyzer = new MeasuredDataAnalyzer(CM2600dSensorAnalyzer.Instance).SetMeasuredData(sensor.MeasureByCurrentMeasurementCondition());
            var condition = (CM2600dMeasurementCondition)analyzer.GetMeasurementConditionForEdit();
            var saved = new CM2600dMeasurementConditionViewModel(condition.DeepClone(), false, null).GetCompareItemList();

            // The edit constructor gets the analyzer and three flags. Compared with the clone's
            // items, area and UV cut must match, and the tooltip describing the condition must not
            // be empty.
            var edit = new CM2600dMeasurementConditionViewModel(condition, analyzer, new[] { true, true, true }, false, null);
            edit.CompareMeasurementConditionItem(saved);

            Assert.False(edit.IsDiscordMeasurementArea);
            Assert.False(edit.IsDiscordUvCut);
            Assert.NotEmpty(edit.GetSaveMeasurementConditionToolTipString());
        }
    }
}
