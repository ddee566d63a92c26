/*
 * Wraps a humidity reading as a component-scoped double property, with an implicit conversion back
 * to double. It round-trips through a version-1 DTO: FromDTO rejects null and unknown versions and
 * checks the concrete DTO class before it copies the value.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	public class DeviceEnvironmentHumidity : PropertyBase<double>
    {
        //----------------------------------------------------------------------
        // forward constructors, constants
        public DeviceEnvironmentHumidity(double value) : base(PropertyCode.DeviceEnvironmentHumidity, PropertyScope.Component, value) { }
        /// <summary>
        /// Formats with the current culture and no fixed precision, so 45.5 shows as "45,5" under a
        /// culture that uses a decimal comma.
        /// </summary>
        public override string DispString { get { return Value.ToString(); } }

        //----------------------------------------------------------------------
        // conversion operators
        public static implicit operator double(DeviceEnvironmentHumidity n) { return n.Value; }

        // conversion -> static functions
        public static DeviceEnvironmentHumidity FromDTO(IDeviceEnvironmentHumidityDTO dto) {
            if(dto == null) { throw new InvalidReadDataApplicationException(Resources.ArgumentIsInvalidNull_1, ""); }
            if(dto.Version == 1) { return FromDTO_V1(dto); }
            // Only version 1 is read; any other version throws NotImplementedException.
            throw new NotImplementedException();
        }

        // conversion -> static functions
        private static DeviceEnvironmentHumidity FromDTO_V1(IDeviceEnvironmentHumidityDTO dto) {
            var temp = dto as DeviceEnvironmentHumidityDTO_V1;
            if(!(dto is DeviceEnvironmentHumidityDTO_V1)) { throw new InvalidReadDataApplicationException(Resources.Expect, ""); }
            // The double is taken as stored. No range is checked, so negative values, NaN and
            // infinities all pass through.
            return new DeviceEnvironmentHumidity(temp.Value);
        }

        // conversion -> instance functions
        public IDeviceEnvironmentHumidityDTO ToDTO() { return new DeviceEnvironmentHumidityDTO_V1(ID, Scope, Value); }

        public override IPropertyDTO ToIPropertyDTO() { return ToDTO() as IPropertyDTO; }
    }
}
