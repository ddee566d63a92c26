/*
 * Holds an ordered list of GroupTrait values tagged with a GroupTraitType, and supplies the fixed
 * catalogues of single traits and of trait groups. The traits are copied once at construction.
 * After that the indexer, Count, Contains and enumeration all read the same backing list.
 * AllGroupTrait returns a flat list of every individual trait. AllGroupTraitCollection builds one
 * collection per GroupTraitType, starting with the ungrouped NoTrait collection. Equals compares
 * two collections by size and membership, so the same traits in a different order count as equal.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// グループTraitのコレクションクラス．順序付けられたコレクションでDicomDataとともにシリアライズ/デシリアライズされ，グループの情報を伝送する．
    /// </summary>
    public partial class GroupTraitCollection : IReadOnlyList<GroupTrait> {
        /// <summary>
        /// Backing list shared by every member; it is filled once in the constructor and exposed
        /// directly through GroupTraits.
        /// </summary>
        readonly List<GroupTrait> _traits;

        /// <summary>
        /// The ungrouped collection of single-bank data: NoTrait alone, so evaluators, tolerances
        /// and graphs find that one bank at row 0 (as AllGroupTrait lists NoTrait first).
        /// </summary>
        internal GroupTraitCollection() : this(GroupTraitType.None, new[] { GroupTrait.NoTrait })
        {
        }

        /// <summary>
        /// Both constructors are internal, so code outside this assembly gets collections from
        /// AllGroupTraitCollection. ToList copies the sequence, so later changes to the caller's
        /// list do not reach this collection. A null sequence makes ToList throw
        /// ArgumentNullException.
        /// </summary>
        internal GroupTraitCollection(GroupTraitType type, IEnumerable<GroupTrait> traits) {
            Type = type;
            _traits = traits.ToList();
        }

        /// <summary>
        /// Returns the backing list itself rather than a copy, so adding or removing through it
        /// also changes Count, the indexer and enumeration of this collection.
        /// </summary>
        public List<GroupTrait> GroupTraits => _traits;

        /// <summary>
        /// Valid indexes run from 0 to Count - 1; any other index throws
        /// ArgumentOutOfRangeException from the list.
        /// </summary>
        public GroupTrait this[int index] => _traits[index];

        public GroupTraitType Type { get; }

        public int Count => _traits.Count;

        /// <summary>
        /// コレクションに指定されたTraitを含むかどうか
        /// </summary>
        /// <param name="trait"></param>
        /// <returns></returns>
        public bool Contains(GroupTrait trait) => _traits.Contains(trait);
    
        /// <summary>
        /// 全てのGroupTraitのリストを作成する
        /// </summary>
        /// <returns></returns>
        public static List<GroupTrait> AllGroupTrait() {
            // A new list is built on every call, so callers may change it freely. It holds 31
            // traits in this order: NoTrait, Sci and Sce, three UV conditions, and eighteen
            // 45-degree geometries ordered by name (110, 15, 25, 45, 75, m15, each as DP, Left and
            // Right). These are followed by three multi-angle geometries, then two opacity
            // backings and two haze backings.
            return new List<GroupTrait>()
            {
                GroupTrait.NoTrait,
                GroupTrait.Sci,
                GroupTrait.Sce,
                new GroupTrait(UvCondition.Adjust),
                new GroupTrait(UvCondition.Full),
                new GroupTrait(UvCondition.Cut),
                new GroupTrait(Geometry.Geo_45_110as_DP),
                new GroupTrait(Geometry.Geo_45_110as_Left),
                new GroupTrait(Geometry.Geo_45_110as_Right),
                new GroupTrait(Geometry.Geo_45_15as_DP),
                new GroupTrait(Geometry.Geo_45_15as_Left),
                new GroupTrait(Geometry.Geo_45_15as_Right),
                new GroupTrait(Geometry.Geo_45_25as_DP),
                new GroupTrait(Geometry.Geo_45_25as_Left),
                new GroupTrait(Geometry.Geo_45_25as_Right),
                new GroupTrait(Geometry.Geo_45_45as_DP),
                new GroupTrait(Geometry.Geo_45_45as_Left),
                new GroupTrait(Geometry.Geo_45_45as_Right),
                new GroupTrait(Geometry.Geo_45_75as_DP),
                new GroupTrait(Geometry.Geo_45_75as_Left),
                new GroupTrait(Geometry.Geo_45_75as_Right),
                new GroupTrait(Geometry.Geo_45_m15as_DP),
                new GroupTrait(Geometry.Geo_45_m15as_Left),
                new GroupTrait(Geometry.Geo_45_m15as_Right),
                new GroupTrait(Geometry.Geo_ma25),
                new GroupTrait(Geometry.Geo_ma45),
                new GroupTrait(Geometry.Geo_ma75),
                new GroupTrait(OpacityBacking.WhiteBack),
                new GroupTrait(OpacityBacking.BlackBack),
                new GroupTrait(HazeBacking.WhiteBack),
                new GroupTrait(HazeBacking.BlackBack),
            };
        }
        /// <summary>
        /// Builds nine fresh collections, one per GroupTraitType, with the ungrouped None
        /// collection first so that index 0 of the result is the single-bank case.
        /// </summary>
        public static List<GroupTraitCollection> AllGroupTraitCollection() {
            List<GroupTraitCollection> result = new List<GroupTraitCollection>() {
                new GroupTraitCollection(),
            };

            var commontraits_specularComponents = new List<GroupTrait>() {
                GroupTrait.Sci,
                GroupTrait.Sce
            };
            result.Add(new GroupTraitCollection(GroupTraitType.SpecularComponents, commontraits_specularComponents));

            // This group lists eleven UV conditions, a wider set than the three UV traits in
            // AllGroupTrait.
            var commontraits_uvSettings = new List<GroupTrait>() {
                new GroupTrait(UvCondition.Cut400N),
                new GroupTrait(UvCondition.Cut400L),
                new GroupTrait(UvCondition.Cut420N),
                new GroupTrait(UvCondition.Cut420L),
                new GroupTrait(UvCondition.Adjust),
                new GroupTrait(UvCondition.Full),
                new GroupTrait(UvCondition.Cut),
                new GroupTrait(UvCondition.Cut400),
                new GroupTrait(UvCondition.Cut420),
                new GroupTrait(UvCondition.Cut400Low),
                new GroupTrait(UvCondition.Cut420Low),
            };
            result.Add(new GroupTraitCollection(GroupTraitType.UvSettings, commontraits_uvSettings));

            var commontraits_multi3Angle = new List<GroupTrait>()
            {
                new GroupTrait(Geometry.Geo_ma25),
                new GroupTrait(Geometry.Geo_ma45),
                new GroupTrait(Geometry.Geo_ma75),
            };
            result.Add(new GroupTraitCollection(GroupTraitType.Multi3Angle, commontraits_multi3Angle));

            // Geometries here run by angle from m15 up to 110, unlike the name order used in
            // AllGroupTrait; the DP group below keeps the same angle order.
            var commontraits_multi6AngleL = new List<GroupTrait>()
            {
                new GroupTrait(Geometry.Geo_45_m15as_Left),
                new GroupTrait(Geometry.Geo_45_15as_Left),
                new GroupTrait(Geometry.Geo_45_25as_Left),
                new GroupTrait(Geometry.Geo_45_45as_Left),
                new GroupTrait(Geometry.Geo_45_75as_Left),
                new GroupTrait(Geometry.Geo_45_110as_Left),
            };
            result.Add(new GroupTraitCollection(GroupTraitType.Multi6AngleL, commontraits_multi6AngleL));

            var commontraits_multi6AngleDP = new List<GroupTrait>()
            {
                new GroupTrait(Geometry.Geo_45_m15as_DP),
                new GroupTrait(Geometry.Geo_45_15as_DP),
                new GroupTrait(Geometry.Geo_45_25as_DP),
                new GroupTrait(Geometry.Geo_45_45as_DP),
                new GroupTrait(Geometry.Geo_45_75as_DP),
                new GroupTrait(Geometry.Geo_45_110as_DP),
            };
            result.Add(new GroupTraitCollection(GroupTraitType.Multi6AngleDP, commontraits_multi6AngleDP));

            // Twelve traits: all six Left geometries in angle order, then all six Right geometries
            // in the same order, so index i and index i + 6 share an angle. For example, index 2
            // is 25as Left and index 8 is 25as Right.
            var commontraits_multi6AngleLR = new List<GroupTrait>()
            {
                new GroupTrait(Geometry.Geo_45_m15as_Left),
                new GroupTrait(Geometry.Geo_45_15as_Left),
                new GroupTrait(Geometry.Geo_45_25as_Left),
                new GroupTrait(Geometry.Geo_45_45as_Left),
                new GroupTrait(Geometry.Geo_45_75as_Left),
                new GroupTrait(Geometry.Geo_45_110as_Left),
                new GroupTrait(Geometry.Geo_45_m15as_Right),
                new GroupTrait(Geometry.Geo_45_15as_Right),
                new GroupTrait(Geometry.Geo_45_25as_Right),
                new GroupTrait(Geometry.Geo_45_45as_Right),
                new GroupTrait(Geometry.Geo_45_75as_Right),
                new GroupTrait(Geometry.Geo_45_110as_Right),
            };
            result.Add(new GroupTraitCollection(GroupTraitType.Multi6AngleLR, commontraits_multi6AngleLR));

            var commontraits_opacity = new List<GroupTrait>()
            {
                new GroupTrait(OpacityBacking.WhiteBack),
                new GroupTrait(OpacityBacking.BlackBack),
            };
            result.Add(new GroupTraitCollection(GroupTraitType.Opacity, commontraits_opacity));

            var commontraits_haze = new List<GroupTrait>()
            {
                new GroupTrait(HazeBacking.WhiteBack),
                new GroupTrait(HazeBacking.BlackBack),
            };
            result.Add(new GroupTraitCollection(GroupTraitType.Haze, commontraits_haze));

            return result;
        }


        /// <summary>
        /// 与えられたobjectがコレクションと等しいかどうか．
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(GroupTraitCollection other)
        {
            // A size mismatch ends the comparison early. With equal sizes, each trait of this
            // collection must appear somewhere in the other, in any order. Type is not compared,
            // so collections of different GroupTraitType holding the same traits count as equal.
            if (Count != other.Count) return false;

            foreach(var t in _traits)
            {
                // Membership goes through List.Contains, so it uses GroupTrait's default equality.
                if (!other.Contains(t)) return false;
            }

            return true;
        }

        /// <summary>
        /// Enumerates in stored order, the same order the indexer uses; the non-generic version
        /// below returns the same list enumerator.
        /// </summary>
        public System.Collections.Generic.IEnumerator<GroupTrait> GetEnumerator() => _traits.GetEnumerator();

        System.Collections.IEnumerator IEnumerable.GetEnumerator() => _traits.GetEnumerator();

    }
}
