/*
 * Holds an integer property with its code and scope as a version 1 JSON object for
 * Newtonsoft.Json, defaulting to the AutoAverageTimes code, Component scope and a value of 1.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("AutoAverageTimes")]
	public class AutoAverageTimesDTO_V1 : IPropertyDTO, IWelrevelSerializable, IAutoAverageTimesDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		private int value;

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
		public int Value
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
		/// Newtonsoft.Json uses this constructor on read, so a JSON object with no Value key yields
		/// 1, not 0. The constructor chain also fixes version at 1, which is never serialized.
		/// </summary>
		public AutoAverageTimesDTO_V1()
			: this(PropertyCode.AutoAverageTimes, PropertyScope.Component, 1)
		{
		}

		public AutoAverageTimesDTO_V1(PropertyCode iD, PropertyScope scope, int value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
