/*
 * Represents polarization as one of two shared instances, None and WithFilter. FromDTO checks the
 * DTO version and type, and CreateDevicePolarization returns the matching static instance, so no
 * other instances are made. DispString translates the value's resource text through
 * TheGlobalization, and ToDTO stores the enum in a version-1 DTO.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DevicePolarization : PropertyBase<DevicePolarizationEnum>
    {
        public static readonly DevicePolarization None = new DevicePolarization(DevicePolarizationEnum.None);

        public static readonly DevicePolarization WithFilter = new DevicePolarization(DevicePolarizationEnum.WithFilter);

        /// <summary>
        /// Needs an entry for each enum value in use, or DispString trips its assertion.
        /// </summary>
        private static readonly Dictionary<DevicePolarizationEnum, IDString> _idsDictionary = new Dictionary<DevicePolarizationEnum, IDString>()
        {
            { DevicePolarizationEnum.None, Resources.DevicePolarization_None },
            { DevicePolarizationEnum.WithFilter, Resources.DevicePolarization_WithFilter }
        };

        /// <summary>
        /// Private, so deserialization always hands back None or WithFilter.
        /// </summary>
        private DevicePolarization(DevicePolarizationEnum e) : base(PropertyCode.DevicePolarization, PropertyScope.Component, e)
        {
        }

        public override string DispString
        {
            get
            {
                // The assertion runs before the lookup, so a missing mapping is reported there
                // first.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value), Resources.ASSERT_FAIL_PREFIX_COMMON, "DevicePolarization haven't IDString", 35);
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        public static DevicePolarization FromDTO(IDevicePolarizationDTO dto)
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

        private static DevicePolarization FromDTO_V1(IDevicePolarizationDTO dto)
        {
            var v1 = dto as DevicePolarizationDTO_V1;
            // The type check protects the later use of v1: a DTO of another type throws
            // InvalidReadDataApplicationException.
            if (!(dto is DevicePolarizationDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.e_INVALID_CAST);
            }

            return CreateDevicePolarization(v1.Value);
        }

        /// <summary>
        /// Maps the enum to its shared instance. Any value outside None and WithFilter, for example
        /// an integer cast to the enum, throws ArgumentException naming that value.
        /// </summary>
        private static DevicePolarization CreateDevicePolarization(DevicePolarizationEnum devicePolarization)
        {
            switch (devicePolarization)
            {
                case DevicePolarizationEnum.None:
                    {
                        return None;
                    }
                case DevicePolarizationEnum.WithFilter:
                    {
                        return WithFilter;
                    }
                default:
                    {
                        throw new ArgumentException(string.Format(Resources.e_UNKNOWN_DEV_POLARIZATION, devicePolarization));
                    }
            }
        }
        public IDevicePolarizationDTO ToDTO()
        {
            return new DevicePolarizationDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }

        /// <summary>
        /// Gives the enum name, not the translated DispString.
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
