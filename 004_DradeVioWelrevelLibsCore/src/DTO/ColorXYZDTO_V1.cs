/*
 * Holds one measured color as tristimulus X, Y and Z values together with the observer, illuminant
 * and original color space they belong to. It sits on the version-1 measured-color base, which
 * takes a dictionary of property DTOs. The constructor stores every argument through its setter,
 * and each public setter stays open afterwards, so every value can be changed after construction.
 * No range or consistency check runs on any value.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorXYZ")]
    public class ColorXYZDTO_V1 : MeasuredColorBaseDTO_V1, IColorXYZDTO
    {
        public ColorXYZDTO_V1(Dictionary<PropertyCode, IPropertyDTO> properties, DataAttribute attribute,
                              ObserverEnum observer,
                              IlluminantEnum illuminant,
                              ColorSpaceEnum colorspace,
                              double x,
                              double y,
                              double z) : base(properties, attribute)
        {
            Observer = observer;
            Illuminant = illuminant;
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

        [JsonProperty("OriginalColorSpace")]
        [JsonConverter(typeof(Infrastructure.StringEnumConverterWithDefault), ColorSpaceEnum.None)]
        public ColorSpaceEnum OriginalColorSpace { get => originalColorSpace; set => originalColorSpace = value; }

        /// <summary>
        /// X, Y and Z are stored exactly as passed, with no range check, so negative or NaN values
        /// pass through unchanged.
        /// </summary>
        [JsonProperty("X")]
        public double X { get => x; set => this.x = value; }

        [JsonProperty("Y")]
        public double Y { get => y; set => this.y = value; }

        [JsonProperty("Z")]
        public double Z { get => z; set => this.z = value; }

        /// <summary>
        /// Ignored by JSON; returns 1, while ColorXYZDTO_V2, which shares the same base class and
        /// object id, returns 2.
        /// </summary>
        [JsonIgnore]
        public override int Version => 1;

        private ObserverEnum observer;
        private IlluminantEnum illuminant;
        private ColorSpaceEnum originalColorSpace;
        private double x;
        private double y;
        private double z;
    }
}
