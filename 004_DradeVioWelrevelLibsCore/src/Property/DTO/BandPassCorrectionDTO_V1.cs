/*
 * Holds an enum-valued property with its code and scope as a version 1 JSON object for
 * Newtonsoft.Json. ID, Scope and Value each go through StringEnumConverterWithDefault, and each
 * converter gets its own default member.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property.DTO
{
	[JsonObject("BandPassCorrection")]
	public class BandPassCorrectionDTO_V1 : IPropertyDTO, IWelrevelSerializable, IBandPassCorrectionDTO
	{
		private PropertyCode id;

		private PropertyScope scope;

		private BandPassCorrectionEnum value;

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
		/// Its converter gets BandPassCorrectionEnum.None, the same value the parameterless
		/// constructor uses.
		/// </summary>
		[JsonProperty("Value")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), new object[]
		{
			BandPassCorrectionEnum.None
		})]
		public BandPassCorrectionEnum Value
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
		/// Newtonsoft.Json chooses this constructor on read, so any key absent from the JSON keeps
		/// the value set here, and version becomes 1.
		/// </summary>
		public BandPassCorrectionDTO_V1()
			: this(PropertyCode.BandPassCorrection, PropertyScope.Component, BandPassCorrectionEnum.None)
		{
		}

		public BandPassCorrectionDTO_V1(PropertyCode iD, PropertyScope scope, BandPassCorrectionEnum value)
		{
			ID = iD;
			Scope = scope;
			Value = value;
			version = 1;
		}
	}
}
