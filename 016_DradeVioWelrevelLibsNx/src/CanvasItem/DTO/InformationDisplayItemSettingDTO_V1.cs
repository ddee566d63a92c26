/*
 * Holds which information item a display item shows, as version-1 JSON data. The parameterless
 * constructor that Json.NET uses on read chains to the other one with SoftwareVersion.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject("InformationDisplayItem")]
    public class InformationDisplayItemSettingDTO_V1 : IInformationDisplayItemSettingDTO, IWelrevelSerializable
    {
        private InformationItemEnum _informationDisplayItem;
        private readonly int _version;

        public InformationDisplayItemSettingDTO_V1() : this(InformationItemEnum.SoftwareVersion)
        {
        }

        public InformationDisplayItemSettingDTO_V1(InformationItemEnum informationItem)
        {
            InformationDisplayItem = informationItem;
            _version = 1;
        }

        /// <summary>
        /// SoftwareVersion is also what the parameterless constructor sets, so JSON that lacks this
        /// field keeps SoftwareVersion.
        /// </summary>
        [JsonProperty("InformationItem")]
        [JsonConverter(typeof(StringEnumConverterWithDefault),
            InformationItemEnum.SoftwareVersion)]
        public InformationItemEnum InformationDisplayItem { get => _informationDisplayItem; set => _informationDisplayItem = value; }

        [JsonIgnore]
        public int Version => _version;
    }
}
