/*
 * Serializable form, version 1, of a search evaluation item that matches a text value under a
 * string search condition, with the list item it came from.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    [JsonObject("StringSearchEvaluationItem")]
    public class StringSearchEvaluationItemDTO_V1 : IStringSearchEvaluationItemDTO
    {
        /// <summary>
        /// Parameterless construction leaves name, value and original item null and sets the
        /// condition to Contain.
        /// </summary>
        public StringSearchEvaluationItemDTO_V1() : this(null, null, Core.QC.StringSearchCondition.Contain, null) { }   

        public StringSearchEvaluationItemDTO_V1(string name, string value, StringSearchCondition condition, IListItemDTO listItemDTO)
        {
            this.Name = name;
            this.Value = value;
            this.StringSearchCondition = condition;
            this.OriginalItem = listItemDTO;
        }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        /// <summary>
        /// StringEnumConverterWithDefault is constructed with Contain, the same value the
        /// parameterless constructor uses.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), Core.QC.StringSearchCondition.Contain)]
        [JsonProperty("StringSearchCondition")]
        public StringSearchCondition StringSearchCondition { get; set; }

        [JsonProperty("OriginalItem")]
        public IListItemDTO OriginalItem { get; set; }

        /// <summary>
        /// Excluded from JSON; always returns 1.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                return serialization_version;
            }
        }

        private readonly int serialization_version = 1;
    }
}
