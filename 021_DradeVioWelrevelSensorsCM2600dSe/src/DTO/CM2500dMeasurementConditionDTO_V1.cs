/*
 * Describes a CM2500d measurement condition: an area, a specular component and a sensor id taken
 * from TheGlobalization for SDC.CM2500dSensor. It has the same shape as the CM2300d V1 condition
 * but uses the JSON id CM2500dMeasurementCondition. MAV and SCI serve both as constructor defaults
 * and as converter arguments.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO
{
    [JsonObject("CM2500dMeasurementCondition")]
    public class CM2500dMeasurementConditionDTO_V1 : ICM2500dMeasurementConditionDTO
    {
        public CM2500dMeasurementConditionDTO_V1()
            : this(CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dSpecularComponentEnum.SCI)
        {
        }

        /// <summary>
        /// Takes both enums as given, with no range check. The sensor id is not a parameter and is
        /// derived here.
        /// </summary>
        public CM2500dMeasurementConditionDTO_V1(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dSpecularComponentEnum specularComponent)
        {
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;

            SensorId = TheGlobalization.Default.T(SDC.CM2500dSensor);
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM2600dConst.CM2600dMeasurementAreaEnum.MAV)]
        [JsonProperty("MeasurementArea")]
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM2600dConst.CM2600dSpecularComponentEnum.SCI)]
        [JsonProperty("SpecularComponent")]
        public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// Constant 1, kept out of JSON.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 1; }
        }
    }
}
