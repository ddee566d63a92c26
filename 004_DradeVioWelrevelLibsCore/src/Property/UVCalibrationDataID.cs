/*
 * Wraps a single byte as a component-scoped property under the UVCalibrationDataID code, and
 * converts it to and from a versioned DTO. FromDTO checks for null and for version 1 before
 * building a new instance. ToDTO always writes version 1, so a value read back through FromDTO
 * comes out unchanged.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class UVCalibrationDataID : PropertyBase<byte>
    {
        public UVCalibrationDataID(byte value) :
            base(PropertyCode.UVCalibrationDataID, PropertyScope.Component, value)
        {
            DoInvariantCheck();
        }

        public override string DispString => Value.ToString();

        /// <summary>
        /// Lets the property be used where a byte is expected; passing null throws a
        /// NullReferenceException because Value is read directly.
        /// </summary>
        public static implicit operator byte(UVCalibrationDataID n)
        {
            return n.Value;
        }

        public static UVCalibrationDataID FromDTO(IUVCalibrationDataIDDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            // Only version 1 is readable; any other version number falls through to
            // NotImplementedException rather than the read-data exception.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        private static UVCalibrationDataID FromDTO_V1(IUVCalibrationDataIDDTO dto)
        {
            var concreteDTO = dto as UVCalibrationDataIDDTO_V1;
            if (!(dto is UVCalibrationDataIDDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            return new UVCalibrationDataID(concreteDTO.Value);
        }

        public IUVCalibrationDataIDDTO ToDTO()
        {
            return new UVCalibrationDataIDDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
