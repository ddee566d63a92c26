/*
 * Presents a fixed MAV setting for a CM2500d instrument. The area passed in is kept only as
 * display text. Every conversion and query reports MAV, and image saving is always off. The sensor
 * condition is fixed to MAV, SCE and Reflectance, using the CM2600d enums.
 */
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel
{
    public class CM2500dInstrumentConditionSettingViewModel : BindableBase, IInstrumentConditionSettingViewModel
    {
        public CM2500dInstrumentConditionSettingViewModel(SkinMeasurementAreaEnum measurementArea, bool isSavedImage)
        {
            // The isSavedImage argument is not used. Built with SAV, this shows "SAV", yet
            // GetSelectedSkinMeasurementEnum still returns MAV.
            MeasurementArea = measurementArea.ToString();
        }

        public bool IsSavedImages => false;

        public string MeasurementArea { get; }

        public SkinMeasurementAreaEnum GetSelectedSkinMeasurementEnum()
        {
            return SkinMeasurementAreaEnum.MAV;
        }

        public IMeasurementCondition ConvertToSensorMeasurementCondition(SkinMeasurementAreaEnum measArea)
        {
            return new CM2500dMeasurementCondition(
                CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dSpecularComponentEnum.SCE,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }

        /// <summary>
        /// The input condition is ignored; only the outliner calculator is taken from parameters.
        /// </summary>
        public InstrumentMeasurementParameters ConvertToAppMeasurementCondition(IMeasurementCondition measurementCondition, InstrumentMeasurementParameters parameters)
        {
            return new InstrumentMeasurementParameters(SkinMeasurementAreaEnum.MAV, false, parameters.OutlinerCalculator);
        }

        /// <summary>
        /// Only the condition is applied; image saving and finder control are not used here.
        /// </summary>
        public void ApplySetting2Instrument(ISensor sensor, IMeasurementCondition condition)
        {
            sensor.SetMeasurementCondition(condition);
        }
    }
}
