/*
 * Describes a gloss measurement in version 2 form, with the same Value and Geometry fields and
 * JSON names as version 1. The difference lies in the base: properties arrive as a list of
 * SpectrumPropertiesDTO_V1 rather than a dictionary keyed by PropertyCode, and go to
 * MeasuredColorBaseDTO_V2.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorGloss")]
    public class ColorGlossDTO_V2 : MeasuredColorBaseDTO_V2, IPhysicalPropertyMeasurementDTO, IColorGlossDTO
    {
        [JsonProperty("Value")]
        public double Value { get; set; }
        [JsonProperty("Geometry")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ColorGloss.GeometryEnum.Deg20_20)]
        public ColorGloss.GeometryEnum Geometry { get; set; }

        public ColorGlossDTO_V2(List<SpectrumPropertiesDTO_V1> properties, DataAttribute attribute, double value, ColorGloss.GeometryEnum geometry) : base(properties, attribute)
        {
            Value = value;
            Geometry = geometry;
        }

        [JsonIgnore]
        private readonly int version = 2;

        /// <summary>
        /// Returns 2, overriding the base member; marked JsonIgnore, so it stays out of the JSON.
        /// </summary>
        [JsonIgnore]
        public override int Version
        {
            get { return version; }
        }
    }
}
