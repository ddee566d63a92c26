/*
 * Serializable form, version 1, of a search range choice: the text shown for it and the range area
 * value.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using System;

    [JsonObject("SearchRangeItem")]
    public class SearchRangeItemDTO_V1 : ISearchRangeItemDTO
    {
        public SearchRangeItemDTO_V1(string dispstring, SearchRangeAreaEnum area)
        {
            this.DispString = dispstring;
            this.ItemValue = area;
        }

        [JsonProperty("DispString")]
        public string DispString { get; set; }

        /// <summary>
        /// Read and written through StringEnumConverterWithDefault, constructed with
        /// SearchRangeAreaEnum.AllData as its argument.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), SearchRangeAreaEnum.AllData)]
        [JsonProperty("ItemValue")]
        public SearchRangeAreaEnum ItemValue { get; set; }

        /// <summary>
        /// Not in the JSON; fixed at 1.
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
