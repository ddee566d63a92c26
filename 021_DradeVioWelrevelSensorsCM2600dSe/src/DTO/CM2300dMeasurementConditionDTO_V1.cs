/*
 * Holds the measurement settings for a CM2300d as a JSON object: a measurement area, a specular
 * component and a sensor id. Both enums are written as strings through
 * StringEnumConverterWithDefault. The parameterless constructor fills in MAV and SCI. Json.NET
 * builds the object with that constructor before it sets properties, so any property missing from
 * the JSON keeps those values.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO
{
    [JsonObject("CM2300dMeasurementCondition")]
    public class CM2300dMeasurementConditionDTO_V1 : ICM2300dMeasurementConditionDTO
    {
        public CM2300dMeasurementConditionDTO_V1()
            : this(CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                CM2600dConst.CM2600dSpecularComponentEnum.SCI)
        {
        }

        public CM2300dMeasurementConditionDTO_V1(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dSpecularComponentEnum specularComponent)
        {
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;

            // SensorId is computed on every construction. During deserialisation, a SensorId
            // present in the JSON replaces it afterwards.
            SensorId = TheGlobalization.Default.T(SDC.CM2300dSensor);
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM2600dConst.CM2600dMeasurementAreaEnum.MAV)]
        [JsonProperty("MeasurementArea")]
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM2600dConst.CM2600dSpecularComponentEnum.SCI)]
        [JsonProperty("SpecularComponent")]
        public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent { get; set; }

        [JsonProperty("SensorId")]
        public string SensorId { get; set; }

        [JsonIgnore]
        public int Version
        {
            get { return 1; }
        }
    }
}
