/*
 * Holds the CM600d measurement settings in two JSON shapes: V1 carries area, mode and sensor id,
 * and V2 adds the measurement type. Both classes use the same JSON object id and property names,
 * so the class that gets built depends on the type name that is bound, not on the payload. Each
 * parameterless constructor chains to the full one with MAV, SCI and, for V2, Reflectance. Every
 * constructor fills SensorId from Resources.ModuleAlias. Json.NET builds objects through the
 * public parameterless constructor, so a property missing from the JSON keeps these values.
 */
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using MethodDecorator.Fody.Interfaces;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO
{
    [JsonObject("CM600dMeasurementCondition")]
    public class CM600dMeasurementConditionDTO_V2 : ICM600dMeasurementConditionDTO
    {
        /// <summary>
        /// The enum is written as its name. The converter is given MAV, which is also the area the
        /// parameterless constructor sets.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementAreaEnum.MAV)]
        [JsonProperty(propertyName: "MeasurementArea")]
        public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementModeEnum.SCI)]
        [JsonProperty(propertyName: "MeasurementMode")]
        public CM700dConst.CM700dMeasurementModeEnum MeasurementMode { get; set; }

        [JsonProperty(propertyName: "MeasurementType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementTypeEnum.Reflectance)]
        public CM700dConst.CM700dMeasurementTypeEnum MeasurementType { get; set; }

        [JsonProperty(propertyName: "SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// Fixed per class and never written to JSON, so the version is known only from which class
        /// was bound: 2 here and 1 for the V1 class.
        /// </summary>
        [JsonIgnore]
        public int Version => 2;

        public CM600dMeasurementConditionDTO_V2() : this(CM700dConst.CM700dMeasurementAreaEnum.MAV,
                                                                     CM700dConst.CM700dMeasurementModeEnum.SCI,
                                                                     CM700dConst.CM700dMeasurementTypeEnum.Reflectance)
        {
        }

        public CM600dMeasurementConditionDTO_V2(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasurementModeEnum measurementMode, CM700dConst.CM700dMeasurementTypeEnum measType)
        {
            MeasurementArea = measurementArea;
            MeasurementMode = measurementMode;
            // SensorId is not a constructor parameter, so a caller that needs another id must set
            // the property after construction.
            SensorId = Resources.ModuleAlias;
            MeasurementType = measType;
        }
    }

    [JsonObject("CM600dMeasurementCondition")]
    public class CM600dMeasurementConditionDTO_V1 : ICM600dMeasurementConditionDTO
    {
        [JsonProperty(propertyName: "MeasurementArea")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementAreaEnum.MAV)]
        public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonProperty(propertyName: "MeasurementMode")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementModeEnum.SCI)]
        public CM700dConst.CM700dMeasurementModeEnum MeasurementMode { get; set; }

        [JsonProperty(propertyName: "SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// V1 has no MeasurementType, so an object built from V1 data carries only the area, the
        /// mode and the id.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;

        public CM600dMeasurementConditionDTO_V1() : this(CM700dConst.CM700dMeasurementAreaEnum.MAV,
                                                                     CM700dConst.CM700dMeasurementModeEnum.SCI)
        {
        }

        public CM600dMeasurementConditionDTO_V1(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasurementModeEnum measurementMode)
        {
            MeasurementArea = measurementArea;
            MeasurementMode = measurementMode;
            SensorId = Resources.ModuleAlias;
        }
    }
}
