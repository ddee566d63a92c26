/*
 * Holds the CM700d measurement settings as two classes, V1 and V2, that share the JSON id
 * "CM700dMeasurementCondition" and the same property names. V2 adds the measurement type. Defaults
 * come only from the parameterless constructors: SAV for the area, SCI for the mode and, in V2,
 * Reflectance. Both constructors take SensorId from Resources.ModuleAlias, the same source the
 * CM600d classes use. Because Json.NET uses the parameterless constructor before it applies the
 * JSON values, absent properties fall back to these defaults and not to the enums' zero values.
 */
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using MethodDecorator.Fody.Interfaces;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO
{
    [JsonObject("CM700dMeasurementCondition")]
    public class CM700dMeasurementConditionDTO_V2 : ICM700dMeasurementConditionDTO
    {
        /// <summary>
        /// The converter is given SAV, which matches the constructor default. This class differs
        /// from the CM600d classes, which use MAV.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementAreaEnum.SAV)]
        [JsonProperty(propertyName: "MeasurementArea")]
        public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementModeEnum.SCI)]
        [JsonProperty(propertyName: "MeasurementMode")]
        public CM700dConst.CM700dMeasurementModeEnum MeasurementMode { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementTypeEnum.Reflectance)]
        [JsonProperty(propertyName: "MeasurementType")]
        public CM700dConst.CM700dMeasurementTypeEnum MeasurementType { get; set; }

        [JsonProperty(propertyName: "SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// Excluded from JSON, so the reading side learns the version only from which class was
        /// bound.
        /// </summary>
        [JsonIgnore]
        public int Version => 2;

        public CM700dMeasurementConditionDTO_V2() : this(CM700dConst.CM700dMeasurementAreaEnum.SAV,
                                                                     CM700dConst.CM700dMeasurementModeEnum.SCI,
                                                                     CM700dConst.CM700dMeasurementTypeEnum.Reflectance)
        {
        }

        public CM700dMeasurementConditionDTO_V2(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasurementModeEnum measurementMode, CM700dConst.CM700dMeasurementTypeEnum measType)
        {
            MeasurementArea = measurementArea;
            MeasurementMode = measurementMode;
            // The id is not taken from the arguments, so both constructors always start with the
            // module alias.
            SensorId = Resources.ModuleAlias;
            MeasurementType = measType;
        }
    }
    [JsonObject("CM700dMeasurementCondition")]
    public class CM700dMeasurementConditionDTO_V1 : ICM700dMeasurementConditionDTO
    {
        [JsonProperty(propertyName: "MeasurementArea")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementAreaEnum.SAV)]
        public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementModeEnum.SCI)]
        [JsonProperty(propertyName: "MeasurementMode")]
        public CM700dConst.CM700dMeasurementModeEnum MeasurementMode { get; set; }

        [JsonProperty(propertyName: "SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// This constant is the only member that tells V1 apart from V2 at run time, apart from
        /// V2's extra MeasurementType property.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;

        public CM700dMeasurementConditionDTO_V1() : this(CM700dConst.CM700dMeasurementAreaEnum.SAV,
                                                                     CM700dConst.CM700dMeasurementModeEnum.SCI)
        {
        }

        public CM700dMeasurementConditionDTO_V1(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasurementModeEnum measurementMode)
        {
            MeasurementArea = measurementArea;
            MeasurementMode = measurementMode;
            SensorId = Resources.ModuleAlias;
        }
    }
}
