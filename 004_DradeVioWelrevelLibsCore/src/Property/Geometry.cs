/*
 * Wraps each GeometryEnum value that has a static instance in one shared, immutable Geometry
 * property, and supplies its localized text, its direction and diffuse groupings, and conversion
 * to and from version-1 DTOs. The constructor is private, so the static fields are the only
 * instances and FromDTO hands back one of them through CreateGeometry. DispString and
 * DispGroupTraitString look up resource IDs in two parallel static dictionaries keyed by the enum
 * value and translate them through TheGlobalization.Default. ToDTO and ToIPropertyDTO go the other
 * way, copying ID, Scope and Value into a GeometryDTO_V1.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// Registered under PropertyCode.Geometry with PropertyScope.Component for every instance,
    /// because the private constructor fixes both and only the enum value differs between the 29
    /// static fields.
    /// </summary>
    public class Geometry : PropertyBase<GeometryEnum>, IGroupTraitable
    {
        /// <summary>
        /// Holds GeometryEnum.Geo_Unknown, and CreateGeometry maps Geo_Unknown back to this field,
        /// so a DTO carrying Geo_Unknown yields Geo_Applicable.
        /// </summary>
        public static readonly Geometry Geo_Applicable = new Geometry(GeometryEnum.Geo_Unknown);
        public static readonly Geometry Geo_di8 = new Geometry(GeometryEnum.Geo_di8);
        public static readonly Geometry Geo_de8 = new Geometry(GeometryEnum.Geo_de8);
        public static readonly Geometry Geo_d0 = new Geometry(GeometryEnum.Geo_d0);
        public static readonly Geometry Geo_45_0 = new Geometry(GeometryEnum.Geo_45_0);
        public static readonly Geometry Geo_45_a0 = new Geometry(GeometryEnum.Geo_45_a0);
        public static readonly Geometry Geo_ma25 = new Geometry(GeometryEnum.Geo_ma25);
        public static readonly Geometry Geo_ma45 = new Geometry(GeometryEnum.Geo_ma45);
        public static readonly Geometry Geo_ma75 = new Geometry(GeometryEnum.Geo_ma75);
        /// <summary>
        /// The DP, Left and Right blocks each cover the same six suffixes (m15, 15, 25, 45, 75,
        /// 110), and IsDP, IsLeft and IsRight test exactly these six values per block.
        /// </summary>
        public static readonly Geometry Geo_45_m15as_DP = new Geometry(GeometryEnum.Geo_45_m15as_DP);
        public static readonly Geometry Geo_45_15as_DP = new Geometry(GeometryEnum.Geo_45_15as_DP);
        public static readonly Geometry Geo_45_25as_DP = new Geometry(GeometryEnum.Geo_45_25as_DP);
        public static readonly Geometry Geo_45_45as_DP = new Geometry(GeometryEnum.Geo_45_45as_DP);
        public static readonly Geometry Geo_45_75as_DP = new Geometry(GeometryEnum.Geo_45_75as_DP);
        public static readonly Geometry Geo_45_110as_DP = new Geometry(GeometryEnum.Geo_45_110as_DP);
        public static readonly Geometry Geo_45_m15as_Left = new Geometry(GeometryEnum.Geo_45_m15as_Left);
        public static readonly Geometry Geo_45_15as_Left = new Geometry(GeometryEnum.Geo_45_15as_Left);
        public static readonly Geometry Geo_45_25as_Left = new Geometry(GeometryEnum.Geo_45_25as_Left);
        public static readonly Geometry Geo_45_45as_Left = new Geometry(GeometryEnum.Geo_45_45as_Left);
        public static readonly Geometry Geo_45_75as_Left = new Geometry(GeometryEnum.Geo_45_75as_Left);
        public static readonly Geometry Geo_45_110as_Left = new Geometry(GeometryEnum.Geo_45_110as_Left);
        public static readonly Geometry Geo_45_m15as_Right = new Geometry(GeometryEnum.Geo_45_m15as_Right);
        public static readonly Geometry Geo_45_15as_Right = new Geometry(GeometryEnum.Geo_45_15as_Right);
        public static readonly Geometry Geo_45_25as_Right = new Geometry(GeometryEnum.Geo_45_25as_Right);
        public static readonly Geometry Geo_45_45as_Right = new Geometry(GeometryEnum.Geo_45_45as_Right);
        public static readonly Geometry Geo_45_75as_Right = new Geometry(GeometryEnum.Geo_45_75as_Right);
        public static readonly Geometry Geo_45_110as_Right = new Geometry(GeometryEnum.Geo_45_110as_Right);
        public static readonly Geometry Geo_di0 = new Geometry(GeometryEnum.Geo_di0);
        public static readonly Geometry Geo_di0_de0 = new Geometry(GeometryEnum.Geo_di0_de0);

        /// <summary>
        /// Resource IDs used by DispString; besides the 29 values with static instances it also has
        /// the six plain Geo_45_*as keys, which CreateGeometry does not accept, so those entries
        /// are reached only if an instance with such a value exists.
        /// </summary>
        private static readonly Dictionary<GeometryEnum, IDString> _idsDictionary = new Dictionary<GeometryEnum, IDString>()
        {
            { GeometryEnum.Geo_Unknown, "idsGeometryApplicable" },
            { GeometryEnum.Geo_d0, "idsGeometryd0" },
            { GeometryEnum.Geo_45_0, "idsGeometry45_0" },
            { GeometryEnum.Geo_45_a0, "idsGeometry45a0" },
            { GeometryEnum.Geo_di8, "idsGeometrydi8" },
            { GeometryEnum.Geo_de8, "idsGeometryde8" },
            { GeometryEnum.Geo_ma25, "idsGeometrym25" },
            { GeometryEnum.Geo_ma45, "idsGeometrym45" },
            { GeometryEnum.Geo_ma75, "idsGeometrym75" },
            { GeometryEnum.Geo_45_m15as, "idsGeometry45m15as" },
            { GeometryEnum.Geo_45_15as, "idsGeometry4515as" },
            { GeometryEnum.Geo_45_25as, "idsGeometry4525as" },
            { GeometryEnum.Geo_45_45as, "idsGeometry4545as" },
            { GeometryEnum.Geo_45_75as, "idsGeometry4575as" },
            { GeometryEnum.Geo_45_110as, "idsGeometry45110as" },
            { GeometryEnum.Geo_45_m15as_DP, "idsGeometry45m15asDP" },
            { GeometryEnum.Geo_45_15as_DP, "idsGeometry4515asDP" },
            { GeometryEnum.Geo_45_25as_DP, "idsGeometry4525asDP" },
            { GeometryEnum.Geo_45_45as_DP, "idsGeometry4545asDP" },
            { GeometryEnum.Geo_45_75as_DP, "idsGeometry4575asDP" },
            { GeometryEnum.Geo_45_110as_DP, "idsGeometry45110asDp" },
            { GeometryEnum.Geo_45_m15as_Left, "idsGeometry45m15asLeft" },
            { GeometryEnum.Geo_45_15as_Left, "idsGeometry4515asLeft" },
            { GeometryEnum.Geo_45_25as_Left, "idsGeometry4525asLeft" },
            { GeometryEnum.Geo_45_45as_Left, "idsGeometry4545asLeft" },
            { GeometryEnum.Geo_45_75as_Left, "idsGeometry4575asLeft" },
            { GeometryEnum.Geo_45_110as_Left, "idsGeometry45110asLeft" },
            { GeometryEnum.Geo_45_m15as_Right, "idsGeometry45m15asRight" },
            { GeometryEnum.Geo_45_15as_Right, "idsGeometry4515asRight" },
            { GeometryEnum.Geo_45_25as_Right, "idsGeometry4525asRight" },
            { GeometryEnum.Geo_45_45as_Right, "idsGeometry4545asRight" },
            { GeometryEnum.Geo_45_75as_Right, "idsGeometry4575asRight" },
            { GeometryEnum.Geo_45_110as_Right, "idsGeometry45110asRight" },
            { GeometryEnum.Geo_di0, "idsGeometrydi0" },
            { GeometryEnum.Geo_di0_de0, "idsGeometrydi0de0" },
        };

        /// <summary>
        /// Same keys as _idsDictionary and the same IDs except for Geo_ma25, Geo_ma45 and Geo_ma75,
        /// which map to different resource IDs; DispGroupTraitString indexes it directly, so a new
        /// enum value must be added here as well as in _idsDictionary.
        /// </summary>
        private static readonly Dictionary<GeometryEnum, IDString> _idsDictionaryForGTrait = new Dictionary<GeometryEnum, IDString>()
        {
            { GeometryEnum.Geo_Unknown, "idsGeometryApplicable" },
            { GeometryEnum.Geo_d0, "idsGeometryd0" },
            { GeometryEnum.Geo_45_0, "idsGeometry45_0" },
            { GeometryEnum.Geo_45_a0, "idsGeometry45a0" },
            { GeometryEnum.Geo_di8, "idsGeometrydi8" },
            { GeometryEnum.Geo_de8, "idsGeometryde8" },
            { GeometryEnum.Geo_ma25, "idsPeakFinderDetectionAccuracy25" },
            { GeometryEnum.Geo_ma45, "idsDetectionAccuracy45Ma" },
            { GeometryEnum.Geo_ma75, "idsMaximum75" },
            { GeometryEnum.Geo_45_m15as, "idsGeometry45m15as" },
            { GeometryEnum.Geo_45_15as, "idsGeometry4515as" },
            { GeometryEnum.Geo_45_25as, "idsGeometry4525as" },
            { GeometryEnum.Geo_45_45as, "idsGeometry4545as" },
            { GeometryEnum.Geo_45_75as, "idsGeometry4575as" },
            { GeometryEnum.Geo_45_110as, "idsGeometry45110as" },
            { GeometryEnum.Geo_45_m15as_DP, "idsGeometry45m15asDP" },
            { GeometryEnum.Geo_45_15as_DP, "idsGeometry4515asDP" },
            { GeometryEnum.Geo_45_25as_DP, "idsGeometry4525asDP" },
            { GeometryEnum.Geo_45_45as_DP, "idsGeometry4545asDP" },
            { GeometryEnum.Geo_45_75as_DP, "idsGeometry4575asDP" },
            { GeometryEnum.Geo_45_110as_DP, "idsGeometry45110asDp" },
            { GeometryEnum.Geo_45_m15as_Left, "idsGeometry45m15asLeft" },
            { GeometryEnum.Geo_45_15as_Left, "idsGeometry4515asLeft" },
            { GeometryEnum.Geo_45_25as_Left, "idsGeometry4525asLeft" },
            { GeometryEnum.Geo_45_45as_Left, "idsGeometry4545asLeft" },
            { GeometryEnum.Geo_45_75as_Left, "idsGeometry4575asLeft" },
            { GeometryEnum.Geo_45_110as_Left, "idsGeometry45110asLeft" },
            { GeometryEnum.Geo_45_m15as_Right, "idsGeometry45m15asRight" },
            { GeometryEnum.Geo_45_15as_Right, "idsGeometry4515asRight" },
            { GeometryEnum.Geo_45_25as_Right, "idsGeometry4525asRight" },
            { GeometryEnum.Geo_45_45as_Right, "idsGeometry4545asRight" },
            { GeometryEnum.Geo_45_75as_Right, "idsGeometry4575asRight" },
            { GeometryEnum.Geo_45_110as_Right, "idsGeometry45110asRight" },
            { GeometryEnum.Geo_di0, "idsGeometrydi0" },
            { GeometryEnum.Geo_di0_de0, "idsGeometrydi0de0" },
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        private Geometry(GeometryEnum e) : base(PropertyCode.Geometry, PropertyScope.Component, e)
        {
        }

        /// <summary>
        /// Get display string of property.
        /// </summary>
        public override string DispString
        {
            get
            {
                // Checks the key before the indexer below, which would otherwise throw
                // KeyNotFoundException for a value that is missing from _idsDictionary.
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(Value), "GEO(h)", "Failed to find Geometry [value = {0}]", 209);
                // The text comes from TheGlobalization.Default.T for the current value's resource
                // ID, so the result follows whatever culture that object is set to.
                return TheGlobalization.Default.T(_idsDictionary[Value]);
            }
        }

        /// <summary>
        /// Create an object from the specified DTO.
        /// </summary>
        public static Geometry FromDTO(IGeometryDTO dto)
        {
            // A null DTO is reported as invalid read data rather than as an ArgumentNullException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("CEHY(h)", "NULL");
            }
            // Only version 1 is read; any other version number, including a newer one, ends in
            // NotSupportedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotSupportedException();
        }

        /// <summary>
        /// Check whether it is followed by the direction name.
        /// </summary>
        public bool IsDirection()
        {
            // True for the 18 values in the DP, Left and Right groups and false for the other 11,
            // including Geo_Unknown.
            return IsDP() || IsLeft() || IsRight();
        }

        /// <summary>
        /// Check whether it is the direction of DP.
        /// </summary>
        public bool IsDP()
        {
            // Compares the Value inherited from PropertyBase against the six DP values one by one.
            return Value == GeometryEnum.Geo_45_m15as_DP
                || Value == GeometryEnum.Geo_45_15as_DP
                || Value == GeometryEnum.Geo_45_25as_DP
                || Value == GeometryEnum.Geo_45_45as_DP
                || Value == GeometryEnum.Geo_45_75as_DP
                || Value == GeometryEnum.Geo_45_110as_DP;
        }

        /// <summary>
        /// Check whether it is the direction of Left.
        /// </summary>
        public bool IsLeft()
        {
            return Value == GeometryEnum.Geo_45_m15as_Left
                || Value == GeometryEnum.Geo_45_15as_Left
                || Value == GeometryEnum.Geo_45_25as_Left
                || Value == GeometryEnum.Geo_45_45as_Left
                || Value == GeometryEnum.Geo_45_75as_Left
                || Value == GeometryEnum.Geo_45_110as_Left;
        }

        /// <summary>
        /// Check whether it is the direction of Right.
        /// </summary>
        public bool IsRight()
        {
            return Value == GeometryEnum.Geo_45_m15as_Right
                || Value == GeometryEnum.Geo_45_15as_Right
                || Value == GeometryEnum.Geo_45_25as_Right
                || Value == GeometryEnum.Geo_45_45as_Right
                || Value == GeometryEnum.Geo_45_75as_Right
                || Value == GeometryEnum.Geo_45_110as_Right;
        }

        /// <summary>
        /// Check whether it is a type of diffuse.
        /// </summary>
        public bool IsDie8()
        {
            // True only for Geo_di8 and Geo_de8; Geo_di0 and Geo_di0_de0 return false.
            return Value == GeometryEnum.Geo_di8
                || Value == GeometryEnum.Geo_de8;
        }

        /// <summary>
        /// Create an object from the specified DTO.
        /// </summary>
        private static Geometry FromDTO_V1(IGeometryDTO dto)
        {
            // The `as` cast gives null when the type does not match, and the `is` test below
            // throws before v is used in that case.
            GeometryDTO_V1 v = dto as GeometryDTO_V1;
            if (!(dto is GeometryDTO_V1))
            {
                throw new InvalidReadDataApplicationException("BSBJ(h)", "Illegal data type");
            }

            // Only the enum value is taken from the DTO; ID and Scope come from the constructor's
            // fixed PropertyCode.Geometry and PropertyScope.Component.
            return CreateGeometry(v.Value);
        }

        /// <summary>
        /// Create the instance.
        /// </summary>
        private static Geometry CreateGeometry(GeometryEnum geometry)
        {
            // Returns the existing static instance instead of a new object, so two Geometry values
            // read from DTOs with the same enum value are the same reference.
            switch (geometry)
            {
                case GeometryEnum.Geo_Unknown:
                    return Geo_Applicable;
                case GeometryEnum.Geo_d0:
                    return Geo_d0;
                case GeometryEnum.Geo_45_0:
                    return Geo_45_0;
                case GeometryEnum.Geo_45_a0:
                    return Geo_45_a0;
                case GeometryEnum.Geo_di8:
                    return Geo_di8;
                case GeometryEnum.Geo_de8:
                    return Geo_de8;
                case GeometryEnum.Geo_ma25:
                    return Geo_ma25;
                case GeometryEnum.Geo_ma45:
                    return Geo_ma45;
                case GeometryEnum.Geo_ma75:
                    return Geo_ma75;
                case GeometryEnum.Geo_45_m15as_DP:
                    return Geo_45_m15as_DP;
                case GeometryEnum.Geo_45_15as_DP:
                    return Geo_45_15as_DP;
                case GeometryEnum.Geo_45_25as_DP:
                    return Geo_45_25as_DP;
                case GeometryEnum.Geo_45_45as_DP:
                    return Geo_45_45as_DP;
                case GeometryEnum.Geo_45_75as_DP:
                    return Geo_45_75as_DP;
                case GeometryEnum.Geo_45_110as_DP:
                    return Geo_45_110as_DP;
                case GeometryEnum.Geo_45_m15as_Left:
                    return Geo_45_m15as_Left;
                case GeometryEnum.Geo_45_15as_Left:
                    return Geo_45_15as_Left;
                case GeometryEnum.Geo_45_25as_Left:
                    return Geo_45_25as_Left;
                case GeometryEnum.Geo_45_45as_Left:
                    return Geo_45_45as_Left;
                case GeometryEnum.Geo_45_75as_Left:
                    return Geo_45_75as_Left;
                case GeometryEnum.Geo_45_110as_Left:
                    return Geo_45_110as_Left;
                case GeometryEnum.Geo_45_m15as_Right:
                    return Geo_45_m15as_Right;
                case GeometryEnum.Geo_45_15as_Right:
                    return Geo_45_15as_Right;
                case GeometryEnum.Geo_45_25as_Right:
                    return Geo_45_25as_Right;
                case GeometryEnum.Geo_45_45as_Right:
                    return Geo_45_45as_Right;
                case GeometryEnum.Geo_45_75as_Right:
                    return Geo_45_75as_Right;
                case GeometryEnum.Geo_45_110as_Right:
                    return Geo_45_110as_Right;
                case GeometryEnum.Geo_di0:
                    return Geo_di0;
                case GeometryEnum.Geo_di0_de0:
                    return Geo_di0_de0;
            }

            // Reached for any enum value without a case above, for example Geo_45_15as, which has
            // a resource ID but no static instance.
            throw new ArgumentException(string.Format("No handling for Geometry value: {0}.", geometry));
        }

        /// <summary>
        /// Create the DTO.
        /// </summary>
        public IGeometryDTO ToDTO()
        {
            // Builds a new GeometryDTO_V1 on every call from the base ID and Scope and the current
            // enum Value.
            return new GeometryDTO_V1(ID, Scope, Value);
        }

        /// <summary>
        /// Create the IPropertyDTO.
        /// </summary>
        public override IPropertyDTO ToIPropertyDTO()
        {
            // The `as` cast yields null rather than throwing if GeometryDTO_V1 does not implement
            // IPropertyDTO.
            return ToDTO() as IPropertyDTO;
        }

        /// <summary>
        /// Get string of property value only.
        /// </summary>
        public override string ToString()
        {
            // Returns the enum member name, for example "Geo_45_0", not the localized text that
            // DispString gives.
            return Value.ToString();
        }

        /// <summary>
        /// Get display string of property for Group Trait.
        /// </summary>
        public string DispGroupTraitString()
        {
            // Unlike DispString there is no assert here, so a value missing from
            // _idsDictionaryForGTrait throws KeyNotFoundException; for Geo_ma25 it translates
            // "idsPeakFinderDetectionAccuracy25" instead of "idsGeometrym25".
            return TheGlobalization.Default.T(_idsDictionaryForGTrait[Value]);
        }
    }
}
