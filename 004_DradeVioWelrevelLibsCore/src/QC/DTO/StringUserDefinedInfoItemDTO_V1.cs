/*
 * Serializable form, version 1, of a user-defined info filter that matches a text value under a
 * string search condition, tied to a user-defined information record.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    [JsonObject("StringUserDefinedInfoItem")]
    public class StringUserDefinedInfoItemDTO_V1 : IStringUserDefinedInfoItemDTO
    {
        /// <summary>
        /// There is no parameterless constructor; the record is assigned before the condition,
        /// which is harmless since each setter only stores its value.
        /// </summary>
        public StringUserDefinedInfoItemDTO_V1(string name, string value, StringSearchCondition condition, IUserDefinedInformationRecordDTO recordDTO)
        {
            this.Name = name;
            this.Value = value;
            this.Record = recordDTO;
            this.StringSearchCondition = condition;
        }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Value")]
        public string Value { get; set; }

        /// <summary>
        /// Uses StringEnumConverterWithDefault with Contain as its argument, as the string search
        /// evaluation item does.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), Core.QC.StringSearchCondition.Contain)]
        [JsonProperty("StringSearchCondition")]
        public StringSearchCondition StringSearchCondition { get; set; }

        [JsonProperty("Record")]
        public IUserDefinedInformationRecordDTO Record { get; set; }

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
