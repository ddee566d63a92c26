/*
 * Serializable form, version 1, of a numeric user-defined info filter holding optional upper and
 * lower limits and the record it refers to.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    [JsonObject("NumericalUserDefinedInfoItem")]
    public class NumericalUserDefinedInfoItemDTO_V1 : INumericalUserDefinedInfoItemDTO
    {
        /// <summary>
        /// Parameter order is upper then lower, the reverse of NumericalSearchEvaluationItemDTO_V1,
        /// so positional callers must not swap them; the values are stored unchecked.
        /// </summary>
        public NumericalUserDefinedInfoItemDTO_V1(string name, double? upper, double? lower, IUserDefinedInformationRecordDTO record)
        {
            this.Name = name;
            this.Upper = upper;
            this.Lower = lower;
            this.Record = record;
        }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Upper")]
        public double? Upper { get; set; }

        [JsonProperty("Lower")]
        public double? Lower { get; set; }

        [JsonProperty("Record")]
        public IUserDefinedInformationRecordDTO Record { get; set; }

        /// <summary>
        /// Not serialized; always 1.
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
