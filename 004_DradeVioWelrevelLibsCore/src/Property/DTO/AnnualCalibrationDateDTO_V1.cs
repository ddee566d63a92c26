/*
 * Holds one date-valued property, with its property code, scope and an optional timestamp, as a
 * version 1 JSON object for Newtonsoft.Json.
 */
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("AnnualCalibrationDate")]
	public class AnnualCalibrationDateDTO_V1 : IPropertyDTO, IWelrevelSerializable, IAnnualCalibrationDateDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		private DateTimeOffset? value;

		private readonly int version;

		/// <summary>
		/// The converter gets PropertyCode.Null as its constructor argument.
		/// </summary>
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
		/// Newtonsoft.Json uses this constructor on read because it is the only one, matching the
		/// ID, Scope and Value keys to iD, scope and value by name. Version is never serialized and
		/// is fixed at 1 here.
		/// </summary>
		public AnnualCalibrationDateDTO_V1(PropertyCode iD, PropertyScope scope, DateTimeOffset? value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
