/*
 * Carries a QC Judgement value with its property code and scope for Json.NET, writing the enums as
 * names. Version is fixed at 1 and not serialized.
 */
namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    using System.Diagnostics.CodeAnalysis;
    using Newtonsoft.Json;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Infrastructure;

    /// <summary>
    /// DTO for PropertyType: VisualJudgement
    /// </summary>
    [JsonObject("VisualJudgement")]
    public class VisualJudgementDTO_V1 : IPropertyDTO, IWelrevelSerializable, IVisualJudgementDTO
    {
        /// <summary>
        /// The scope seed here is Data, so a record without a Scope field reads back as Data.
        /// Component is only the default passed to the Scope converter.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public VisualJudgementDTO_V1() : this(PropertyCode.VisualJudgement, PropertyScope.Data, Judgement.NotApplicable) 
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="VisualJudgementDTO_V1"/>.
        /// </summary>
        [SuppressMessage("Usage", "CA2214:Do not call overridable methods in constructors", Justification = "Serialzer/Desiralizer")]
        public VisualJudgementDTO_V1(PropertyCode iD, PropertyScope scope, Judgement value) 
        {
            this.ID = iD;
            this.Scope = scope;
            this.Value = value;
            this.Version = 1;
        }

        [JsonProperty("ID"), JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        public PropertyCode ID { get; set; }

        [JsonProperty("Scope"), JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }

        /// <summary>
        /// Written as the enum's name, and NotApplicable is both the parameterless seed and the
        /// default given to the converter.
        /// </summary>
        [JsonProperty("Value"), JsonConverter(typeof(StringEnumConverterWithDefault), Judgement.NotApplicable)]
        public Judgement Value { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
