/*
 * Wraps an environment temperature as a component-scoped double property that converts implicitly
 * to double. FromDTO rejects a null DTO, reads only version 1, and checks the concrete DTO class
 * before it copies the value into a new instance. ToDTO writes the matching version-1 DTO.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	public class DeviceEnvironmentTemperature : PropertyBase<double>
    {
        //----------------------------------------------------------------------
        // forward constructors, constants
        public DeviceEnvironmentTemperature(double value) : base(PropertyCode.DeviceEnvironmentTemperature, PropertyScope.Component, value) { }
        /// <summary>
        /// Uses the current culture's default double formatting with no unit attached, so 21.25 may
        /// appear as "21,25".
        /// </summary>
        public override string DispString { get { return Value.ToString(); } }

        //----------------------------------------------------------------------
        // conversion operators
        public static implicit operator double(DeviceEnvironmentTemperature n) { return n.Value; }

        // conversion -> static functions
        public static DeviceEnvironmentTemperature FromDTO(IDeviceEnvironmentTemperatureDTO dto) {
            if(dto == null) { throw new InvalidReadDataApplicationException(Resources.ArgumentIsInvalidNull_1, ""); }
            if(dto.Version == 1) { return FromDTO_V1(dto); }
            throw new NotImplementedException();
        }

        // conversion -> static functions
        private static DeviceEnvironmentTemperature FromDTO_V1(IDeviceEnvironmentTemperatureDTO dto) {
            var temp = dto as DeviceEnvironmentTemperatureDTO_V1;
            // The "as" cast above yields null for any other DTO class, so this check throws before
            // temp.Value is read.
            if(!(dto is DeviceEnvironmentTemperatureDTO_V1)) { throw new InvalidReadDataApplicationException(Resources.Expect, ""); }
            // No bounds are applied, so any double, including NaN, is accepted.
            return new DeviceEnvironmentTemperature(temp.Value);
        }

        // conversion -> instance functions
        public IDeviceEnvironmentTemperatureDTO ToDTO() { return new DeviceEnvironmentTemperatureDTO_V1(ID, Scope, Value); }

        public override IPropertyDTO ToIPropertyDTO() { return ToDTO() as IPropertyDTO; }
    }
}
