/*
 * Holds a byte-valued property with its code and scope as a version 1 JSON object for
 * Newtonsoft.Json. Instances start with the AnnualCalibrationID code, Component scope and a value
 * of 0 unless the JSON or the caller supplies others.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("AnnualCalibrationID")]
	public class AnnualCalibrationIDDTO_V1 : IPropertyDTO, IWelrevelSerializable, IAnnualCalibrationIDDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		/// <summary>
		/// Limited to 0 through 255.
		/// </summary>
		private byte value;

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
		public byte Value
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
		/// Newtonsoft.Json prefers this public parameterless constructor, so any key missing from
		/// the JSON keeps these defaults, and version is still set to 1.
		/// </summary>
		public AnnualCalibrationIDDTO_V1()
			: this(PropertyCode.AnnualCalibrationID, PropertyScope.Component, 0)
		{
		}

		public AnnualCalibrationIDDTO_V1(PropertyCode iD, PropertyScope scope, byte value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
