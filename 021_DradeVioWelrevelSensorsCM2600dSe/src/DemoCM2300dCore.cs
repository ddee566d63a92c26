/*
 * Demo driver for the CM2300d, built on the shared CM2600d-series base class. Connect builds the
 * object, puts a CM2300d demo SDK into the static DemoLegacySdk, connects it and runs setup; after
 * that the base class calls the overrides below. Measurement conditions travel as
 * CM2300dMeasurementCondition, which holds only the measurement area and the specular component,
 * so the UV arguments sent to the device are fixed values. A connection is refused unless the
 * instrument variation and the packed firmware number pass the check in GetSensorName.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class DemoCM2300dCore : DemoAbstractCM2600dSeries, ICM2300dCore
    {
        DemoCM2300dCore(SensorMode sensorMode) : base(sensorMode)
        {}


        public static DemoCM2300dCore Connect(SensorMode sensorMode)
        {
            // Starts as null so the catch block can tell whether construction got far enough to
            // need disposing.
            DemoCM2300dCore oThisObj = null;
            try
            {
                oThisObj = new DemoCM2300dCore(sensorMode);
                // Assigned inside a static method, so DemoLegacySdk is static state shared by
                // every instance of the series. Each Connect call replaces it, and because this
                // happens after the constructor, a throwing constructor leaves the previous SDK in
                // place.
                DemoLegacySdk = new DemoCM2300dSdk();
                DemoLegacySdk.Connect();

                // SetUp and the white-plate property run only after the SDK connect has returned.
                oThisObj.SetUp();
                oThisObj.SetPropertyWhiteCalibrationPlateIdAndData();

                return oThisObj;
            }
            catch (WelrevelSensorException)
            {
                //Dispose
                oThisObj?.Dispose();
                // Only a WelrevelSensorException triggers disposal; other exception types leave
                // without it. A bare throw keeps the original stack trace.
                throw;
            }
        }


        [Execute]
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // The as cast yields null both for a null argument and for any other condition type,
            // and the assertion is there to catch that.
            var currMeasurementCondition = measurementCondition as CM2300dMeasurementCondition;
            WelrevelAssert.Assert(currMeasurementCondition != null);

            SetMeasurementConditionMain(
                currMeasurementCondition.MeasurementArea,
                currMeasurementCondition.SpecularComponent,
                CM2600dConst.CM2600dUvConditionEnum.Full,
                CM2600dConst.CM2600dUvCutEnum.Zero_Copy);           //Not used
        }


        public override CM2600dConst.CM2600dInstrumentCodeEnum GetInstrumentCode()
        {
            return CM2600dConst.CM2600dInstrumentCodeEnum.CM2300d;
        }


        internal override DeviceModel GetSensorName(InstrumentInfo instInfo)
        {
            // Packs the version into one integer so it can be compared with the firmware enum
            // bounds. For example, version 3.1.2 becomes 300 + 10 + 2 = 312.
            var firmVersionIntVal = instInfo.FirmVersionMajor*100 + instInfo.FirmVersionMinor*10 +
                                    instInfo.FirmVersionFree;
            // Accepts only the VARIATION_LHS variation with a packed version of at least V300 and
            // below ValOfV400_Start; anything else fails the connection.
            if (instInfo.Variation != CM2600dConst.VARIATION_LHS ||
                firmVersionIntVal < (int) CM2600dConst.CM2300dFirmVersion.V300 ||
                firmVersionIntVal >= (int) CM2600dConst.CM2300dFirmVersion.ValOfV400_Start)
                throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)"Firmware version is not supported. Please update your firmware. Currently connecting, CMSH-B SND or A band."));
            return new DeviceModel(CM2600dConst.CM2300_MODEL_NAME_300);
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
            // Reads the current settings from the shared demo SDK and casts the raw values to
            // enums. A C# enum cast does not check that the value is a defined member.
            DemoLegacySdk.GetMeasurementArea(out var measView);
            DemoLegacySdk.GetSpecularComponent(out var specCmp);
            return new CM2300dMeasurementCondition(
                (CM2600dConst.CM2600dMeasurementAreaEnum)measView,
                (CM2600dConst.CM2600dSpecularComponentEnum)specCmp);
        }


        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            //Check type
            var currMeasurementCondition = measurementCondition as CM2300dMeasurementCondition;
            WelrevelAssert.Assert(currMeasurementCondition != null);

            // Passes only the area and the specular component, the two settings this condition
            // type holds.
            UpdateMeasurementConditionDataProperty(currMeasurementCondition.MeasurementArea, currMeasurementCondition.SpecularComponent);
        }
    }
}
