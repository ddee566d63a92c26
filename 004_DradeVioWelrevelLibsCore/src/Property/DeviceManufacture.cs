/*
 * Wraps the manufacturer name as a free-text component property, with DradeVio as a shared default
 * taken from resources, and converts it to and from a version-1 DTO.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DeviceManufacture : PropertyBase<string>
    {
        public DeviceManufacture(string value) : base(PropertyCode.DeviceManufacture, PropertyScope.Component, value)
        {
        }

        public static readonly DeviceManufacture DradeVio = new DeviceManufacture(Resources.e_MANUFACTURE_KM);
        public override string DispString => Value;

        /// <summary>
        /// Lets the property be used wherever a string is expected, yielding the raw Value.
        /// </summary>
        public static implicit operator string(DeviceManufacture n) => n.Value;
        public static DeviceManufacture FromDTO(IDeviceManufactureDTO dto)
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

        /// <summary>
        /// The type check guards the use of v1, so a DTO of another type throws
        /// InvalidReadDataApplicationException. Unlike the enum-backed properties, each read
        /// creates a new instance.
        /// </summary>
        private static DeviceManufacture FromDTO_V1(IDeviceManufactureDTO dto)
        {
            var v1 = dto as DeviceManufactureDTO_V1;
            if (!(dto is DeviceManufactureDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.e_INVALID_CAST);
            }
            return new DeviceManufacture(v1.Value);
        }
        public IDeviceManufactureDTO ToDTO()
        {
            return new DeviceManufactureDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
