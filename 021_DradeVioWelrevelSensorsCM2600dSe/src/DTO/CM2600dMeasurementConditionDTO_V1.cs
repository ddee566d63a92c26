/*
 * Holds the first-version CM2600d measurement condition: an area, a specular component, a UV
 * condition, a UV cut and a sensor id looked up through TheGlobalization for SDC.CM2600d. Each
 * enum property is written as a string by StringEnumConverterWithDefault, which receives the value
 * the parameterless constructor assigns: MAV, SCI, Full and Zero_Copy. Json.NET builds the object
 * with that constructor and then overwrites whichever properties appear in the JSON.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO
{
    [JsonObject("CM2600dMeasurementCondition")]
    public class CM2600dMeasurementConditionDTO_V1 : ICM2600dMeasurementConditionDTO
    {
        public CM2600dMeasurementConditionDTO_V1()
            : this(CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dSpecularComponentEnum.SCI,
                CM2600dConst.CM2600dUvConditionEnum.Full,
                CM2600dConst.CM2600dUvCutEnum.Zero_Copy)
        {
        }

        /// <summary>
        /// Assigns the four enums in order and then sets SensorId. The id does not depend on any
        /// argument.
        /// </summary>
        public CM2600dMeasurementConditionDTO_V1(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea,
            CM2600dConst.CM2600dSpecularComponentEnum specularComponent,
            CM2600dConst.CM2600dUvConditionEnum uvCondition,
            CM2600dConst.CM2600dUvCutEnum uvCut)
        {
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            UvCondition = uvCondition;
            UvCut = uvCut;

            SensorId = TheGlobalization.Default.T(SDC.CM2600d);
        }

        [JsonConverter(typeof (StringEnumConverterWithDefault),
            CM2600dConst.CM2600dMeasurementAreaEnum.MAV)]
        [JsonProperty("MeasurementArea")]
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof (StringEnumConverterWithDefault),
            CM2600dConst.CM2600dSpecularComponentEnum.SCI)]
        [JsonProperty("SpecularComponent")]
        public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent { get; set; }

        [JsonConverter(typeof (StringEnumConverterWithDefault),
            CM2600dConst.CM2600dUvConditionEnum.Full)]
        [JsonProperty("UvCondition")]
        public CM2600dConst.CM2600dUvConditionEnum UvCondition { get; set; }

        /// <summary>
        /// Zero_Copy here and Zero_Copy in the parameterless constructor are the same default, so
        /// change both together.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault),
            CM2600dConst.CM2600dUvCutEnum.Zero_Copy)]
        [JsonProperty("UvCut")] 
        public CM2600dConst.CM2600dUvCutEnum UvCut { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }

        [JsonIgnore]
        public int Version
        {
            get { return 1; }
        }
    }
}
