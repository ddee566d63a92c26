/*
 * Builds an ordered list of banks from spectra and colour readings by grouping them on one
 * measurement property, or on a pair of properties. It also produces a matching trait collection
 * and a map from each trait to its index. GenerateBanks either uses the requested property code
 * or, when none is given, lets TrySortAny try single properties in a fixed order and then the
 * specular/UV pair. A grouping is accepted only when each spectrum has its own key and colours
 * don't clash with spectra; each spectrum becomes its own bank and each colour group becomes one
 * ColorBank. Banks are sorted with a property-specific comparer, so a trait's position in the
 * collection, its value in the map and its bank's position in the list all agree.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    internal class BankSorter
    {
        /// <summary>
        /// Returns traits, trait-to-index map and banks as one tuple; the three share indexing, so
        /// banks[mappings[t]] is the bank for trait t.
        /// </summary>
        public Tuple<GroupTraitCollection, Dictionary<GroupTrait, int>, List<IBank>> GenerateBanks(
            IEnumerable<Spectrum> spectrums,
            IEnumerable<ColorXYZ> colors,
            PropertyCode code)
        {
            GroupTraitCollection traits;
            Dictionary<GroupTrait, int> mappings;
            List<IBank> banks;
            bool result;

            // A code equal to the enum's default value means no property was chosen, so every
            // candidate grouping is tried instead.
            if (code == default(PropertyCode))
            {
                result = TrySortAny(spectrums, colors, out traits, out mappings, out banks);
            }
            else
            {
                result = TrySortWith(code, spectrums, colors, out traits, out mappings, out banks);
            }

            if (result)
            {
                return Tuple.Create(traits, mappings, banks);
            }

            // Reached when no grouping fits the inputs; callers get an exception rather than null
            // outputs.
            throw new InvalidOperationException();
        }

        private bool TrySortAny(IEnumerable<Spectrum> spectrums, IEnumerable<ColorXYZ> colors, out GroupTraitCollection traits, out Dictionary<GroupTrait, int> mappings, out List<IBank> banks)
        {
            // Order is priority: the first property that splits the inputs into identifiable banks
            // wins, so Geometry is used only when the four before it all fail.
            var codes = new[] {
                PropertyCode.SpecularComponent,
                PropertyCode.UVCondition,
                PropertyCode.OpacityBacking,
                PropertyCode.HazeBacking,
                PropertyCode.Geometry,
            };

            foreach (var code in codes)
            {
                if (TrySortWith(code, spectrums, colors, out traits, out mappings, out banks))
                {
                    return true;
                }
            }

            // Fallback when no single property works: group on the combined specular and UV
            // values, labelling the result as UV settings.
            if (TrySortWith2Props(GroupTraitType.UvSettings, PropertyCode.SpecularComponent, PropertyCode.UVCondition, spectrums, colors, out traits, out mappings, out banks))
            {
                return true;
            }

            traits = default;
            mappings = default;
            banks = default;
            return false;
        }

        /// <summary>
        /// Each spectrum group contributes its first spectrum as a bank, and each colour group is
        /// wrapped whole in one ColorBank; spectrum entries come before colour entries.
        /// </summary>
        private static List<Tuple<IProperty, IBank>> Join(
            IEnumerable<IGrouping<IProperty, Spectrum>> spectrumGroupByProperty,
            IEnumerable<IGrouping<IProperty, ColorXYZ>> colorGroupByProperty)
        {
            var spectrums = spectrumGroupByProperty.Select(group => Tuple.Create(group.Key, (IBank)group.First()));
            var colors = colorGroupByProperty.Select(group => Tuple.Create(group.Key, (IBank)new ColorBank(group)));

            return spectrums.Concat(colors).ToList();
        }

        /// <summary>
        /// Two-property variant of TrySortWith: keys are (first, second) tuples, compared with
        /// Equals, and the result is ordered by first, then second.
        /// </summary>
        private bool TrySortWith2Props(GroupTraitType hint, PropertyCode first, PropertyCode second, IEnumerable<Spectrum> spectrums, IEnumerable<ColorXYZ> colors, out GroupTraitCollection traits, out Dictionary<GroupTrait, int> mappings, out List<IBank> banks)
        {
            traits = default;
            mappings = default;
            banks = default;

            var spectrumGroupByProperty = spectrums.GroupBy(spectrum => Tuple.Create(spectrum.GetPropertyOrDefault(first), spectrum.GetPropertyOrDefault(second)));
            var colorGroupByProperty = colors.GroupBy(color => Tuple.Create(color.GetPropertyOrDefault(first), color.GetPropertyOrDefault(second)));

            // Two spectra sharing the same pair of values could not be told apart as banks, so the
            // pairing is rejected.
            if (spectrumGroupByProperty.Any(group => group.Count() != 1))
            {
                return false;
            }

            // A key held by both a spectrum and a colour group would give two banks the same
            // trait.
            if (spectrumGroupByProperty.Select(group => group.Key).Any(property => colorGroupByProperty.Any(colorGroup => property.Equals(colorGroup.Key))))
            {
                return false;
            }

            var joined = JoinForMultipeTraits(spectrumGroupByProperty, colorGroupByProperty);
            if (joined.Count() != 0)
            {
                // A single bank needs no trait, so the collection is empty and NoTrait maps to
                // index 0; with several banks, each key half must be non-null to be sortable. An
                // empty join falls through and succeeds with an empty collection.
                if (joined.Count() == 1)
                {
                    traits = new GroupTraitCollection();
                    banks = joined.Select(group => group.Item2).ToList();
                    mappings = new Dictionary<GroupTrait, int> { { GroupTrait.NoTrait, 0 } };
                    return true;
                }
                else if (joined.Any(item => item.Item1.Item1 == null || item.Item1.Item2 == null))
                {
                    return false;
                }
            }

            // OrderBy is stable and the last call decides the main order, so this sorts by first
            // and breaks ties by second. Example: (A2,B1),(A1,B2),(A1,B1) becomes
            // (A2,B1),(A1,B1),(A1,B2) after the second-key pass, then (A1,B1),(A1,B2),(A2,B1).
            var sortedPropertyGroup = joined
                .OrderBy(item => item.Item1.Item2, GetCompararer(second))
                .OrderBy(item => item.Item1.Item1, GetCompararer(first));

            // Traits and banks are both read from the same sorted sequence, which keeps trait i
            // paired with bank i.
            traits = new GroupTraitCollection(hint, sortedPropertyGroup.Select(item => new GroupTrait(item.Item1.Item1, item.Item1.Item2)).ToList());
            banks = sortedPropertyGroup.Select(item => item.Item2).ToList();

            mappings = new Dictionary<GroupTrait, int>();
            foreach (var i in Enumerable.Range(0, traits.Count))
            {
                mappings[traits[i]] = i;
            }

            return true;
        }

        /// <summary>
        /// Groups spectra and colours by the value of one property, checks that the groups form
        /// distinct banks, and outputs them sorted by that property.
        /// </summary>
        private bool TrySortWith(PropertyCode hint, IEnumerable<Spectrum> spectrums, IEnumerable<ColorXYZ> colors, out GroupTraitCollection traits, out Dictionary<GroupTrait, int> mappings, out List<IBank> banks)
        {
            traits = default;
            mappings = default;
            banks = default;

            var spectrumGroupByProperty = spectrums.GroupBy(spectrum => spectrum.GetPropertyOrDefault(hint));
            var colorGroupByProperty = colors.GroupBy(color => color.GetPropertyOrDefault(hint));

            // Null keys, spectra sharing a key, repeated colour conditions or keys shared between
            // spectra and colours all make this property unusable.
            if (!BanksCanBeIdentified(spectrumGroupByProperty, colorGroupByProperty))
            {
                return false;
            }

            GroupTraitType type = GroupTraitType.None;

            var pbs = Join(spectrumGroupByProperty, colorGroupByProperty);

            // One bank means the property does not vary, so no trait is recorded and NoTrait
            // points to index 0.
            if (pbs.Count == 1)
            {
                traits = new GroupTraitCollection();
                banks = pbs.Select(x => x.Item2).ToList();
                mappings = new Dictionary<GroupTrait, int> { { GroupTrait.NoTrait, 0 } };
                return true;
            }
            else if (pbs.Count == 0)
            {
                // No inputs at all yields an empty collection of type None, still reported as
                // success.
                type = GroupTraitType.None;
            }
            else
            {
                // For Geometry the trait type depends on which angles are present, so the joined
                // banks are passed along.
                type = GroupTraitTypeFromPropertyCode(hint, pbs);
            }

            var sortedPropertyGroup = pbs.OrderBy(item => item.Item1, GetCompararer(hint));

            traits = new GroupTraitCollection(type, sortedPropertyGroup.Select(item => new GroupTrait(item.Item1)).ToList());
            banks = sortedPropertyGroup.Select(item => item.Item2).ToList();

            // Index of each trait in the sorted collection; later duplicates would overwrite
            // earlier ones rather than throw.
            mappings = new Dictionary<GroupTrait, int>();
            foreach (var i in Enumerable.Range(0, traits.Count))
            {
                mappings[traits[i]] = i;
            }

            return true;
        }

        private GroupTraitType GroupTraitTypeFromPropertyCode(PropertyCode code, List<Tuple<IProperty, IBank>> banks)
        {
            switch (code)
            {
                case PropertyCode.SpecularComponent: return GroupTraitType.SpecularComponents;
                case PropertyCode.UVCondition: return GroupTraitType.UvSettings;
                case PropertyCode.OpacityBacking: return GroupTraitType.Opacity;
                case PropertyCode.HazeBacking: return GroupTraitType.Haze;
                // Geometry is the only code whose trait type is derived from the data rather than
                // the code alone.
                case PropertyCode.Geometry:
                    return IdentifyGroupTraitTypeFromGeometry(banks);
            }

            return GroupTraitType.None;
        }

        /// <summary>
        /// Picks the multi-angle layout from the geometries present, checking the more specific
        /// six-angle variants before the three-angle one.
        /// </summary>
        private GroupTraitType IdentifyGroupTraitTypeFromGeometry(List<Tuple<IProperty, IBank>> banks)
        {
            if (banks == null)
            {
                throw new ArgumentNullException("banks is null");
            }

            var c = new List<IProperty>();
            foreach (var bank in banks)
            {
                c.Add(bank.Item1);
            }

            // Checks run in this order, so a set holding both the DP and Right geometries is
            // classified as Multi6AngleDP.
            if (c.Contains(Geometry.Geo_45_m15as_DP)) { return GroupTraitType.Multi6AngleDP; }
            if (c.Contains(Geometry.Geo_45_m15as_Right)) { return GroupTraitType.Multi6AngleLR; }
            if (c.Contains(Geometry.Geo_45_m15as_Left)) { return GroupTraitType.Multi6AngleL; }
            if (c.Contains(Geometry.Geo_ma25)) { return GroupTraitType.Multi3Angle; }

            // Geometries matching none of the four markers cannot be classified and abort the sort
            // with an exception.
            throw new ArgumentException("Geometry is invalid");
        }

        /// <summary>
        /// Inverse of GroupTraitTypeFromPropertyCode; all multi-angle types map back to Geometry,
        /// and unlisted types give PropertyCode.Null.
        /// </summary>
        private PropertyCode CodeFromGroupTraitType(GroupTraitType type)
        {
            switch (type)
            {
                case GroupTraitType.SpecularComponents: return PropertyCode.SpecularComponent;
                case GroupTraitType.UvSettings: return PropertyCode.UVCondition;
                case GroupTraitType.Multi3Angle: return PropertyCode.Geometry;
                case GroupTraitType.Multi6AngleDP: return PropertyCode.Geometry;
                case GroupTraitType.Multi6AngleL: return PropertyCode.Geometry;
                case GroupTraitType.Multi6AngleLR: return PropertyCode.Geometry;
                case GroupTraitType.Opacity: return PropertyCode.OpacityBacking;
                case GroupTraitType.Haze: return PropertyCode.HazeBacking;
            }

            return PropertyCode.Null;
        }

        /// <summary>
        /// Decides whether grouping by one property gives banks that can each be labelled by a
        /// unique key.
        /// </summary>
        private static bool BanksCanBeIdentified(IEnumerable<IGrouping<IProperty, Spectrum>> spectrumGroupByProperty, IEnumerable<IGrouping<IProperty, ColorXYZ>> colorGroupByProperty)
        {
            if (spectrumGroupByProperty.Any(group => group.Key == null))
            {
                return false;
            }

            if (colorGroupByProperty.Any(colorGroup => colorGroup.Key == null))
            {
                return false;
            }

            // Every spectrum must be alone in its group, since a spectrum bank is exactly one
            // spectrum.
            if (spectrumGroupByProperty.Any(group => group.Count() != 1))
            {
                return false;
            }

            // Within one colour group, two colours with the same observer, illuminant and user
            // illuminant id would be ambiguous inside the ColorBank, so that group fails.
            var properties = new List<Tuple<ObserverEnum, IlluminantEnum, string>>();
            foreach (var colorGroup in colorGroupByProperty)
            {
                // Cleared per group: the same observer/illuminant triple may appear in different
                // colour groups.
                properties.Clear();
                foreach (var color in colorGroup)
                {
                    var p = new Tuple<ObserverEnum, IlluminantEnum, string>(color.Observer, color.Illuminant, color.UserIlluminantGuid);
                    if (properties.Contains(p))
                    {
                        return false;
                    }

                    properties.Add(new Tuple<ObserverEnum, IlluminantEnum, string>(color.Observer, color.Illuminant, color.UserIlluminantGuid));
                }
            }

            // Keys are compared here with ==, whereas the two-property path compares tuple keys
            // with Equals.
            if (spectrumGroupByProperty.Select(group => group.Key).Any(spectrumProperty => colorGroupByProperty.Any(colorGroup => spectrumProperty == colorGroup.Key)))
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same as Join but with pair keys, and returned lazily, so each enumeration rebuilds the
        /// ColorBank objects.
        /// </summary>
        private static IEnumerable<Tuple<Tuple<IProperty, IProperty>, IBank>> JoinForMultipeTraits(IEnumerable<IGrouping<Tuple<IProperty, IProperty>, Spectrum>> spectrumGroupByProperty, IEnumerable<IGrouping<Tuple<IProperty, IProperty>, ColorXYZ>> colorGroupByProperty)
        {
            var spectrums = spectrumGroupByProperty.Select(item => Tuple.Create(item.Key, (IBank)item.First()));
            var colors = colorGroupByProperty.Select(item => Tuple.Create(item.Key, (IBank)new ColorBank(item)));

            return spectrums.Concat(colors);
        }

        internal IComparer<IProperty> GetCompararer(PropertyCode code)
        {
            switch (code)
            {
                case PropertyCode.Geometry: return new GeometryComparer();
                case PropertyCode.SpecularComponent: return new SpecularComponentComparer();
                case PropertyCode.UVCondition: return new UvConditionComparer();
                case PropertyCode.OpacityBacking: return new OpacityComparer();
                case PropertyCode.HazeBacking: return new HazeComparer();
            }

            // Codes without a dedicated comparer give null, which OrderBy takes as no custom
            // comparer.
            return default;
        }
    }
}
