/*
 * Wraps a list of color banks under the JSON key Banks; its version, fixed at 1, is not
 * serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorBankCollection")]
    public class ColorBankCollectionDTO_V1 : IColorBankCollectionDTO
    {
        [JsonProperty("Banks")]
        public List<IColorBankDTO> Banks { get; set; }
        /// <summary>
        /// Only constructor, so Newtonsoft.Json reads through it, matching banks to the Banks key.
        /// </summary>
        public ColorBankCollectionDTO_V1(List<IColorBankDTO> banks)
        {
            Banks = banks;
        }

        [JsonIgnore]
        private readonly int version = 1;

        [JsonIgnore]
        public int Version
        {
            get { return version; }
        }
    }
}
