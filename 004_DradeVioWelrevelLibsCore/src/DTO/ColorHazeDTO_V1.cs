/*
 * Describes a haze measurement in version 1 form: the measured value and the haze type, added to
 * the properties and attribute kept by MeasuredColorBaseDTO_V1. The constructor hands the
 * PropertyCode-keyed properties and the attribute to that base first, then sets the two haze
 * fields.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorHaze")]
    public class ColorHazeDTO_V1 : MeasuredColorBaseDTO_V1, IPhysicalPropertyMeasurementDTO, IColorHazeDTO
    {
        [JsonProperty("Value")]
        public double Value { get; set; }
        /// <summary>
        /// Read and written through StringEnumConverterWithDefault, which is constructed with
        /// ASTM_D1003_97_A as its argument.
        /// </summary>
        [JsonProperty("HazeType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ColorHaze.HazeTypeEnum.ASTM_D1003_97_A)]
        public ColorHaze.HazeTypeEnum HazeType { get; set; }

        public ColorHazeDTO_V1(Dictionary<PropertyCode, IPropertyDTO> properties, DataAttribute attribute, double value, ColorHaze.HazeTypeEnum htype) : base(properties, attribute)
        {
            Value = value;
            HazeType = htype;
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
