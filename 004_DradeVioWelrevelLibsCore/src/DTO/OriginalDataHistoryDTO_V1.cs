/*
 * Records which data was the original, when it was updated and by whom. It is written to JSON as
 * OriginalDataHistory, with Version fixed at 1 and left out.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("OriginalDataHistory")]
    public class OriginalDataHistoryDTO_V1 : IOriginalDataHistoryDTO
    {
        public OriginalDataHistoryDTO_V1([DisallowNull] IDataGUIDDTO originalData, DateTimeOffset updatedDate, string updatedBy)
        {
            OriginalData = originalData;
            // DateTimeOffset keeps the UTC offset together with the time.
            UpdatedDate = updatedDate;
            // Unlike originalData, this parameter carries no DisallowNull attribute and is stored
            // without any check.
            UpdatedBy = updatedBy;
            Version = 1;
        }

        [JsonProperty("OriginalData")]
        public IDataGUIDDTO OriginalData { get; set; }

        [JsonProperty("UpdatedDate")]
        public DateTimeOffset UpdatedDate { get; set; }

        [JsonProperty("UpdatedBy")]
        public string UpdatedBy { get; set; }

        [JsonIgnore]
        public int Version { get; }
    }
}
