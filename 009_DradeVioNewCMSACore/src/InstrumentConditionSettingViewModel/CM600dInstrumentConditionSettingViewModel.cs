/*
 * Presents a fixed MAV setting for a CM600d instrument. It uses the CM700d enums and
 * CM600dMeasurementCondition. The area passed in is kept only as display text, and queries and
 * conversions always report MAV with image saving off.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using Prism.Mvvm;

namespace DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel
{
    public class CM600dInstrumentConditionSettingViewModel : BindableBase, IInstrumentConditionSettingViewModel
    {
        /// <summary>
        /// isSaveImages is ignored. MeasurementArea shows the name of whatever area is passed in,
        /// while GetSelectedSkinMeasurementEnum returns MAV.
        /// </summary>
        public CM600dInstrumentConditionSettingViewModel(SkinMeasurementAreaEnum skinMeasurementAreaEnum, bool isSaveImages)
        {
            MeasurementArea = skinMeasurementAreaEnum.ToString();
        }

        public bool IsSavedImages => false;

        public void ApplySetting2Instrument(ISensor sensor, IMeasurementCondition condition)
        {
            sensor.SetMeasurementCondition(condition);
        }
        public string MeasurementArea { get; }

        /// <summary>
        /// The measArea argument is ignored; the condition is always MAV, SCE and Reflectance.
        /// </summary>
        public IMeasurementCondition ConvertToSensorMeasurementCondition(SkinMeasurementAreaEnum measArea)
        {
            return new CM600dMeasurementCondition(
                CM700dConst.CM700dMeasurementAreaEnum.MAV,
                CM700dConst.CM700dMeasurementModeEnum.SCE,
                CM700dConst.CM700dMeasurementTypeEnum.Reflectance
            );
        }

        /// <summary>
        /// The incoming condition is ignored; only the outliner calculator carries over.
        /// </summary>
        public InstrumentMeasurementParameters ConvertToAppMeasurementCondition(IMeasurementCondition measurementCondition, InstrumentMeasurementParameters parameters)
        {
            return new InstrumentMeasurementParameters(SkinMeasurementAreaEnum.MAV, false, parameters.OutlinerCalculator);
        }

        public SkinMeasurementAreaEnum GetSelectedSkinMeasurementEnum()
        {
            return SkinMeasurementAreaEnum.MAV;
        }
    }
}
