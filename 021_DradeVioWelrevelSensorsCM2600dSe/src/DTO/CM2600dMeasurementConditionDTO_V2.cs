/*
 * Version 2 of the CM2600d measurement condition extends V1's area, specular component, UV
 * condition and UV cut with MeasCondMode, all under the JSON id CM2600dMeasurementCondition that
 * V1 also uses. The parameterless constructor passes MAV, SCI, Full, Zero_Copy and Reflectance to
 * the five-argument constructor. That constructor assigns them and then derives SensorId from
 * SDC.CM2600d. Each enum property's StringEnumConverterWithDefault receives the same default.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO
{
    [JsonObject("CM2600dMeasurementCondition")]
    public class CM2600dMeasurementConditionDTO_V2 : ICM2600dMeasurementConditionDTO
    {
        /// <summary>
        /// These defaults match the converter arguments below one for one. Json.NET calls this
        /// constructor first, so a JSON object with only UvCut set ends with MAV, SCI, Full, the
        /// UvCut read from the JSON, and Reflectance.
        /// </summary>
        public CM2600dMeasurementConditionDTO_V2()
            : this(CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dSpecularComponentEnum.SCI,
                CM2600dConst.CM2600dUvConditionEnum.Full,
                CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance)
        {
        }

        public CM2600dMeasurementConditionDTO_V2(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dSpecularComponentEnum specularComponent, 
			CM2600dConst.CM2600dUvConditionEnum uvCondition, CM2600dConst.CM2600dUvCutEnum uvCut, CM2600dConst.CM2600dMeasCondModeEnum measCondMode)
        {
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            UvCondition = uvCondition;
            UvCut = uvCut;
            MeasCondMode = measCondMode;

            // Runs after the enum assignments. A SensorId present in the JSON overrides it.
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

        [JsonConverter(typeof(StringEnumConverterWithDefault),
            CM2600dConst.CM2600dUvCutEnum.Zero_Copy)]
        [JsonProperty("UvCut")] 
        public CM2600dConst.CM2600dUvCutEnum UvCut { get; set; }

		[JsonConverter(typeof(StringEnumConverterWithDefault),
			CM2600dConst.CM2600dMeasCondModeEnum.Reflectance)]
		[JsonProperty("MeasCondMode")]
		public CM2600dConst.CM2600dMeasCondModeEnum MeasCondMode { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// Fixed at 2 and excluded from JSON, unlike SensorId, which is serialised.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 2; }
        }
    }
}
