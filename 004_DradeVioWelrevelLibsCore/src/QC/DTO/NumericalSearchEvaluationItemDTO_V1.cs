/*
 * Serializable form, version 1, of a search evaluation item that bounds a numeric value by an
 * optional lower and upper limit, with the list item it came from.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    [JsonObject("NumericalSearchEvaluationItem")]
    public class NumericalSearchEvaluationItemDTO_V1 : INumericalSearchEvaluationItemDTO
    {
        /// <summary>
        /// There is no parameterless constructor; lower comes before upper, and all four values are
        /// stored as given, with no check that lower is below upper.
        /// </summary>
        public NumericalSearchEvaluationItemDTO_V1(string name, double? lower, double? upper, IListItemDTO item)
        {
            this.Name = name;
            this.Lower = lower;
            this.Upper = upper;
            this.OriginalItem = item;
        }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("Lower")]
        public double? Lower { get; set; }

        [JsonProperty("Upper")]
        public double? Upper { get; set; }

        [JsonProperty("OriginalItem")]
        public IListItemDTO OriginalItem { get; set; }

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
