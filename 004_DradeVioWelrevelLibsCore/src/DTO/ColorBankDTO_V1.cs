/*
 * Holds one bank of XYZ color entries under the JSON key Colors; its version, fixed at 1, is not
 * serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorBank")]
    public class ColorBankDTO_V1 : IColorBankDTO
    {
        [JsonProperty("Colors")]
        public List<IColorXYZDTO> Colors { get; set; }
        /// <summary>
        /// Only constructor; the list reference is stored as given, and null is accepted.
        /// </summary>
        public ColorBankDTO_V1(List<IColorXYZDTO> colors)
        {
            Colors = colors;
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
