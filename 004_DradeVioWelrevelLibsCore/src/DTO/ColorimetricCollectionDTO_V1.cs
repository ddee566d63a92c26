/*
 * Wraps a list of colorimetric entries under the JSON key Colorimetric; its version, fixed at 1,
 * is not serialized.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorimetricCollection")]
    public class ColorimetricCollectionDTO_V1 : IColorimetricCollectionDTO
    {
        [JsonProperty("Colorimetric")]
        public List<IColorimetricDTO> Colorimetric { get; set; }
        /// <summary>
        /// Only constructor, so Newtonsoft.Json reads through it, matching colorimetric to the
        /// Colorimetric key; the list is kept as given.
        /// </summary>
        public ColorimetricCollectionDTO_V1(List<IColorimetricDTO> colorimetric)
        {
            Colorimetric = colorimetric;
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
