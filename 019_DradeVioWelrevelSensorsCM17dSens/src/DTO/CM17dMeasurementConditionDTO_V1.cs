using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.DTO
{
    /// <summary>
    /// Measurement condition for CM-17d sensor
    /// Note: a type for multi-sensor is added to the DTO via WelrevelSerializationBinderBase.BindToType().
    /// When extending the DTO, a derived subclass should be created to avoid backward incompatibility issues
    /// See the 'MeasurementArea' property as an example
    /// </summary>
    [JsonObject("CM17dMeasurementCondition")]
    public class CM17dMeasurementConditionDTO_V1 : ICM17dMeasurementConditionDTO
    {
        private CM17dConst.CM17dMeasurementAreaEnum _measurementArea;
        private CM17dConst.CM17dSpecularComponentEnum _specularComponent;
        private CM17dConst.CM17dMeasurementModeEnum _measurementMode;
        private string _sensorId;

        /// <summary>
        /// These defaults match the per-property converter defaults, so a missing or unreadable
        /// field and a fresh object agree: MAV, SCI, COLOR_ONLY and no minus output.
        /// </summary>
        public CM17dMeasurementConditionDTO_V1()
            : this(CM17dConst.CM17dMeasurementAreaEnum.MAV, CM17dConst.CM17dSpecularComponentEnum.SCI,
                CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, false)
        {
        }

        public CM17dMeasurementConditionDTO_V1(
            CM17dConst.CM17dMeasurementAreaEnum measurementArea,
            CM17dConst.CM17dSpecularComponentEnum specularComponent,
            CM17dConst.CM17dMeasurementModeEnum measurementMode, bool isOutputMinus)
        {
            this.MeasurementArea = measurementArea;
            this.SpecularComponent = specularComponent;
            this.MeasurementMode = measurementMode;
            // The stored SensorId is the translated sensor name, so its value depends on the UI
            // language at creation time.
            this.SensorId = TheGlobalization.Default.T(Resources.CM17d_SensorName);
            // Version is get-only and JSON-ignored, so every instance reports 1, whatever the
            // saved data holds.
            this.Version = 1;
            // IsOutputMinus has no converter default, so older data without this field reads back
            // as false.
            this.IsOutputMinus = isOutputMinus;
        }

        /// <summary>
        /// Unknown or renamed enum strings fall back to MAV instead of throwing during the read.
        /// </summary>
        [JsonProperty("MeasurementArea")]
        [JsonConverter(typeof(StringEnumConverterWithDefault),
            CM17dConst.CM17dMeasurementAreaEnum.MAV)]
        public CM17dConst.CM17dMeasurementAreaEnum MeasurementArea
        {
            get => _measurementArea;
            set => _measurementArea = value;
        }

        [JsonProperty("SpecularComponent")]
        [JsonConverter(typeof(StringEnumConverterWithDefault),
            CM17dConst.CM17dSpecularComponentEnum.SCI)]
        public CM17dConst.CM17dSpecularComponentEnum SpecularComponent
        {
            get => _specularComponent;
            set => _specularComponent = value;
        }

        [JsonProperty("MeasurementMode")]
        [JsonConverter(typeof(StringEnumConverterWithDefault),
            CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY)]
        public CM17dConst.CM17dMeasurementModeEnum MeasurementMode
        {
            get => _measurementMode;
            set => _measurementMode = value;
        }

        /// <summary>
        /// SensorId is replaced by the saved string, which may be in another language or null.
        /// </summary>
        [JsonProperty("SensorId")]
        public string SensorId
        {
            get => _sensorId;
            set => _sensorId = value;
        }

        [JsonIgnore]
        public int Version { get; }

        /// <summary>
        /// Set to True if the data should be put in minus output. False if output in M0
        /// <para>Added in version 1.4.0</para>
        /// </summary>
        [JsonProperty("IsOutputMinus")]
        public bool IsOutputMinus { get; set; }
    }
}
