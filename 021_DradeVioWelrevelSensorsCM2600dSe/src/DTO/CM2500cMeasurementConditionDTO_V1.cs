/*
 * Holds the CM2500c measurement area and sensor id for version 1 of this condition, with no
 * specular component. The parameterless constructor sets the area to MAV, the same value passed to
 * the area's converter, and the sensor id comes from TheGlobalization.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO
{
    [JsonObject("CM2500cMeasurementCondition")]
    public class CM2500cMeasurementConditionDTO_V1 : ICM2500cMeasurementConditionDTO
    {
        public CM2500cMeasurementConditionDTO_V1()
            : this(CM2600dConst.CM2600dMeasurementAreaEnum.MAV)
        {
        }

        public CM2500cMeasurementConditionDTO_V1(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea)
        {
            MeasurementArea = measurementArea;

            SensorId = TheGlobalization.Default.T(SDC.CM2500cSensor);
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM2600dConst.CM2600dMeasurementAreaEnum.MAV)]
        [JsonProperty("MeasurementArea")]
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// Fixed at 1 and excluded from JSON, so the serialised V1 object carries no version field.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 1; }
        }
    }
}
