/*
 * Same opacity record as ColorOpacityDTO_V1, but the shared measured-color data reaches the
 * version-2 base as a list of SpectrumPropertiesDTO_V1 instead of a dictionary. Both classes carry
 * the JSON object id ColorOpacity and implement IColorOpacityDTO, so callers can handle either
 * version through that interface.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorOpacity")]
    public class ColorOpacityDTO_V2 : MeasuredColorBaseDTO_V2, IColorOpacityDTO
    {
        public ColorOpacityDTO_V2(List<SpectrumPropertiesDTO_V1> properties, DataAttribute attribute,
                             double value,
                             ColorOpacity.OpacityTypeEnum otype)
            : base(properties, attribute)
        {
            Value = value;
            OpacityType = otype;
        }

        [JsonProperty("Value")]
        public double Value { get => value; set => this.value = value; }

        [JsonProperty("OpacityType")]
        [JsonConverter(typeof(Infrastructure.StringEnumConverterWithDefault), ColorOpacity.OpacityTypeEnum.ISO_2471)]
        public ColorOpacity.OpacityTypeEnum OpacityType { get => opacityTypeEnum; set => opacityTypeEnum = value; }

        /// <summary>
        /// Not serialized; returns 2 to tell this list-based shape apart from the version-1 class.
        /// </summary>
        [JsonIgnore]
        public override int Version => 2;

        private double value;
        private ColorOpacity.OpacityTypeEnum opacityTypeEnum;
    }
}
