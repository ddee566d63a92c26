using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.DTO
{
    /// <summary>
    /// Measurement condition for CM-16d sensor
    /// Note: a type for multi-sensor is added to the DTO via WelrevelSerializationBinderBase.BindToType().
    /// When extending the DTO, a derived subclass should be created to avoid backward incompatibility issues
    /// See the 'MeasurementArea' property as an example
    /// </summary>
    [JsonObject("CM16dMeasurementCondition")]
    public class CM16dMeasurementConditionDTO_V1 : ICM16dMeasurementConditionDTO
    {
        private CM17dConst.CM17dMeasurementAreaEnum _measurementArea;
        private CM17dConst.CM17dSpecularComponentEnum _specularComponent;
        private CM17dConst.CM17dMeasurementModeEnum _measurementMode;
        private string _sensorId;

        /// <summary>
        /// The parameterless constructor gives the defaults a reader falls back on, and they match
        /// the per-property converter defaults: MAV, SCI, COLOR_ONLY and no minus output.
        /// </summary>
        public CM16dMeasurementConditionDTO_V1()
            : this(CM17dConst.CM17dMeasurementAreaEnum.MAV, CM17dConst.CM17dSpecularComponentEnum.SCI,
                CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, false)
        {
        }

        public CM16dMeasurementConditionDTO_V1(
            CM17dConst.CM17dMeasurementAreaEnum measurementArea,
            CM17dConst.CM17dSpecularComponentEnum specularComponent,
            CM17dConst.CM17dMeasurementModeEnum measurementMode, bool isOutputMinus)
        {
            this.MeasurementArea = measurementArea;
            this.SpecularComponent = specularComponent;
            this.MeasurementMode = measurementMode;
            // SensorId is a translated display name, so its stored value depends on the language
            // active when the object was created.
            this.SensorId = TheGlobalization.Default.T(Resources.CM17d_SensorNicName);
            // Version is JSON-ignored and get-only, so it is always 1 here and is never read back
            // from saved data.
            this.Version = 1;
            // IsOutputMinus has no converter default, so data saved without this field reads back
            // as false.
            this.IsOutputMinus = isOutputMinus;
        }

        /// <summary>
        /// If the stored string does not match an enum member, the converter default MAV is used
        /// instead of failing the read.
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
        /// SensorId is overwritten by whatever string was saved, even one in another language or
        /// null.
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
