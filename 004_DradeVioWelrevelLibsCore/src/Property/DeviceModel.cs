/*
 * Wraps the device model name as a free-text component property with a resource-based Unknown
 * default. FromDTO accepts only a version-1 DTO, and ToDTO writes the same shape back.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DeviceModel : PropertyBase<string>
    {
        public DeviceModel(string value) : base(PropertyCode.DeviceModel, PropertyScope.Component, value)
        {
        }

        /// <summary>
        /// A shared placeholder whose Value is the resource text. After a DTO round trip it comes
        /// back as a new instance with the same text, not as this field.
        /// </summary>
        public static readonly DeviceModel Unknown = new DeviceModel(Resources.e_UNKNOWN);
        public override string DispString => Value;

        public static implicit operator string(DeviceModel n) => n.Value;

        public static DeviceModel FromDTO(IDeviceModelDTO dto)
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

        private static DeviceModel FromDTO_V1(IDeviceModelDTO dto)
        {
            // Checked before v1 is read, so a DTO of the wrong type throws
            // InvalidReadDataApplicationException.
            var v1 = dto as DeviceModelDTO_V1;
            if (!(dto is DeviceModelDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.e_INVALID_CAST);
            }

            return new DeviceModel(v1.Value);
        }

        public IDeviceModelDTO ToDTO()
        {
            return new DeviceModelDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
