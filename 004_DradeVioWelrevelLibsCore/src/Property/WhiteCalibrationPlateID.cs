/*
 * Wraps a string as a component-scoped property with a fixed code. The value is shown as-is,
 * converts implicitly to string, and round-trips through its version 1 DTO. FromDTO rejects null,
 * any version other than 1, and any other implementation of the interface.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	public class WhiteCalibrationPlateID : PropertyBase<string>
	{
		public override string DispString => base.Value;

		public WhiteCalibrationPlateID(string value)
			: base(PropertyCode.WhiteCalibrationPlateID, PropertyScope.Component, value)
		{
		}

		/// <summary>
		/// Reads n.Value directly, so the operand must not be null.
		/// </summary>
		public static implicit operator string(WhiteCalibrationPlateID n)
		{
			return n.Value;
		}

		public static WhiteCalibrationPlateID FromDTO(IWhiteCalibrationPlateIDDTO dto)
		{
			if (dto == null)
			{
				throw new InvalidReadDataApplicationException("WhiteCalibrationPlateID", "ReadIWhiteCalibrationPlateIDDTO");
			}
			if (dto.Version == 1)
			{
				return FromDTO_V1(dto);
			}
			throw new NotImplementedException();
		}

		/// <summary>
		/// Only the DTO's Value is kept; the constructor always assigns the WhiteCalibrationPlateID
		/// code and Component scope.
		/// </summary>
		private static WhiteCalibrationPlateID FromDTO_V1(IWhiteCalibrationPlateIDDTO dto)
		{
			if (!(dto is WhiteCalibrationPlateIDDTO_V1 whiteCalibrationPlateIDDTO_V))
			{
				throw new InvalidReadDataApplicationException("WhiteCalibrationPlateID", "ReadWhiteCalibrationPlateIDDTO_V1");
			}
			return new WhiteCalibrationPlateID(whiteCalibrationPlateIDDTO_V.Value);
		}

		public IWhiteCalibrationPlateIDDTO ToDTO()
		{
			return new WhiteCalibrationPlateIDDTO_V1(base.ID, base.Scope, base.Value);
		}

		public override IPropertyDTO ToIPropertyDTO()
		{
			return ToDTO() as IPropertyDTO;
		}
	}
}
