/*
 * Drives the U variant of the CM-700d over a serial line: it opens a port, runs a fixed startup
 * sequence, reports what this variant can do, translates between measurement-area enums, and
 * corrects the area property on measured data. Connect and SearchDevice are the only ways to
 * create an instance, both opening the port at 9600 8N1. Connect then reads identification,
 * firmware, calibration and condition state into the instance before writing a condition back. The
 * area conversions treat USAV/Sav as the one special pair and cast every other value by its
 * number. ModifyMeasuredDataIfNeed compares data against the area held by the instance.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.DataBuilder;
    using DradeVio.Welrevel.Libs.Core.Property;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Sensor;
    using DradeVio.Welrevel.Libs.Sensor.Exceptions;
    using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
    using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

    public class CM700dUCore : AbstractCM700dSeries, ICM700dUCore
    {
        /// <summary>
        /// Holds only the SAV key, so indexing it with any other TPR_MeasCondAreaEnum value throws
        /// KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<TPR_MeasCondAreaEnum, CM700dMeasurementAreaEnum> _measCondAreaToMeasurementArea = new Dictionary<TPR_MeasCondAreaEnum, CM700dMeasurementAreaEnum>()
        {
            {TPR_MeasCondAreaEnum.SAV, CM700dMeasurementAreaEnum.USAV}
        };

        /// <summary>
        /// Private, so instances come only from Connect or SearchDevice, which supply an open
        /// serial runner.
        /// </summary>
        private CM700dUCore(SerialCommandRunner serialCommandRunner)
            : base(serialCommandRunner)
        {
        }

        /// <summary>
        /// Opens the port at 9600 baud, 8N1, no handshake, then runs the startup sequence. On a
        /// WelrevelSensorException the instance and port are disposed and the whole connect is tried
        /// once more with retryFlg false, so a second failure is rethrown to the caller.
        /// </summary>
        public static CM700dUCore Connect(string port, int receiveTimeoutMsec = 5000, bool retryFlg = true)
        {
            TheLogger.AnalyseDebug("");
            // A zero or negative receive timeout is rejected before any port is opened.
            WelrevelAssert.Assert(receiveTimeoutMsec > 0);
            CM700dUCore instance = null;
            Serial serial = null;
            try
            {
                serial = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One, Serial.Handshake.None, false);
                serial.Open();

                TheLogger.AnalyseDebug("");
                instance = new CM700dUCore(new SerialCommandRunner(serial, receiveTimeoutMsec));
                ((SensorStatus)instance.Status).CanCommunicate = true;
                // Identification runs first; the later steps read calibration and condition state
                // into this instance, and StatusUpdate follows the condition read.
                instance.GetSensorIdentification();
                instance.IsPassedFirmwareVersion();
                instance.GetUserCalibrationMode();
                instance.ReadMeasurementConditionFromSensor();
                instance.ReadPeriodicCalibrationInfo();
                instance.SetCalibrationDateTable();
                instance.StatusUpdate();
                instance.SetPropertyWhiteCalibrationPlateIdAndData();
                // The auto-average count read from the sensor is kept here because the next call
                // passes a literal 1 in the fourth position instead of AutoAverageTimes.
                instance.AutoAverageTimesForStore = instance.AutoAverageTimes;
                instance.SetMeasurementCondition(instance.MeasurementArea, instance.MeasurementMode, instance.WaitingTime, 1, instance.ManualAverageTimes);
                instance.GetAvailableIlluminantList();
                return instance;
            }
            catch (WelrevelSensorException)
            {
                // Failure can happen before construction, in which case instance is still null
                // when passed here.
                CallDispose(instance, serial);
                if (retryFlg)
                {
                    // The retry passes false, so at most two connect attempts are made in total.
                    return Connect(port, receiveTimeoutMsec, false);
                }
                throw;
            }
        }

        /// <summary>
        /// Probes a port for identification only and releases it again. Returns false with
        /// deviceInfo null on an IOException or a WelrevelSensorException.
        /// </summary>
        public static bool SearchDevice(string port, out ISensorInfo deviceInfo, int receiveTimeoutMsec = 5000)
        {
            CM700dUCore instance = null;
            Serial serial = null;
            try
            {
                serial = new Serial(port, 9600, Serial.Parity.None, 8, Serial.StopBits.One, Serial.Handshake.None, false);
                serial.Open();

                instance = new CM700dUCore(new SerialCommandRunner(serial, receiveTimeoutMsec));
                ((SensorStatus)instance.Status).CanCommunicate = true;
                instance.GetSensorIdentification();
                // Info is copied out before the instance and port are released.
                deviceInfo = instance.Info;
                instance.DiposeForCheckPort();
                serial.Dispose();
                serial.Close();
                return true;
            }
            catch (System.IO.IOException)
            {
                // As an out parameter, deviceInfo has to be assigned on this path before
                // returning.
                deviceInfo = null;
                return false;
            }
            catch (WelrevelSensorException)
            {
                instance.DiposeForCheckPort();
                serial.Dispose();
                serial.Close();
                deviceInfo = null;
                return false;
            }
        }

        /// <summary>
        /// These static lists describe the variant without a connection: two specular components,
        /// two opacity backings, and empty lists for UV, geometry and haze.
        /// </summary>
        public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
        {
            return new[]
            {
                SpecularComponent.SCI,
                SpecularComponent.SCE
            };
        }

        public static IEnumerable<UvCondition> GetAvailableUvConditions()
        {
            return Enumerable.Empty<UvCondition>();
        }

        public static IEnumerable<Geometry> GetAvailableGeometries()
        {
            return Enumerable.Empty<Geometry>();
        }

        public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
        {
            return new[]
            {
                OpacityBacking.BlackBack,
                OpacityBacking.WhiteBack
            };
        }

        public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
        {
            return Enumerable.Empty<HazeBacking>();
        }

        /// <summary>
        /// Reflectance is the only measured type this variant yields.
        /// </summary>
        protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
        {
            yield return MeasuredType.Reflectance;
        }

        protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
        {
            // USAV 24 mm is the only usable measurement area.
            yield return Libs.Core.Property.MeasurementArea.USAV_24mm;
        }

        /// <summary>
        /// Both geometries are yielded, in di:8 then de:8 order.
        /// </summary>
        protected override IEnumerable<Geometry> GetUsableGeometries()
        {
            yield return Geometry.Geo_di8;
            yield return Geometry.Geo_de8;
        }

        protected override IEnumerable<UvCondition> GetUsableUvConditions()
        {
            // Reuses the static list, so no UV condition is usable.
            return GetAvailableUvConditions();
        }

        protected override bool IsUsableGross()
        {
            // Gloss usability follows whatever HasGloss reports for the connected device.
            return HasGloss();
        }

        protected override bool UsableByFirmwareVersion(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            // Passes when the device version compares equal to or greater than the reference; an
            // exactly equal version gives CompareTo 0, which passes.
            return 0 <= deviceFirmwareVersion.CompareTo(new DeviceFirmwareVersion(1, 23, 5, "080000"));
        }

        internal override CM700dMeasurementAreaEnum GetMeasCondAreaToMeasurementArea(TPR_MeasCondAreaEnum measCondArea)
        {
            return _measCondAreaToMeasurementArea[measCondArea];
        }

        /// <summary>
        /// Only area and mode come from the argument; waiting time and both averaging counts are
        /// taken from the instance's current values.
        /// </summary>
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            var cm700dmc = measurementCondition as CM700dUMeasurementCondition;
            // The as-cast yields null for any other condition type, so such input fails this
            // assertion.
            WelrevelAssert.Assert(cm700dmc != null);
            SetMeasurementConditionMain(cm700dmc.MeasurementArea, cm700dmc.MeasurementMode, WaitingTime, AutoAverageTimes, ManualAverageTimes);
        }

        internal override DeviceModel GetSensorName(DeviceVariation variation)
        {
            // A variation that is not the U model stops the connection with a localized
            // ConnectFailedSensorException.
            if (!CM700dDeviceVariationUtils.IsCM700dU(variation))
            {
                throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)"InvalidSensorDetected"));
            }

            return new DeviceModel("CM-700d");
        }

        internal override CM700dMeasurementAreaEnum ConvertToCM700dMeasurementArea(CPR_MeasCondAreaEnum measCondArea)
        {
            // Sav is the one value renamed; every other area is cast by its number, so the two
            // enums must share underlying values.
            if (measCondArea == CPR_MeasCondAreaEnum.Sav)
            {
                return CM700dMeasurementAreaEnum.USAV;
            }
            else
            {
                // A value with no matching member still casts without error and simply carries the
                // raw number.
                return (CM700dMeasurementAreaEnum)measCondArea;
            }
        }

        /// <summary>
        /// Inverse of the conversion above: USAV becomes Sav and other areas are cast by number.
        /// </summary>
        internal override CPS_MeasCondAreaEnum ConvertToCPS_MeasCondAreaEnum(CM700dMeasurementAreaEnum measurementArea)
        {
            if (measurementArea == CM700dMeasurementAreaEnum.USAV)
            {
                return CPS_MeasCondAreaEnum.Sav;
            }
            else
            {
                return (CPS_MeasCondAreaEnum)measurementArea;
            }
        }

        protected override SensorCapability DecideCapability()
        {
            // Every flag is fixed true except UserCalibration, which depends on HasUserCalibration
            // at the time this runs.
            return new SensorCapability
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

        protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            return CM700dUSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
        }

        protected override CM700dMeasurementModeEnum GetMeasurementMode(IMeasurementCondition measurementCondition)
        {
            // Null or a condition of another type yields NONE rather than throwing.
            if (measurementCondition == null || !(measurementCondition is CM700dUMeasurementCondition))
                return CM700dMeasurementModeEnum.NONE;
            return ((CM700dUMeasurementCondition)measurementCondition).MeasurementMode;
        }

        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // The read and status update come first so the returned condition is built from
            // freshly read MeasurementArea, MeasurementMode and MeasCondMode.
            this.ReadMeasurementConditionFromSensor();
            this.StatusUpdate();
            return new CM700dUMeasurementCondition(MeasurementArea, MeasurementMode, MeasCondMode);
        }

        /// <summary>
        /// These explicit ISensor members forward to the class's own methods of the same name,
        /// passing the in arguments on unchanged.
        /// </summary>
        void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
        {
            this.SetWhiteCalibrationData(condition, whiteCalId, data);
        }

        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            this.SetUserCalibrationData(condition, userCalId, data);
        }

        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            this.ReadJobInfo(jobNum, out jobInfo);
        }

        void ISensor.ClearJobInfo(in int jobNum)
        {
            this.ClearJobInfo(jobNum);
        }

        void ISensor.WriteJobHeader(in JobInfo jobInfo)
        {
            this.WriteJobHeader(jobInfo);
        }

        void ISensor.WriteJobStep(int jobNum, in IJobStep step)
        {
            this.WriteJobStep(jobNum, step);
        }

        void ISensor.WriteJobImage(int jobNum, in JobImage image)
        {
            this.WriteJobImage(jobNum, image);
        }

        /// <summary>
        /// Demo mode is reported as available unconditionally.
        /// </summary>
        public static bool CanUseDemoMode()
        {
            return true;
        }

        public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // Data without spectra is returned unchanged.
            if (data.HasSpectrumData())
            {
                // Only the first spectrum's MeasurementArea property is checked; a spectrum
                // lacking that property leaves the data as it is.
                if (data.Spectrums.First().Properties.TryGetValue(PropertyCode.MeasurementArea, out IProperty property))
                {
                    // If the stored area differs from the one built from this sensor's current
                    // MeasurementArea, the data is rebuilt; if they match, the same object is
                    // returned.
                    if (property is MeasurementArea measurementArea && measurementArea.Value != CM700dDataPropertyCreator.GetMeasurementArea(this.MeasurementArea).Value)
                    {
                        var modifier = new PropertyModifyMeasuredDataRebuilder(data, DataAttribute.Measured);
                        // The replacement area is applied to both spectrum and color data, so the
                        // rebuilt result carries the current area throughout.
                        modifier.SetModifyPropertyForSpectrumAndColorData(property, CM700dDataPropertyCreator.GetMeasurementArea(this.MeasurementArea));
                        return modifier.Build();
                    }
                }
            }

            return data;
        }
    }
}
