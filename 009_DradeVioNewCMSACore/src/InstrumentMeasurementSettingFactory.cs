using DradeVio.NewCMSA.Core.Exceptions;
using DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Converts between the application's measurement parameters and the connected instrument's
    /// measurement condition through the condition setting view model of the plugin's instrument.
    /// The instrument is told by the kind of the plugin's default measurement condition.
    /// </summary>
    public static class InstrumentMeasurementSettingFactory
    {
        /// <summary>
        /// アプリの測定条件をセンサの測定条件に変換する
        /// </summary>
        public static IMeasurementCondition ConvertToSensorMeasurementCondition(ISensorPlugin plugin, InstrumentMeasurementParameters parameters)
        {
            return CreateViewModel(plugin, parameters).ConvertToSensorMeasurementCondition(parameters.MeasurementArea);
        }

        /// <summary>
        /// センサの測定条件をアプリの測定条件に変換する
        /// </summary>
        public static InstrumentMeasurementParameters ConvertSensor2AppMeasurementCondition(ISensorPlugin plugin, IMeasurementCondition condition, InstrumentMeasurementParameters parameters)
        {
            return CreateViewModel(plugin, parameters).ConvertToAppMeasurementCondition(condition, parameters);
        }

        private static IInstrumentConditionSettingViewModel CreateViewModel(ISensorPlugin plugin, InstrumentMeasurementParameters parameters)
        {
            if (plugin == null)
            {
                throw new NullInstrumentException();
            }

            var measArea = parameters.MeasurementArea;
            var isSavedImages = parameters.IsSavedImages;
            switch (plugin.GetDefaultMeasurementCondition())
            {
                case CM2600dMeasurementCondition _:
                    return new CM2600dInstrumentConditionSettingViewModel(measArea, isSavedImages);
                case CM2500dMeasurementCondition _:
                    return new CM2500dInstrumentConditionSettingViewModel(measArea, isSavedImages);
                case CM17dMeasurementCondition _:
                    return new CM17dInstrumentConditionSettingViewModel(measArea, isSavedImages);
                case CM16dMeasurementCondition _:
                    return new CM16dInstrumentConditionSettingViewModel(measArea, isSavedImages);
                case CM700dMeasurementCondition _:
                    return new CM700dInstrumentConditionSettingViewModel(measArea, isSavedImages);
                case CM600dMeasurementCondition _:
                    return new CM600dInstrumentConditionSettingViewModel(measArea, isSavedImages);
                default:
                    // A plugin whose condition has no view model here (the CM-700dU) counts as no plugin.
                    throw new NullInstrumentException();
            }
        }
    }
}
