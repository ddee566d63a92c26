/*
 * Holds a string-valued property with its code and scope as a version 1 JSON object for
 * Newtonsoft.Json.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("CreateUserID")]
	public class CreateUserIDDTO_V1 : IPropertyDTO, IWelrevelSerializable, ICreateUserIDDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		/// <summary>
		/// Nothing here checks the value, so null or empty strings pass through unchanged.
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
		/// Newtonsoft.Json uses this constructor on read because it is the only one, matching keys
		/// to parameters by name. Version is always 1.
		/// </summary>
		public CreateUserIDDTO_V1(PropertyCode iD, PropertyScope scope, string value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
