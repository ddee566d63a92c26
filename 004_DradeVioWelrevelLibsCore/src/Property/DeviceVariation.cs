/*
 * Holds a device variation string as a component property, converts it to and from a version-1
 * DTO, and lets callers test it against a given variation with IsMatched.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DeviceVariation : PropertyBase<string>
    {
        public DeviceVariation(string value) : base(PropertyCode.DeviceVariation, PropertyScope.Component, value)
        {
        }

        /// <summary>
        /// A placeholder with no variation text. Like the other text properties, it is not restored
        /// by reference after a DTO round trip.
        /// </summary>
        public static readonly DeviceVariation NotAvailable = new DeviceVariation(string.Empty);
        public override string DispString => Value;

        public static implicit operator string(DeviceVariation n) => n.Value;

        public static DeviceVariation FromDTO(IDeviceVariationDTO dto)
        {
            if (null == dto)
            {
                throw new InvalidReadDataApplicationException(Resources.DTO_IS_NUL_ERR_MSG);
            }
            else if (1 == dto.Version)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static DeviceVariation FromDTO_V1(IDeviceVariationDTO dto)
        {
            // The is check comes before any use of v1, so a DTO of the wrong type throws
            // InvalidReadDataApplicationException.
            var v1 = dto as DeviceVariationDTO_V1;
            if (!(dto is DeviceVariationDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.e_INVALID_CAST);
            }
            return new DeviceVariation(v1.Value);
        }

        public IDeviceVariationDTO ToDTO()
        {
            return new DeviceVariationDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }

        /// <summary>
        /// String equality here is ordinal and case-sensitive, so "A1" does not match "a1".
        /// </summary>
        public bool IsMatched(string variation)
        {
            return Value == variation;
        }
    }
}
