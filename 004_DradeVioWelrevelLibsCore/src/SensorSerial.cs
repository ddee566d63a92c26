/*
 * Wraps a sensor serial number string as a Component-scope property with code SerialNo. It
 * converts that string to and from a version-1 DTO, and to a DeviceSerial carrying the same
 * string.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class SensorSerial : PropertyBase<string >
    {
        /// <summary>
        /// Shared placeholder instance for a serial that is not known.
        /// </summary>
        public static readonly SensorSerial Unknown = new SensorSerial(  "ND1-UNKNOWN");
        public SensorSerial(string value) : base(PropertyCode.SerialNo, PropertyScope.Component, value) { }
        public override string DispString => Value;

        /// <summary>
        /// Lets a SensorSerial be used wherever a string is expected, yielding its Value.
        /// </summary>
        public static implicit operator string(SensorSerial n) { return n.Value; }

        public DeviceSerial ConvertToDeviceSerial()
        {
            return new DeviceSerial(Value);
        }

        public static SensorSerial FromDTO(ISensorSerialDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("Invalid DTO <null>", "");
            }

            // Only version 1 is readable; other versions throw NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);

                default:
                    throw new NotImplementedException();
            }
        }

        private static SensorSerial FromDTO_V1(ISensorSerialDTO dto)
        {
            var d = dto as SensorSerialDTO_V1;
            if(!(dto is SensorSerialDTO_V1))
            {
                throw new InvalidReadDataApplicationException("Invalid SensorSerialDTO_V1", "");
            }

            // Only Value is read from the DTO; code and scope are always reset by the constructor.
            return new SensorSerial(d.Value);
        }

        public ISensorSerialDTO ToDTO()
        {
            return new SensorSerialDTO_V1(this.ID, this.Scope, this.Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            // The as cast yields null if the DTO type does not implement IPropertyDTO.
            return ToDTO() as IPropertyDTO;
        }
    }
}
