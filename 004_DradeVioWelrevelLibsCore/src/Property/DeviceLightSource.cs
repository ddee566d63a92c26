/*
 * Represents the light source property as one of five shared instances, one per enum member.
 * FromDTO checks the DTO version and type, then CreateDeviceLightSource maps the stored enum to
 * the matching static instance, so deserialized values are the same objects as Xenon, Led and the
 * rest. DispString looks the value up in _idsDictionary and translates it through
 * TheGlobalization, and ToDTO writes the enum back in a version-1 DTO.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class DeviceLightSource : PropertyBase<DeviceLightSourceEnum>
    {

        public static readonly DeviceLightSource Xenon = new DeviceLightSource(DeviceLightSourceEnum.Xenon);

        public static readonly DeviceLightSource Led = new DeviceLightSource(DeviceLightSourceEnum.Led);

        public static readonly DeviceLightSource M1 = new DeviceLightSource(DeviceLightSourceEnum.M1);

        public static readonly DeviceLightSource M2 = new DeviceLightSource(DeviceLightSourceEnum.M2);

        public static readonly DeviceLightSource M3 = new DeviceLightSource(DeviceLightSourceEnum.M3);

        /// <summary>
        /// Must hold an entry for every enum value that is handed out. Otherwise DispString trips
        /// its assertion, and if execution continues, the indexer throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<DeviceLightSourceEnum, IDString> _idsDictionary = new Dictionary<DeviceLightSourceEnum, IDString>()
        {
            { DeviceLightSourceEnum.Xenon, Resources.DeviceLightSource_Xenon },
            { DeviceLightSourceEnum.Led, Resources.DeviceLightSource_Led },
            { DeviceLightSourceEnum.M1, Resources.DeviceLightSource_M1 },
            { DeviceLightSourceEnum.M2, Resources.DeviceLightSource_M2 },
            { DeviceLightSourceEnum.M3, Resources.DeviceLightSource_M3 }
        };

        /// <summary>
        /// Private, so the five static fields are the only instances and each value has exactly one
        /// object.
        /// </summary>
        private DeviceLightSource(DeviceLightSourceEnum e) : base(PropertyCode.DeviceLightSource, PropertyScope.Component, e)
        {
        }

        public override string DispString
        {
            get
            {
                // Checks the mapping first so that a missing entry is reported by the assertion
                // before the lookup; the text is then translated through TheGlobalization.Default.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value), Resources.ASSERT_FAIL_PREFIX_COMMON, "DeviceLightSource haven't IDString", 64);
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        public static DeviceLightSource FromDTO(IDeviceLightSourceDTO dto)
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

        private static DeviceLightSource FromDTO_V1(IDeviceLightSourceDTO dto)
        {
            // The is check runs before v1 is used, so a DTO of the wrong type raises
            // InvalidReadDataApplicationException instead of a null dereference.
            var v1 = dto as DeviceLightSourceDTO_V1;
            if (!(dto is DeviceLightSourceDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.e_INVALID_CAST);
            }

            return CreateDeviceLightSource(v1.Value);
        }

        /// <summary>
        /// Returns the shared instance instead of constructing a new one. An enum value outside the
        /// five cases, such as an integer cast to the enum, throws ArgumentException with that
        /// value in the message. A new enum member needs a case here and an entry in
        /// _idsDictionary.
        /// </summary>
        private static DeviceLightSource CreateDeviceLightSource(DeviceLightSourceEnum deviceLightSource)
        {
            switch (deviceLightSource)
            {
                case DeviceLightSourceEnum.Xenon:
                    {
                        return Xenon;
                    }
                case DeviceLightSourceEnum.Led:
                    {
                        return Led;
                    }
                case DeviceLightSourceEnum.M1:
                    {
                        return M1;
                    }
                case DeviceLightSourceEnum.M2:
                    {
                        return M2;
                    }
                case DeviceLightSourceEnum.M3:
                    {
                        return M3;
                    }
                default:
                    {
                        throw new ArgumentException(string.Format(Resources.e_UNKNOWN_DEV_LIGHT_SRC, deviceLightSource));
                    }
            }
        }
        public IDeviceLightSourceDTO ToDTO()
        {
            return new DeviceLightSourceDTO_V1(ID, Scope, Value);
        }
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }

        /// <summary>
        /// Gives the enum name, untranslated, unlike DispString.
        /// </summary>
        public override string ToString()
        {
            return Value.ToString();
        }
    }
}
