/*
 * Groups a firmware description under one property ID and scope: an ISemanticVersionDTO alongside
 * a separate firmware string, each under its own JSON key. With no parameterless constructor,
 * deserialization maps the keys ID, Scope, SemanticVersion and FirmwareVersion onto the four
 * constructor parameters by name.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
    [JsonObject("DeviceFirmwareVersion")]
    public class DeviceFirmwareVersionDTO_V1 : IPropertyDTO, IWelrevelSerializable, IDeviceFirmwareVersionDTO
    {
        public DeviceFirmwareVersionDTO_V1(PropertyCode iD, PropertyScope scope, ISemanticVersionDTO semanticVersion, string firmwareVersion)
        {
            ID = iD;
            Scope = scope;
            SemanticVersion = semanticVersion;
            FirmwareVersion = firmwareVersion;
            Version = 1;
        }

        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyCode.Null)]
        [JsonProperty("ID")]
        public PropertyCode ID { get; set; }
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), PropertyScope.Component)]
        public PropertyScope Scope { get; set; }
        /// <summary>
        /// The property is typed as an interface, so the serialized properties are those of
        /// whatever concrete object is assigned at write time.
        /// </summary>
        [JsonProperty("SemanticVersion")]
        public ISemanticVersionDTO SemanticVersion { get; set; }
        [JsonProperty("FirmwareVersion")]
        public string FirmwareVersion { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }
}
