/*
 * Version 2 of the CM2500d measurement condition holds an area, a specular component, a
 * MeasCondMode and a sensor id, under the JSON id CM2500dMeasurementCondition that V1 also uses.
 * The parameterless constructor passes MAV, SCI and Reflectance to the three-argument constructor,
 * which assigns them and then fills SensorId.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO
{
    [JsonObject("CM2500dMeasurementCondition")]
    public class CM2500dMeasurementConditionDTO_V2 : ICM2500dMeasurementConditionDTO
    {
        /// <summary>
        /// Json.NET uses this constructor before it applies JSON values. For example, input that
        /// contains only MeasurementArea ends with SCI, Reflectance and the computed SensorId for
        /// the other properties.
        /// </summary>
        public CM2500dMeasurementConditionDTO_V2()
            : this(CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dSpecularComponentEnum.SCI,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance)
        {
        }

        public CM2500dMeasurementConditionDTO_V2(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dSpecularComponentEnum specularComponent, CM2600dConst.CM2600dMeasCondModeEnum measCondMode)
        {
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasCondMode = measCondMode;

            SensorId = TheGlobalization.Default.T(SDC.CM2500dSensor);
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM2600dConst.CM2600dMeasurementAreaEnum.MAV)]
        [JsonProperty("MeasurementArea")]
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM2600dConst.CM2600dSpecularComponentEnum.SCI)]
        [JsonProperty("SpecularComponent")]
        public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM2600dConst.CM2600dMeasCondModeEnum.Reflectance)]
        [JsonProperty("MeasCondMode")]
        public CM2600dConst.CM2600dMeasCondModeEnum MeasCondMode { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// Returns 2 and is kept out of JSON by JsonIgnore.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 2; }
        }
    }
}
