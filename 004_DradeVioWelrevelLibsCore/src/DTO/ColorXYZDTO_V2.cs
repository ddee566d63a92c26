/*
 * Holds the same tristimulus color as ColorXYZDTO_V1 and still uses the version-1,
 * dictionary-based measured-color base, adding only UserIlluminantGuid next to the illuminant. The
 * constructor assigns every argument through its setter in parameter order. The only differences
 * in shape between the two versions are that string and the Version value. Both classes use the
 * JSON object id ColorXYZ.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorXYZ")]
    public class ColorXYZDTO_V2 : MeasuredColorBaseDTO_V1, IColorXYZDTO
    {
        public ColorXYZDTO_V2(Dictionary<PropertyCode, IPropertyDTO> properties, DataAttribute attribute,
                              ObserverEnum observer,
                              IlluminantEnum illuminant,
                              string userIlluminantGuid,
                              ColorSpaceEnum colorspace,
                              double x,
                              double y,
                              double z) : base(properties, attribute)
        {
            Observer = observer;
            Illuminant = illuminant;
            UserIlluminantGuid = userIlluminantGuid;
            OriginalColorSpace = colorspace;
            X = x;
            Y = y;
            Z = z;
        }

        [JsonProperty("Observer")]
        [JsonConverter(typeof(Infrastructure.StringEnumConverterWithDefault), ObserverEnum.Unknown)]
        public ObserverEnum Observer { get => observer; set => observer = value; }

        [JsonProperty("Illuminant")]
        [JsonConverter(typeof(Infrastructure.StringEnumConverterWithDefault), IlluminantEnum.NONE)]
        public IlluminantEnum Illuminant { get => illuminant; set => this.illuminant = value; }

        /// <summary>
        /// Kept as a plain string with no converter: nothing here parses or checks it, and a null
        /// argument is stored as null and written as a JSON null unless the serializer settings say
        /// otherwise.
        /// </summary>
        [JsonProperty("UserIlluminantGuid")]
        public string UserIlluminantGuid { get => userIlluminantGuid; set => userIlluminantGuid = value; }

        [JsonProperty("OriginalColorSpace")]
        [JsonConverter(typeof(Infrastructure.StringEnumConverterWithDefault), ColorSpaceEnum.None)]
        public ColorSpaceEnum OriginalColorSpace { get => originalColorSpace; set => originalColorSpace = value; }

        [JsonProperty("X")]
        public double X { get => x; set => this.x = value; }

        [JsonProperty("Y")]
        public double Y { get => y; set => this.y = value; }

        [JsonProperty("Z")]
        public double Z { get => z; set => this.z = value; }

        /// <summary>
        /// Excluded from JSON; the 2 here is what separates this class from ColorXYZDTO_V1, since
        /// their base and object id are the same.
        /// </summary>
        [JsonIgnore]
        public override int Version => 2;

        private ObserverEnum observer;
        private IlluminantEnum illuminant;
        private string userIlluminantGuid;
        private ColorSpaceEnum originalColorSpace;
        private double x;
        private double y;
        private double z;
    }
}
