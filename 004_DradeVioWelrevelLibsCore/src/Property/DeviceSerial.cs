/*
 * Carries the device serial number as a free-text component property with a resource-based Unknown
 * default, read from and written to a version-1 DTO.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DeviceSerial : PropertyBase<string>
    {
        public DeviceSerial(string value) : base(PropertyCode.DeviceSerialNo, PropertyScope.Component, value)
        {
        }

        public static readonly DeviceSerial Unknown = new DeviceSerial(Resources.e_UNKNOWN);
        public override string DispString => Value;

        /// <summary>
        /// The implicit conversion returns the raw Value, so a serial can be passed straight to
        /// APIs that take a string.
        /// </summary>
        public static implicit operator string(DeviceSerial n) => n.Value;

        public static DeviceSerial FromDTO(IDeviceSerialDTO dto)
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

        private static DeviceSerial FromDTO_V1(IDeviceSerialDTO dto)
        {
            // The is check runs before v1 is dereferenced, turning a DTO of the wrong type into
            // InvalidReadDataApplicationException. Each read builds a new instance.
            var v1 = dto as DeviceSerialDTO_V1;
            if (!(dto is DeviceSerialDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.e_INVALID_CAST);
            }

            return new DeviceSerial(v1.Value);
        }
        public IDeviceSerialDTO ToDTO()
        {
            return new DeviceSerialDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
