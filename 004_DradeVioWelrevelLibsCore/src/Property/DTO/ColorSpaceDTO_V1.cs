/*
 * Holds a color-space enum property with its code and scope as a version 1 JSON object for
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("ColorSpace")]
	public class ColorSpaceDTO_V1 : IPropertyDTO, IWelrevelSerializable, IColorSpaceDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		private ColorSpaceEnum value;

		private readonly int version;

		[JsonProperty("ID")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), new object[]
		{
			PropertyCode.Null
		})]
		public PropertyCode ID
		{
			get
			{
				return id;
			}
			set
			{
				id = value;
			}
		}

		[JsonConverter(typeof(StringEnumConverterWithDefault), new object[]
		{
			PropertyScope.Component
		})]
		[JsonProperty("Scope")]
		public PropertyScope Scope
		{
			get
			{
				return scope;
			}
			set
			{
				scope = value;
			}
		}

		/// <summary>
		/// The converter receives ColorSpaceEnum.None, which differs from the Lab value the
		/// parameterless constructor sets.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverterWithDefault), new object[]
		{
			ColorSpaceEnum.None
		})]
		[JsonProperty("Value")]
		public ColorSpaceEnum Value
		{
			get
			{
				return value;
			}
			set
			{
				this.value = value;
			}
		}

		[JsonIgnore]
		public int Version => version;

		/// <summary>
		/// Newtonsoft.Json reads through this constructor, so a JSON object with no Value key
		/// yields Lab. Version is fixed at 1 here because it is never serialized.
		/// </summary>
		public ColorSpaceDTO_V1()
			: this(PropertyCode.ColorSpace, PropertyScope.Component, ColorSpaceEnum.Lab)
		{
		}

		public ColorSpaceDTO_V1(PropertyCode iD, PropertyScope scope, ColorSpaceEnum value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
