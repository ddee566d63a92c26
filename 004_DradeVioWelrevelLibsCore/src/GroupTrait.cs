/*
 * GroupTrait wraps an array of properties that identifies a group, where a null array stands for
 * "no trait" and ready-made static instances cover common single-property cases. Instances are
 * rebuilt from version-1 DTOs and written back to them, with an empty property list on both sides
 * standing for the no-trait state. Ordering, equality and hashing look only at the first property:
 * its PropertyCode first, then a per-code comparer or value. The display text joins the display
 * strings of all properties.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Immutable from outside except through the Properties array, and shared widely through the
    /// static instances below.
    /// </summary>
    public class GroupTrait : IComparable<GroupTrait>, IEquatable<GroupTrait>
    {
        #region 单例

        /// <summary>
        /// Built with a null array, so IsNoTrait is true; CompareTo sorts it before every other
        /// trait, and FromDTO_V1 hands back this same instance for an empty property list.
        /// </summary>
        public static readonly GroupTrait NoTrait = new GroupTrait();
        public static readonly GroupTrait Sci = new GroupTrait(SpecularComponent.SCI);
        public static readonly GroupTrait Sce = new GroupTrait(SpecularComponent.SCE);

        public static readonly GroupTrait HazeWhiteBack = new GroupTrait(HazeBacking.WhiteBack);
        public static readonly GroupTrait HazeBlackBack = new GroupTrait(HazeBacking.BlackBack);

        public static readonly GroupTrait OpacityWhiteBack = new GroupTrait(OpacityBacking.WhiteBack);
        public static readonly GroupTrait OpacityBlackBack = new GroupTrait(OpacityBacking.BlackBack);

        public static readonly GroupTrait MultiAngle3_25 = new GroupTrait(Geometry.Geo_ma25);
        public static readonly GroupTrait MultiAngle3_45 = new GroupTrait(Geometry.Geo_ma45);
        public static readonly GroupTrait MultiAngle3_75 = new GroupTrait(Geometry.Geo_ma75);

        public static readonly GroupTrait MultiAngle6Left_m15 = new GroupTrait(Geometry.Geo_45_m15as_Left);
        public static readonly GroupTrait MultiAngle6Left_15 = new GroupTrait(Geometry.Geo_45_15as_Left);
        public static readonly GroupTrait MultiAngle6Left_25 = new GroupTrait(Geometry.Geo_45_25as_Left);
        public static readonly GroupTrait MultiAngle6Left_45 = new GroupTrait(Geometry.Geo_45_45as_Left);
        public static readonly GroupTrait MultiAngle6Left_75 = new GroupTrait(Geometry.Geo_45_75as_Left);
        public static readonly GroupTrait MultiAngle6Left_110 = new GroupTrait(Geometry.Geo_45_110as_Left);

        public static readonly GroupTrait MultiAngle6Right_m15 = new GroupTrait(Geometry.Geo_45_m15as_Right);
        public static readonly GroupTrait MultiAngle6Right_15 = new GroupTrait(Geometry.Geo_45_15as_Right);
        public static readonly GroupTrait MultiAngle6Right_25 = new GroupTrait(Geometry.Geo_45_25as_Right);
        public static readonly GroupTrait MultiAngle6Right_45 = new GroupTrait(Geometry.Geo_45_45as_Right);
        public static readonly GroupTrait MultiAngle6Right_75 = new GroupTrait(Geometry.Geo_45_75as_Right);
        public static readonly GroupTrait MultiAngle6Right_110 = new GroupTrait(Geometry.Geo_45_110as_Right);
        public static readonly GroupTrait MultiAngle6DP_m15 = new GroupTrait(Geometry.Geo_45_m15as_DP);
        public static readonly GroupTrait MultiAngle6DP_15 = new GroupTrait(Geometry.Geo_45_15as_DP);
        public static readonly GroupTrait MultiAngle6DP_25 = new GroupTrait(Geometry.Geo_45_25as_DP);
        public static readonly GroupTrait MultiAngle6DP_45 = new GroupTrait(Geometry.Geo_45_45as_DP);
        public static readonly GroupTrait MultiAngle6DP_75 = new GroupTrait(Geometry.Geo_45_75as_DP);
        public static readonly GroupTrait MultiAngle6DP_110 = new GroupTrait(Geometry.Geo_45_110as_DP);

        public static readonly GroupTrait UVFull = new GroupTrait(UvCondition.Full);
        public static readonly GroupTrait UVAdjust = new GroupTrait(UvCondition.Adjust);
        public static readonly GroupTrait UVCut = new GroupTrait(UvCondition.Cut);

        #endregion 单例

        /// <summary>
        /// Null only for the no-trait state; the constructors otherwise give it one or two entries,
        /// and FromDTO_V1 passes only non-empty arrays.
        /// </summary>
        private IProperty[] _properties;

        /// <summary>
        /// Keeps the caller's array itself, which FromDTO_V1 builds fresh for each call.
        /// </summary>
        private GroupTrait(IProperty[] properties)
        {
            this._properties = properties;
        }

        private GroupTrait()
        {
            this._properties = null;
        }

        public GroupTrait(IProperty propery)
        {
            this._properties = new IProperty[] { propery };
        }

        /// <summary>
        /// Both properties are kept, but comparison, hashing and CanCopy read only p1.
        /// </summary>
        internal GroupTrait(IProperty p1, IProperty p2)
        {
            this._properties = new IProperty[2];
            this._properties[0] = p1;
            this._properties[1] = p2;
        }

        public IProperty Property
        {
            // Reads index 0 of the array, so on NoTrait this throws because the array is null;
            // check IsNoTrait first.
            get { return _properties[0]; }
        }

        public IProperty[] Properties
        {
            // Returns the held array itself, so writing into it changes this trait, including the
            // shared static instances.
            get { return _properties; }
        }

        public bool IsNoTrait
        {
            get { return _properties == null; }
        }

        #region 序列化

        /// <summary>
        /// Dispatches on the DTO version: a null DTO raises the read-data exception, version 1 is
        /// decoded, and any other version throws NotImplementedException.
        /// </summary>
        public static GroupTrait FromDTO(IGroupTraitDTO dto)
        {
            if (dto == null)
                throw new InvalidReadDataApplicationException("GroupTrait.FromDTO", "");

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto as GroupTraitDTO_V1);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static GroupTrait FromDTO_V1(GroupTraitDTO_V1 dto)
        {
            // An empty list maps to the shared NoTrait rather than a new instance, keeping the
            // null-array convention.
            if (dto.Properties.Count == 0)
            {
                return GroupTrait.NoTrait;
            }
            else
            {
                return new GroupTrait(dto.Properties.Select(propDTO => IPropertyModelerFromDTO.FromDTO(propDTO)).ToArray());
            }
        }

        public IGroupTraitDTO ToDTO()
        {
            // NoTrait writes an empty list, which FromDTO_V1 turns back into NoTrait, so the state
            // survives a round trip.
            return new GroupTraitDTO_V1
            {
                Properties = _properties != null ? _properties.Select(p => p.ToIPropertyDTO()).ToList() : Enumerable.Empty<IPropertyDTO>().ToList()
            };
        }

        #endregion 序列化

        public string DisplayString
        {
            get { return DispString(); }
        }

        /// <summary>
        /// With no properties this returns the localized "Group_NoTrait" text; otherwise the texts
        /// are concatenated with no separator, so properties showing "A" and "B" give "AB".
        /// </summary>
        public string DispString()
        {
            if (_properties == null)
                return TheGlobalization.Default.T((IDString)"Group_NoTrait");

            return _properties.Aggregate(string.Empty, (str, prop) =>
            {
                // Properties implementing IGroupTraitable supply their group-specific text; the
                // rest fall back to their plain DispString.
                return str + ((prop as IGroupTraitable)?.DispGroupTraitString() ?? prop.DispString);
            });
        }

        /// <summary>
        /// Equality is defined through CompareTo, so two traits are equal when their first
        /// properties compare as 0, whatever follows them.
        /// </summary>
        public bool Equals(GroupTrait other)
        {
            return this.CompareTo(other) == 0;
        }

        /// <summary>
        /// NoTrait sorts first; otherwise first properties are ordered by the numeric difference of
        /// their codes, e.g. codes 3 and 5 give -2.
        /// </summary>
        public int CompareTo(GroupTrait others)
        {
            if (this.IsNoTrait && others.IsNoTrait)
                return 0;

            if (this.IsNoTrait)
                return -1;

            if (others.IsNoTrait)
                return 1;

            int cmpRes = (int)this.Property.ID - (int)others.Property.ID;
            // For the same code the per-code comparer decides; codes without one, such as
            // MeasurementArea or IlluminationArea, make the traits compare equal.
            if (cmpRes == 0)
                return GetCompararer(others.Property.ID)?.Compare(this.Property, others.Property) ?? 0;

            return cmpRes;
        }

        /// <summary>
        /// Only traits whose first property is a specular component or UV condition are copyable;
        /// NoTrait and every other code return false.
        /// </summary>
        public bool CanCopy()
        {
            if (this.IsNoTrait)
                return false;

            if (this.Property.ID == PropertyCode.SpecularComponent ||
                this.Property.ID == PropertyCode.UVCondition)
                return true;

            return false;
        }

        /// <summary>
        /// Creates a new comparer on every call and returns null for MeasurementArea,
        /// IlluminationArea and any unlisted code.
        /// </summary>
        internal IComparer<IProperty> GetCompararer(PropertyCode code)
        {
            switch (code)
            {
                case PropertyCode.Geometry:
                    return new GeometryComparer();

                case PropertyCode.SpecularComponent:
                    return new SpecularComponentComparer();

                case PropertyCode.UVCondition:
                    return new UvConditionComparer();

                case PropertyCode.OpacityBacking:
                    return new OpacityComparer();

                case PropertyCode.HazeBacking:
                    return new HazeComparer();

                case PropertyCode.MeasurementArea:
                    break;

                case PropertyCode.IlluminationArea:
                    break;
            }
            return null;
        }

        public override int GetHashCode()
        {
            if (IsNoTrait)
                return 0;

            // Combines code and value as code * 1000 + value, e.g. code 2 with value 7 gives 2007;
            // NoTrait hashes to 0.
            return (int)_properties[0].ID * 1000 + GetPropetyValue();
        }

        private int GetPropetyValue()
        {
            int ret = 0;
            // Each case casts the first property to the class its code implies and takes its enum
            // value as an int; codes with no case leave 0, so their traits hash by code alone.
            switch (this.Property.ID)
            {
                case PropertyCode.Geometry:
                    ret = (int)(this.Property as Geometry).Value;
                    break;

                case PropertyCode.SpecularComponent:
                    ret = (int)(this.Property as SpecularComponent).Value;
                    break;

                case PropertyCode.UVCondition:
                    ret = (int)(this.Property as UvCondition).Value;
                    break;

                case PropertyCode.OpacityBacking:
                    ret = (int)(this.Property as OpacityBacking).Value;
                    break;

                case PropertyCode.HazeBacking:
                    ret = (int)(this.Property as HazeBacking).Value;
                    break;

                case PropertyCode.MeasurementArea:
                    break;

                case PropertyCode.IlluminationArea:
                    break;
            }

            return ret;
        }
    }
}
