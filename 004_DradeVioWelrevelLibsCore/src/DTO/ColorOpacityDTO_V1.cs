/*
 * Holds one opacity result as a serializable record: a numeric value plus the opacity type, on top
 * of the shared measured-color data passed to the version-1 base as a dictionary keyed by
 * PropertyCode. The constructor only routes its arguments through the property setters, so any
 * logic later added to a setter also runs during construction.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorOpacity")]
    public class ColorOpacityDTO_V1 : MeasuredColorBaseDTO_V1, IColorOpacityDTO
    {
        public ColorOpacityDTO_V1(Dictionary<PropertyCode, IPropertyDTO> properties, DataAttribute attribute,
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
        /// Excluded from JSON, so the version is known from the class chosen, not read from the
        /// payload.
        /// </summary>
        [JsonIgnore]
        public override int Version => 1;

        private double value;
        private ColorOpacity.OpacityTypeEnum opacityTypeEnum;
    }
}
