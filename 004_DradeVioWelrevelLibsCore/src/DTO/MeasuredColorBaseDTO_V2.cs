/*
 * Abstract base for measured color data that is written to JSON as MeasuredColorBase and holds a
 * list of spectrum properties and a data attribute. Each subclass supplies its own Version, which
 * stays out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
	[JsonObject("MeasuredColorBase")]
	public abstract class MeasuredColorBaseDTO_V2 : IMeasuredColorBaseDTO
	{
		[JsonIgnore]
		public abstract int Version { get; }

		public MeasuredColorBaseDTO_V2([DisallowNull] List<SpectrumPropertiesDTO_V1> properties, [DisallowNull] DataAttribute attribute)
		{
			Properties = properties;
			Attribute = attribute;
		}

		[JsonProperty("Properties")]
		public List<SpectrumPropertiesDTO_V1> Properties { get; set; }

		[JsonProperty("Attribute")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), DataAttribute.Demo)]
		public DataAttribute Attribute { get; set; }
	}
}
