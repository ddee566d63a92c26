/*
 * Holds an optional timestamp with its property code and scope as a version 1 JSON object for
 * Newtonsoft.Json.
 */
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("CalibratedDate")]
	public class CalibratedDateDTO_V1 : IPropertyDTO, IWelrevelSerializable, ICalibratedDateDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		/// <summary>
		/// Null stands for no date.
		/// </summary>
		private DateTimeOffset? value;

		private readonly int version;

		[JsonConverter(typeof(StringEnumConverterWithDefault), new object[]
		{
			PropertyCode.Null
		})]
		[JsonProperty("ID")]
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

		[JsonProperty("Scope")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), new object[]
		{
			PropertyScope.Component
		})]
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
		/// With no parameterless constructor, Newtonsoft.Json calls this one on read and binds the
		/// ID, Scope and Value keys to the parameters by name. Version is JsonIgnore'd and is set
		/// to 1 only here.
		/// </summary>
		public CalibratedDateDTO_V1(PropertyCode iD, PropertyScope scope, DateTimeOffset? value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
