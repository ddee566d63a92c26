/*
 * Keeps a static map from sensor ID to a function that turns a measurement-condition DTO into a
 * condition. Register stores or replaces the function for an ID and FromDTO hands it back, so each
 * sensor must be registered before its data is read.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.Factory
{
    public static class MeasurementConditionDTOFactory
    {
        private static Dictionary<string, Func<IMeasurementConditionDTO, IMeasurementCondition>> dict;
        public static void Register(string sensorId, Func<IMeasurementConditionDTO, IMeasurementCondition> fromDTOFunc)
        {
            dict[sensorId] = fromDTOFunc;
        }
        public static Func<IMeasurementConditionDTO, IMeasurementCondition> FromDTO(string sensorId)
        {
            if (!dict.ContainsKey(sensorId))
            {
                // Unknown IDs are logged and yield null rather than an exception.
                TheLogger.Error("MeasurementConditionDTOFactory", "Not Registered", "FailureCategory.System", 20);
                return null;
            }
            return dict[sensorId];
        }
        static MeasurementConditionDTOFactory()
        {
            dict = new Dictionary<string, Func<IMeasurementConditionDTO, IMeasurementCondition>>();
        }
    }
}
