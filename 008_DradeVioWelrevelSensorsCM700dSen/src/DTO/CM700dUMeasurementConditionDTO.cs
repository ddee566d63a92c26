/*
 * Holds the CM700dU measurement settings in a V1 and a V2 class that share the JSON id
 * "CM700dUMeasurementCondition". V2 also carries the measurement type. The parameterless
 * constructors supply USAV and SCI, and in V2 also Reflectance. Unlike the CM600d and CM700d
 * classes, both set SensorId from Resources.UModuleAlias, so this sensor reports its own alias.
 * Json.NET creates objects through the parameterless constructor and then assigns only the
 * properties found in the JSON, so anything absent keeps these defaults, including the id.
 */
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using MethodDecorator.Fody.Interfaces;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO
{
    [JsonObject("CM700dUMeasurementCondition")]
    public class CM700dUMeasurementConditionDTO_V2 : ICM700dUMeasurementConditionDTO
    {
        /// <summary>
        /// The converter is given USAV, which matches the constructor default for this sensor.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementAreaEnum.USAV)]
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

        [JsonIgnore]
        public int Version => 2;

        public CM700dUMeasurementConditionDTO_V2() : this(CM700dConst.CM700dMeasurementAreaEnum.USAV, 
                                                          CM700dConst.CM700dMeasurementModeEnum.SCI, 
                                                          CM700dConst.CM700dMeasurementTypeEnum.Reflectance)
        {
        }

        public CM700dUMeasurementConditionDTO_V2(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasurementModeEnum measurementMode, CM700dConst.CM700dMeasurementTypeEnum measType)
        {
            MeasurementArea = measurementArea;
            MeasurementMode = measurementMode;
            MeasurementType = measType;
            // This sets UModuleAlias and not ModuleAlias, which separates these objects from the
            // CM700d and CM600d ones.
            SensorId = Resources.UModuleAlias;
        }
    }

    [JsonObject("CM700dUMeasurementCondition")]
    public class CM700dUMeasurementConditionDTO_V1 : ICM700dUMeasurementConditionDTO
    {
        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementAreaEnum.USAV)]
        [JsonProperty(propertyName: "MeasurementArea")]
        public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea { get; set; }

        [JsonConverter(typeof(StringEnumConverterWithDefault), CM700dConst.CM700dMeasurementModeEnum.SCI)]
        [JsonProperty(propertyName: "MeasurementMode")]
        public CM700dConst.CM700dMeasurementModeEnum MeasurementMode { get; set; }

        [JsonProperty(propertyName: "SensorId")]
        public string SensorId { get; set; }

        /// <summary>
        /// Not serialized, so a V1 payload and a V2 payload differ only in their bound type and the
        /// presence of MeasurementType.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;

        public CM700dUMeasurementConditionDTO_V1() : this(CM700dConst.CM700dMeasurementAreaEnum.USAV,
                                                                     CM700dConst.CM700dMeasurementModeEnum.SCI)
        {
        }

        public CM700dUMeasurementConditionDTO_V1(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasurementModeEnum measurementMode)
        {
            MeasurementArea = measurementArea;
            MeasurementMode = measurementMode;
            SensorId = Resources.UModuleAlias;
        }
    }
}
