/*
 * Demo driver for the CM2600d on the CM2600d-series base class. Connect puts a CM2600d demo SDK
 * into the shared static DemoLegacySdk, connects it, and then runs setup and the white-plate
 * property. The base class then calls these overrides. The CM2600dMeasurementCondition here
 * carries area, specular component, UV condition, UV cut and mode, and all four device settings
 * are passed to and read from the SDK. The device is identified by its variation alone, with no
 * firmware number check.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.DemoLegacySDK;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class DemoCM2600dCore : DemoAbstractCM2600dSeries, ICM2600dCore
    {
        DemoCM2600dCore(SensorMode sensorMode) : base(sensorMode)
        { }

        public static DemoCM2600dCore Connect(SensorMode sensorMode)
        {
            // Null until construction succeeds, so the catch block disposes only an object that
            // was actually created.
            DemoCM2600dCore oThisObj = null;
            try
            {
                oThisObj = new DemoCM2600dCore(sensorMode);
                // Static assignment: the new SDK becomes the one used by all instances of the
                // series. It happens after the constructor, so a constructor failure does not
                // replace it.
                DemoLegacySdk = new DemoCM2600dSdk();
                DemoLegacySdk.Connect();

                oThisObj.SetUp();
                oThisObj.SetPropertyWhiteCalibrationPlateIdAndData();

                return oThisObj;
            }
            catch (WelrevelSensorException)
            {
                //Dispose
                oThisObj?.Dispose();
                // Rethrows the original exception after disposal. Other exception types propagate
                // without disposal.
                throw;
            }
        }


        [Execute]
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // The as cast returns null for null input or a condition of another type, which the
            // assertion then catches.
            var currMeasurementCondition = measurementCondition as CM2600dMeasurementCondition;
            WelrevelAssert.Assert(currMeasurementCondition != null);

            // Every setting comes from the condition object, so nothing is fixed for this model.
            SetMeasurementConditionMain(
                currMeasurementCondition.MeasurementArea,
                currMeasurementCondition.SpecularComponent,
                currMeasurementCondition.UvCondition,
                currMeasurementCondition.UvCut);
        }


        public override CM2600dConst.CM2600dInstrumentCodeEnum GetInstrumentCode()
        {
            return CM2600dConst.CM2600dInstrumentCodeEnum.CM2600d;
        }


        internal override DeviceModel GetSensorName(InstrumentInfo instInfo)
        {
            // Only the variation is compared, against VARIATION_LHS_EX. No firmware number is
            // computed, so any firmware on that variation is accepted.
            if (instInfo.Variation != CM2600dConst.VARIATION_LHS_EX)
                throw new ConnectFailedSensorException(TheGlobalization.Default.T((IDString)"Firmware version is not supported. Please update your firmware. Currently connecting, CMSH-B SND or A band."));
            return new DeviceModel(CM2600dConst.CM2600D_MODEL_NAME);
        }


        protected override SensorCapability DecideCapability()
        {
            return new SensorCapability
            {
                DarkCalibration = true,
                WhiteCalibration = true, 
                MeasureReflectance = true, 
                UvAdjustment = false,
                MeasurementCondition = true,
            };
        }


        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            return new SensorCapabilityOnDeviceCondition();
        }


        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // Four reads from the shared SDK, each cast to its enum without validation. The mode
            // is not read from the device but set to Reflectance.
            DemoLegacySdk.GetMeasurementArea(out var measView);
            DemoLegacySdk.GetSpecularComponent(out var specCmp);
            DemoLegacySdk.GetUv(out var uv);
            DemoLegacySdk.GetUvCut(out var uvCut);
            return new CM2600dMeasurementCondition(
                (CM2600dConst.CM2600dMeasurementAreaEnum)measView,
                (CM2600dConst.CM2600dSpecularComponentEnum)specCmp,
                (CM2600dConst.CM2600dUvConditionEnum)uv,
                (CM2600dConst.CM2600dUvCutEnum)uvCut,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }


        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            //Check type
            var currMeasurementCondition = measurementCondition as CM2600dMeasurementCondition;
            WelrevelAssert.Assert(currMeasurementCondition != null);

            // Forwards all five fields, including the caller's mode, to the property update in the
            // base class.
            UpdateMeasurementConditionDataProperty(
                currMeasurementCondition.MeasurementArea, 
                currMeasurementCondition.SpecularComponent, 
                currMeasurementCondition.UvCondition, 
                currMeasurementCondition.UvCut,
                currMeasurementCondition.MeasCondMode);
        }
    }
}
