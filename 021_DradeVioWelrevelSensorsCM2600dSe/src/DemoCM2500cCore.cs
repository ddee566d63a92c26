/*
 * Demo driver for the CM2500c, built on the CM2600d-series base class. Connect puts a CM2500c demo
 * SDK into the shared static DemoLegacySdk and runs setup; the base class then calls the overrides
 * here. CM2500cMeasurementCondition carries only a measurement area and a mode. So the specular
 * and UV arguments sent to the device are fixed values, and reading the condition back always
 * reports Reflectance as its mode. The connection is refused for any other variation, or for
 * firmware whose packed version is below V500.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class DemoCM2500cCore : DemoAbstractCM2600dSeries, ICM2500cCore
    {
        DemoCM2500cCore(SensorMode sensorMode) : base(sensorMode)
        { }

        /// <summary>
        /// Creates the driver, then the shared static demo SDK, connects, and runs setup. A
        /// WelrevelSensorException disposes the partial object and is rethrown.
        /// </summary>
        public static DemoCM2500cCore Connect(SensorMode sensorMode)
        {
            // Kept null until construction succeeds, so the null-conditional Dispose in the catch
            // block skips a constructor that threw.
            DemoCM2500cCore oThisObj = null;
            try
            {
                oThisObj = new DemoCM2500cCore(sensorMode);
                // Set after the constructor runs, so a constructor failure leaves the previously
                // shared SDK untouched; once set, every series instance uses this SDK.
                DemoLegacySdk = new DemoCM2500cSdk();
                DemoLegacySdk.Connect();

                oThisObj.SetUp();
                oThisObj.SetPropertyWhiteCalibrationPlateIdAndData();

                return oThisObj;
            }
            catch (WelrevelSensorException)
            {
                //Dispose
                oThisObj?.Dispose();
                // A bare throw rethrows the same exception with its stack trace. Exceptions of
                // other types bypass this block and are not disposed.
                throw;
            }
        }


        [Execute]
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // The as cast gives null for null input or a condition of another model, and the
            // assertion guards against both.
            var currMeasurementCondition = measurementCondition as CM2500cMeasurementCondition;
            WelrevelAssert.Assert(currMeasurementCondition != null);

            SetMeasurementConditionMain(
                currMeasurementCondition.MeasurementArea,
                CM2600dConst.CM2600dSpecularComponentEnum.SCI,      //Not used.
                CM2600dConst.CM2600dUvConditionEnum.Full,           //Not used.
                CM2600dConst.CM2600dUvCutEnum.Zero_Copy);           //Not used.
        }

        
        public override CM2600dConst.CM2600dInstrumentCodeEnum GetInstrumentCode()
        {
            return CM2600dConst.CM2600dInstrumentCodeEnum.CM2500c;
        }


        internal override DeviceModel GetSensorName(InstrumentInfo instInfo)
        {
            // Packs the version as major×100 + minor×10 + free. For example, 5.0.1 gives 500 + 0 +
            // 1 = 501.
            var firmVersionIntVal = instInfo.FirmVersionMajor*100 + instInfo.FirmVersionMinor*10 +
                                    instInfo.FirmVersionFree;
            // Only a lower bound is checked here: the variation must be VARIATION_LHS and the
            // packed version at least V500. There is no upper limit.
            if (instInfo.Variation != CM2600dConst.VARIATION_LHS ||
                firmVersionIntVal < (int) CM2600dConst.CM2500cFirmVersion.V500)
                throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)"Firmware version is not supported. Please update your firmware. Currently connecting, CMSH-B SND or A band."));
            return new DeviceModel(CM2600dConst.CM2500_MODEL_NAME);
        }


        protected override SensorCapability DecideCapability()
        {
            return new SensorCapability
            {
                DarkCalibration = true,
                WhiteCalibration = true,
                MeasureReflectance = true,
                MeasurementCondition = true,
            };
        }


        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            return new SensorCapabilityOnDeviceCondition();
        }


        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // Only the area is read from the device. The mode is not read back but fixed to
            // Reflectance, and the cast to the area enum does not validate the raw value.
            DemoLegacySdk.GetMeasurementArea(out var measView);
            return new CM2500cMeasurementCondition(
                (CM2600dConst.CM2600dMeasurementAreaEnum)measView,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }


        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            //Check type
            var currMeasurementCondition = measurementCondition as CM2500cMeasurementCondition;
            WelrevelAssert.Assert(currMeasurementCondition != null);

            // Here the mode comes from the caller's condition object, so a value other than
            // Reflectance is stored as given.
            UpdateMeasurementConditionDataProperty(currMeasurementCondition.MeasurementArea, currMeasurementCondition.MeasCondMode);
        }
    }
}
