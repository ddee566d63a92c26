/*
 * Describes a gloss measurement in version 1 form: the measured value and the geometry used, added
 * on top of the properties and attribute kept by MeasuredColorBaseDTO_V1. The constructor passes
 * the PropertyCode-keyed properties and the attribute straight to that base, then sets the two
 * gloss fields.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorGloss")]
    public class ColorGlossDTO_V1 : MeasuredColorBaseDTO_V1, IPhysicalPropertyMeasurementDTO, IColorGlossDTO
    {
        [JsonProperty("Value")]
        public double Value { get; set; }
        /// <summary>
        /// Read and written through StringEnumConverterWithDefault, which is constructed with
        /// Deg20_20 as its argument.
        /// </summary>
        [JsonProperty("Geometry")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ColorGloss.GeometryEnum.Deg20_20)]
        public ColorGloss.GeometryEnum Geometry { get; set; }

        public ColorGlossDTO_V1(Dictionary<PropertyCode, IPropertyDTO> properties, DataAttribute attribute, double value, ColorGloss.GeometryEnum geometry) : base(properties, attribute)
        {
            Value = value;
            Geometry = geometry;
        }

        [JsonIgnore]
        private readonly int version = 1;

        [JsonIgnore]
        public override int Version
        {
            get { return version; }
        }
    }
}
