/*
 * Wraps an optional timestamp as a component-scoped property with a fixed property code, formats
 * it for display, and converts it to and from its version 1 DTO. FromDTO checks the DTO's Version
 * and concrete type and then copies only its value. ToDTO copies the ID, scope and value back out.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	public class WhiteCalibratedDate : PropertyBase<DateTimeOffset?>
	{
		/// <summary>
		/// A shared instance with a null value, built in the static constructor.
		/// </summary>
		public static readonly WhiteCalibratedDate NotAvailable;

		public override string DispString
		{
			get
			{
				if (!base.Value.HasValue)
				{
					return string.Empty;
				}
				return TheGlobalization.Default.Format(base.Value.Value, (string)null);
			}
		}

		/// <summary>
		/// Like DispString, this returns an empty string when no date is set, but it formats
		/// through FormatWithOffset instead.
		/// </summary>
		public string DispStringWithDateOffset
		{
			get
			{
				if (!base.Value.HasValue)
				{
					return string.Empty;
				}
				return TheGlobalization.Default.FormatWithOffset(base.Value.Value);
			}
		}

		public WhiteCalibratedDate(DateTimeOffset? value)
			: base(PropertyCode.WhiteCalibratedDate, PropertyScope.Component, value)
		{
		}

		public static WhiteCalibratedDate FromDTO(IWhiteCalibratedDateDTO dto)
		{
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException("WhiteCalibratedDate", "ReadIWhiteCalibratedDateDTO");
			}
			if (dto.Version == 1)
			{
				return FromDTO_V1(dto);
			}
			throw new NotImplementedException();
		}

		/// <summary>
		/// Requires the concrete V1 class, not just the interface. The DTO's ID and scope are
		/// dropped because the constructor always sets the WhiteCalibratedDate code and Component
		/// scope.
		/// </summary>
		private static WhiteCalibratedDate FromDTO_V1(IWhiteCalibratedDateDTO dto)
		{
			if (!(dto is WhiteCalibratedDateDTO_V1 whiteCalibratedDateDTO_V))
			{
				throw new InvalidReadDataApplicationException("WhiteCalibratedDate", "ReadWhiteCalibratedDateDTO_V1");
			}
			return new WhiteCalibratedDate(whiteCalibratedDateDTO_V.Value);
		}

		public IWhiteCalibratedDateDTO ToDTO()
		{
			return new WhiteCalibratedDateDTO_V1(base.ID, base.Scope, base.Value);
		}

		public override IPropertyDTO ToIPropertyDTO()
		{
			return ToDTO() as IPropertyDTO;
		}
		static WhiteCalibratedDate()
		{
			NotAvailable = new WhiteCalibratedDate(null);
		}
	}
}
