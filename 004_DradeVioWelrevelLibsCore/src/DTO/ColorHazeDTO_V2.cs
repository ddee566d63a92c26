/*
 * Describes a haze measurement in version 2 form, keeping the Value and HazeType fields and JSON
 * names of version 1. Only the base changes: properties come as a list of SpectrumPropertiesDTO_V1
 * and go to MeasuredColorBaseDTO_V2 rather than as a PropertyCode-keyed dictionary.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("ColorHaze")]
    public class ColorHazeDTO_V2 : MeasuredColorBaseDTO_V2, IPhysicalPropertyMeasurementDTO, IColorHazeDTO
    {
        [JsonProperty("Value")]
        public double Value { get; set; }
        [JsonProperty("HazeType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ColorHaze.HazeTypeEnum.ASTM_D1003_97_A)]
        public ColorHaze.HazeTypeEnum HazeType { get; set; }

        public ColorHazeDTO_V2(List<SpectrumPropertiesDTO_V1> properties, DataAttribute attribute, double value, ColorHaze.HazeTypeEnum htype) : base(properties, attribute)
        {
            Value = value;
            HazeType = htype;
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
