/*
 * Carries a device temperature as a double component property, converted to and from a version-1
 * DTO.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DeviceTemperature : PropertyBase<double>
    {
        /// <summary>
        /// Accepts any double, with no range check.
        /// </summary>
        public DeviceTemperature(double value) : base(PropertyCode.DeviceTemperature, PropertyScope.Component, value)
        {
        }

        /// <summary>
        /// Uses double.ToString() with the current culture, so 36.5 may appear as "36,5"; no unit
        /// or rounding is applied.
        /// </summary>
        public override string DispString => Value.ToString();

        /// <summary>
        /// The implicit conversion exposes the raw number for arithmetic.
        /// </summary>
        public static implicit operator double(DeviceTemperature n) => n.Value;

        public static DeviceTemperature FromDTO(IDeviceTemperatureDTO dto)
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

        private static DeviceTemperature FromDTO_V1(IDeviceTemperatureDTO dto)
        {
            // Checked before use, so a DTO of another type throws
            // InvalidReadDataApplicationException.
            var v1 = dto as DeviceTemperatureDTO_V1;
            if (!(dto is DeviceTemperatureDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.e_INVALID_CAST);
            }

            return new DeviceTemperature(v1.Value);
        }
        public IDeviceTemperatureDTO ToDTO()
        {
            return new DeviceTemperatureDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
