using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using static DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// The CM700d sensor core class.
    /// </summary>
    public class CM700dCore : AbstractCM700dSeries, ICM700dCore
    {
        private static readonly Dictionary<TPR_MeasCondAreaEnum, CM700dMeasurementAreaEnum> _measCondAreaToMeasurementArea =
            new Dictionary<TPR_MeasCondAreaEnum, CM700dMeasurementAreaEnum>
            {
                { TPR_MeasCondAreaEnum.MAV, CM700dMeasurementAreaEnum.MAV },
                { TPR_MeasCondAreaEnum.SAV, CM700dMeasurementAreaEnum.SAV }
            };


        /// <summary>
        /// The constructor
        /// </summary>
        /// <param name="serialCommandRunner">The serial command runner.</param>
        private CM700dCore(SerialCommandRunner serialCommandRunner)
            : base(serialCommandRunner)
        {
        }

        /// <summary>
        /// Connects the specified port.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <param name="baudrate">The baudrate.</param>
        /// <param name="parity">The parity.</param>
        /// <param name="dataBits">The data bits.</param>
        /// <param name="stopBits">The stop bits.</param>
        /// <param name="handshake">The handshake.</param>
        /// <param name="receiveTimeoutMsec">The receive timeout msec.</param>
        /// <param name="retryFlg">if set to <c>true</c> [retry flag].</param>
        /// <returns>The CM700dCore.</returns>
        /// <exception cref="WelrevelSensorException">通信を確立できませんでした。</exception>
        public static CM700dCore Connect(string port, int baudrate, Parity parity, int dataBits,
            StopBits stopBits, Handshake handshake, int receiveTimeoutMsec = 5000, bool retryFlg = true)
        {
            TheLogger.AnalyseDebug("");
            WelrevelAssert.Assert(0 < receiveTimeoutMsec);

            CM700dCore core = null;
            Serial serial = null;
            try
            {
                // The serial line is always opened at 9600 baud, no parity, 8 data bits, one stop
                // bit and no handshake; the baudrate, parity, dataBits, stopBits and handshake
                // arguments are only passed on to the retry call.
                serial = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One,
                    Serial.Handshake.None, false);
                serial.Open();
                TheLogger.AnalyseDebug("");
                // The runner uses DEFAULT_RECEIVE_TIMEOUT_MSEC, not receiveTimeoutMsec; that
                // argument is only checked to be positive and passed on to the retry.
                core = new CM700dCore(new SerialCommandRunner(serial, DEFAULT_RECEIVE_TIMEOUT_MSEC));

                ((SensorStatus)core.Status).CanCommunicate = true;
                // Identification comes first because the firmware check and the capability
                // decisions depend on the reported device model and variation.
                core.GetSensorIdentification();
                // A firmware version below the minimum makes the connection fail here, before any
                // settings are read.
                core.IsPassedFirmwareVersion();

                core.GetUserCalibrationMode();
                core.ReadMeasurementConditionFromSensor();
                core.ReadPeriodicCalibrationInfo();
                // The calibration date table is built after the periodic calibration info has been
                // read, which it depends on.
                core.SetCalibrationDateTable();

                // Status is refreshed only after identity, calibration and conditions are all
                // known, so it reflects the full device state.
                core.StatusUpdate();
                core.SetPropertyWhiteCalibrationPlateIdAndData();

                // The auto average count read from the device is kept in AutoAverageTimesForStore
                // before the next call writes 1 as the auto average count, so the stored value is
                // not lost.
                core.AutoAverageTimesForStore = core.AutoAverageTimes;
                // The conditions just read are written back with the auto average count forced to
                // 1 and the other values unchanged.
                core.SetMeasurementCondition(core.MeasurementArea, core.MeasurementMode, core.WaitingTime, 1,
                    core.ManualAverageTimes);

                core.GetAvailableIlluminantList();

                TheLogger.AnalyseDebug("");

                return core;
            }
            catch (WelrevelSensorException)
            {
                // The half-built core and the serial port are released before a retry, so the
                // second attempt can open the same port again.
                CallDispose(core, serial);
                if (retryFlg)
                {
                    // Only one retry is made: the recursive call passes retryFlg false, so a
                    // second WelrevelSensorException is rethrown. Exceptions of other types are not
                    // caught here and get neither cleanup nor retry.
                    return Connect(port, baudrate, parity, dataBits, stopBits, handshake, receiveTimeoutMsec, false);
                }
                else
                {
                    throw;
                }
            }
        }

        /// <summary>
        /// Searches the device.
        /// </summary>
        /// <param name="port">The port.</param>
        /// <param name="deviceInfo">The device information.</param>
        /// <param name="receiveTimeoutMsec">The receive timeout msec.</param>
        /// <returns>Return true is device is found. Other return false.</returns>
        public static bool SearchDevice(string port, out ISensorInfo deviceInfo, int receiveTimeoutMsec = 5000)
        {
            CM700dCore core = null;
            Serial serial = null;
            try
            {
                serial = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One,
                    Serial.Handshake.None, false);
                serial.Open();
                // Unlike Connect, a search uses the caller's receive timeout for each reply.
                core = new CM700dCore(new SerialCommandRunner(serial, receiveTimeoutMsec));

                ((SensorStatus)core.Status).CanCommunicate = true;
                // Only the identification is read; no firmware check or settings read is done
                // while probing a port.
                core.GetSensorIdentification();

                deviceInfo = core.Info;

                // The core and the port are released on success as well, so the port stays free
                // for a later Connect.
                core.DiposeForCheckPort();
                serial.Dispose();
                serial.Close();

                return true;
            }
            catch (IOException)
            {
                // An IOException, for example from a port that cannot be opened, means no device
                // on this port, and false is returned.
                deviceInfo = null;
                return false;
            }
            catch (WelrevelSensorException)
            {
                // WelrevelSensorException can only come after the port opened and the core was
                // created, so both can be released here.
                core.DiposeForCheckPort();
                serial.Dispose();
                serial.Close();
                deviceInfo = null;
                return false;
            }
        }

        /// <summary>
        /// Gets the available specular components.
        /// </summary>
        /// <returns>The available specular components</returns>
        public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
        {
            return new[] { SpecularComponent.SCI, SpecularComponent.SCE };
        }

        /// <summary>
        /// Gets the available uv conditions.
        /// </summary>
        /// <returns>The available uv conditions</returns>
        public static IEnumerable<UvCondition> GetAvailableUvConditions()
        {
            // This model offers no UV condition, geometry or haze backing choices, so these lists
            // are empty.
            return Enumerable.Empty<UvCondition>();
        }

        /// <summary>
        /// Gets the available geometries.
        /// </summary>
        /// <returns>The available geometries</returns>
        public static IEnumerable<Geometry> GetAvailableGeometries()
        {
            return Enumerable.Empty<Geometry>();
        }

        /// <summary>
        /// Gets the available opacity backings.
        /// </summary>
        /// <returns>The available opacity backings</returns>
        public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
        {
            return new[] { OpacityBacking.BlackBack, OpacityBacking.WhiteBack };
        }

        /// <summary>
        /// Gets the available haze backings.
        /// </summary>
        /// <returns>The available haze background</returns>
        public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
        {
            return Enumerable.Empty<HazeBacking>();
        }

        /// <summary>
        /// Gets the usable measured types.
        /// </summary>
        /// <returns>
        /// The usable measured types
        /// </returns>
        protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
        {
            yield return MeasuredType.Reflectance;
        }

        /// <summary>
        /// Gets the usable measurement areas.
        /// </summary>
        /// <returns>
        /// The usable measurement areas.
        /// </returns>
        protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
        {
            // The usable areas match the two entries of the measurement area map: MAV and SAV.
            yield return DradeVio.Welrevel.Libs.Core.Property.MeasurementArea.MAV_8mm;
            yield return DradeVio.Welrevel.Libs.Core.Property.MeasurementArea.SAV_3mm;
        }

        /// <summary>
        /// Gets the usable geometries.
        /// </summary>
        /// <returns>
        /// The usable geometries.
        /// </returns>
        protected override IEnumerable<Geometry> GetUsableGeometries()
        {
            yield return Geometry.Geo_di8;
            yield return Geometry.Geo_de8;
        }

        /// <summary>
        /// Gets the usable uv conditions.
        /// </summary>
        /// <returns>
        /// The usable uv conditions.
        /// </returns>
        protected override IEnumerable<UvCondition> GetUsableUvConditions()
        {
            return GetAvailableUvConditions();
        }

        /// <summary>
        /// Determines whether this instance is usable gloss.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance is usable gloss; otherwise, <c>false</c>.
        /// </returns>
        protected override bool IsUsableGross()
        {
            // Gloss is usable exactly when the connected device reports that it has gloss.
            return HasGloss();
        }

        /// <summary>
        /// Determine whether this Machine model is usable by the specified firmware version.
        /// </summary>
        /// <param name="deviceFirmwareVersion">The device firmware version.</param>
        /// <returns>
        /// True if usable. False if unusable.
        /// </returns>
        protected override bool UsableByFirmwareVersion(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            // Any firmware earlier than version 1.23.5 with suffix "5" is rejected; equal or later
            // versions pass.
            if (deviceFirmwareVersion.CompareTo(new DeviceFirmwareVersion(1, 23, 5, "5")) < 0)
            {
                return false;
            }

            return true;
        }

        internal override CM700dMeasurementAreaEnum GetMeasCondAreaToMeasurementArea(TPR_MeasCondAreaEnum measCondArea)
        {
            // Only MAV and SAV have entries, so any other value throws KeyNotFoundException.
            return _measCondAreaToMeasurementArea[measCondArea];
        }

        /// <summary>
        /// Sets the measurement condition.
        /// </summary>
        /// <param name="measurementCondition">The measurement condition.</param>
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // A condition of any other type becomes null here and fails the assertion below.
            var cm700dMeasurementCondition = measurementCondition as CM700dMeasurementCondition;
            WelrevelAssert.Assert(!(cm700dMeasurementCondition is null));
            // Only the area and mode come from the given condition; waiting time and both average
            // counts keep their current values.
            SetMeasurementConditionMain(cm700dMeasurementCondition.MeasurementArea, cm700dMeasurementCondition.MeasurementMode, WaitingTime, AutoAverageTimes, ManualAverageTimes);
        }

        internal override DeviceModel GetSensorName(DeviceVariation variation)
        {
            // A different model from the same device series is refused during identification,
            // which stops Connect.
            if (!CM700dDeviceVariationUtils.IsCM700d(variation))
            {
                throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)"<sensor-mismatch-message-id>"));
            }

            return new DeviceModel("<device-model-name>");
        }

        internal override CM700dMeasurementAreaEnum ConvertToCM700dMeasurementArea(CPR_MeasCondAreaEnum measCondArea)
        {
            // Area values are converted with direct casts, so the numbering of the two enums must
            // stay aligned.
            return (CM700dMeasurementAreaEnum)measCondArea;
        }

        internal override CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(CM700dMeasurementAreaEnum measurementArea)
        {
            return (CPS_MeasCondAreaEnum)measurementArea;
        }

        /// <summary>
        /// Decides the capability.
        /// </summary>
        protected override SensorCapability DecideCapability()
        {
            // User calibration is the only capability that depends on the connected device; all
            // others are fixed for this model.
            return new SensorCapability()
            {
                DarkCalibration = true,
                WhiteCalibration = true,
                UserCalibration = HasUserCalibration(),
                MeasureReflectance = true,
                RemoteMeasurement = true,
                MeasurementCondition = true,
                ReadTarget = true,
                WriteTarget = true,
                ReadSample = true,
                DeleteSample = true,
                PeriodicalCalibrationSetting = true,
                TriggerModeOption = true,
                CanOperateInTriggerMode = true,
            };
        }

        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            return new SensorCapabilityOnDeviceCondition();
        }

        /// <summary>
        /// Gets the measurement condition.
        /// </summary>
        /// <param name="measuredData">The measured data.</param>
        /// <returns>The measurement condition.</returns>
        protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            return CM700dSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
        }

        /// <summary>
        /// Gets the measurement mode.
        /// </summary>
        /// <param name="measurementCondition">The measurement condition.</param>
        /// <returns>The measurement mode.</returns>
        protected override CM700dMeasurementModeEnum GetMeasurementMode(IMeasurementCondition measurementCondition)
        {
            // A null condition, or one of another sensor type, yields NONE and no exception.
            if (measurementCondition is null || !(measurementCondition is CM700dMeasurementCondition))
            {
                return CM700dMeasurementModeEnum.NONE;
            }

            return (measurementCondition as CM700dMeasurementCondition).MeasurementMode;
        }

        /// <summary>
        /// Reads the and get measurement condition.
        /// </summary>
        /// <returns>The measurement condition.</returns>
        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // The condition is read from the device each time, so it reflects changes made on the
            // device itself, and status is updated before the current properties are used.
            ReadMeasurementConditionFromSensor();
            StatusUpdate();
            return new CM700dMeasurementCondition(MeasurementArea, MeasurementMode, MeasCondMode);
        }

        /// <summary>
        /// Determines whether this instance can use demo mode.
        /// </summary>
        /// <returns>
        ///   <c>true</c> if this instance can use demo mode; otherwise, <c>false</c>.
        /// </returns>
        public static bool CanUseDemoMode() => true;

        /// <summary>
        /// Data whose spectrum states a different area from the current setting is rebuilt to carry
        /// the current area; otherwise the same instance is returned.
        /// </summary>
        public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // Only the first spectrum's area is checked, and data without spectrum or without an
            // area property is returned unchanged.
            if (data.HasSpectrumData()
                && data.Spectrums.First().Properties.TryGetValue(PropertyCode.MeasurementArea,
                    out var measurementAreaProp))
            {
                if (measurementAreaProp is MeasurementArea measurementArea &&
                    measurementArea.Value != CM700dDataPropertyCreator.GetMeasurementArea(MeasurementArea).Value)
                {
                    // The rebuilder replaces the area property in both spectrum and colour data,
                    // so the two stay consistent.
                    var rebuilder = new PropertyModifyMeasuredDataRebuilder(data, DataAttribute.Measured);
                    rebuilder.SetModifyPropertyForSpectrumAndColorData(measurementAreaProp,
                        CM700dDataPropertyCreator.GetMeasurementArea(MeasurementArea));
                    return rebuilder.Build();
                }
            }

            return data;
        }
    
        /// <summary>
        /// The explicit interface members only forward to the base class members of the same name,
        /// passing in parameters on unchanged.
        /// </summary>
        void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data) => SetWhiteCalibrationData(condition, whiteCalId, in data);
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data) => SetUserCalibrationData(condition, userCalId, in data);

        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo) => ReadJobInfo(in jobNum, out jobInfo);
        void ISensor.ClearJobInfo(in int jobNum) => ClearJobInfo(in jobNum);
        void ISensor.WriteJobHeader(in JobInfo jobInfo) => WriteJobHeader(in jobInfo);
        void ISensor.WriteJobStep(int jobNum, in IJobStep step) => WriteJobStep(jobNum, in step);
        void ISensor.WriteJobImage(int jobNum, in JobImage image) => WriteJobImage(jobNum, in image);
    }
}
