/*
 * Holds a string-valued property with its code and scope as a version 1 JSON object for
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("CalibrationHistoryID")]
	public class CalibrationHistoryIDDTO_V1 : IPropertyDTO, IWelrevelSerializable, ICalibrationHistoryIDDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		/// <summary>
		/// May be null; nothing here checks or trims it.
		/// </summary>
		private string value;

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
		public string Value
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
		/// This is the only constructor, so Newtonsoft.Json binds the ID, Scope and Value keys to
		/// iD, scope and value through it, and every instance gets version 1.
		/// </summary>
		public CalibrationHistoryIDDTO_V1(PropertyCode iD, PropertyScope scope, string value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
