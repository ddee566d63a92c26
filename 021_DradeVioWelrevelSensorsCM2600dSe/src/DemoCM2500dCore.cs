/*
 * Demo driver for the CM2500d on the CM2600d-series base class. Connect puts a CM2500d demo SDK
 * into the shared static DemoLegacySdk, connects it, and runs setup and the white-plate property.
 * The base class then calls these overrides. Conditions use CM2500dMeasurementCondition, which has
 * an area, a specular component and a mode. The UV arguments sent to the device are fixed, and the
 * mode read back is always Reflectance. GetSensorName accepts the device only for the
 * VARIATION_LHS variation with a packed firmware number inside one of two allowed ranges.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class DemoCM2500dCore : DemoAbstractCM2600dSeries, ICM2500dCore
    {
        DemoCM2500dCore(SensorMode sensorMode) : base(sensorMode)
        {}


        /// <summary>
        /// Creates the driver, replaces the shared static demo SDK, connects, then runs setup and
        /// sets the white-plate property. A WelrevelSensorException disposes the partial object
        /// before it is rethrown.
        /// </summary>
        public static DemoCM2500dCore Connect(SensorMode sensorMode)
        {
            // Starts as null so that a constructor failure reaches the catch block with nothing to
            // dispose.
            DemoCM2500dCore oThisObj = null;
            try
            {
                oThisObj = new DemoCM2500dCore(sensorMode);
                // This replaces the SDK for every instance of the series, not just the new object,
                // because the member is static.
                DemoLegacySdk = new DemoCM2500dSdk();
                DemoLegacySdk.Connect();

                oThisObj.SetUp();
                oThisObj.SetPropertyWhiteCalibrationPlateIdAndData();

                return oThisObj;
            }
            catch (WelrevelSensorException)
            {
                //Dispose
                oThisObj?.Dispose();
                // Rethrows the same exception after cleanup. Exceptions that are not
                // WelrevelSensorException skip the Dispose call entirely.
                throw;
            }
        }


        [Execute]
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // A null argument or a condition of another model both become null here, which the
            // following assertion checks.
            var currMeasurementCondition = measurementCondition as CM2500dMeasurementCondition;
            WelrevelAssert.Assert(currMeasurementCondition != null);

            SetMeasurementConditionMain(
                currMeasurementCondition.MeasurementArea,
                currMeasurementCondition.SpecularComponent,
                CM2600dConst.CM2600dUvConditionEnum.Full,           //Not used.
                CM2600dConst.CM2600dUvCutEnum.Zero_Copy);           //Not used.
        }


        public override CM2600dConst.CM2600dInstrumentCodeEnum GetInstrumentCode()
        {
            return CM2600dConst.CM2600dInstrumentCodeEnum.CM2500d;
        }


        internal override DeviceModel GetSensorName(InstrumentInfo instInfo)
        {
            // Packs the version digits into one comparable integer. For example, 4.2.0 gives 400 +
            // 20 + 0 = 420.
            var firmVersionIntVal = instInfo.FirmVersionMajor*100 + instInfo.FirmVersionMinor*10 +
                                    instInfo.FirmVersionFree;
            // Throws when the variation is not VARIATION_LHS. It also throws when the packed
            // version is at or above V300_Start and lies outside the range from V400_Start up to,
            // but not including, V500_Start. A version is therefore accepted either inside that
            // range or below V300_Start.
            if (instInfo.Variation != CM2600dConst.VARIATION_LHS ||
                (((firmVersionIntVal < (int) CM2600dConst.CM2500dFirmVersion.V400_Start ||
                   firmVersionIntVal >= (int) CM2600dConst.CM2500dFirmVersion.V500_Start ) && 
                 firmVersionIntVal >= (int) CM2600dConst.CM2500dFirmVersion.V300_Start)))
                throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)"Firmware version is not supported. Please update your firmware. Currently connecting, CMSH-B SND or A band."));
            return new DeviceModel(CM2600dConst.CM2500D_MODEL_NAME);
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
            // Area and specular component are read from the demo SDK and cast without range
            // checks. The mode is not read from the device; it is set to Reflectance.
            DemoLegacySdk.GetMeasurementArea(out var measView);
            DemoLegacySdk.GetSpecularComponent(out var specCmp);
            return new CM2500dMeasurementCondition(
                (CM2600dConst.CM2600dMeasurementAreaEnum)measView,
                (CM2600dConst.CM2600dSpecularComponentEnum)specCmp,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }


        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            //Check type
            var currMeasurementCondition = measurementCondition as CM2500dMeasurementCondition;
            WelrevelAssert.Assert(currMeasurementCondition != null);

            // All three condition fields are forwarded, including the caller's mode rather than a
            // fixed one.
            UpdateMeasurementConditionDataProperty(currMeasurementCondition.MeasurementArea, currMeasurementCondition.SpecularComponent, currMeasurementCondition.MeasCondMode);
        }
    }
}
