/*
 * Version 2 of the CM2500c measurement condition adds MeasCondMode to the area and sensor id of
 * version 1, under the same JSON object id CM2500cMeasurementCondition. The parameterless
 * constructor chains to the two-argument one with MAV and Reflectance, the same values handed to
 * each property's StringEnumConverterWithDefault. As a result, an object read from JSON that lacks
 * MeasCondMode starts out as Reflectance.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO
{
    [JsonObject("CM2500cMeasurementCondition")]
    public class CM2500cMeasurementConditionDTO_V2 : ICM2500cMeasurementConditionDTO
    {
        public CM2500cMeasurementConditionDTO_V2()
            : this(CM2600dConst.CM2600dMeasurementAreaEnum.MAV, CM2600dConst.CM2600dMeasCondModeEnum.Reflectance)
        {
        }

        public CM2500cMeasurementConditionDTO_V2(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dMeasCondModeEnum measCondMode)
        {
            MeasurementArea = measurementArea;
            MeasCondMode = measCondMode;

            SensorId = TheGlobalization.Default.T(SDC.CM2500cSensor);
        }

        [JsonConverter(typeof (StringEnumConverterWithDefault),
            CM2600dConst.CM2600dMeasurementAreaEnum.MAV)]
        [JsonProperty("MeasurementArea")]
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof (StringEnumConverterWithDefault),
            CM2600dConst.CM2600dMeasCondModeEnum.Reflectance)]
        [JsonProperty("MeasCondMode")]
        public CM2600dConst.CM2600dMeasCondModeEnum MeasCondMode { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// Returns 2 but is not serialised, so the JSON alone does not show it.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 2; }
        }
    }
}
