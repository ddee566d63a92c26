/*
 * Holds an optional timestamp with its property code and scope as a version 1 JSON object for
 * Newtonsoft.Json.
 */
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("CreatedDate")]
	public class CreatedDateDTO_V1 : IPropertyDTO, IWelrevelSerializable, ICreatedDateDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		/// <summary>
		/// Null means no date. A DateTimeOffset keeps its offset from UTC along with the instant.
		/// </summary>
		private DateTimeOffset? value;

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

		[JsonProperty("Value")]
		public DateTimeOffset? Value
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
		/// Newtonsoft.Json must use this constructor on read, binding ID, Scope and Value by
		/// parameter name. Version is set to 1 only here.
		/// </summary>
		public CreatedDateDTO_V1(PropertyCode iD, PropertyScope scope, DateTimeOffset? value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
