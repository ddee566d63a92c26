/*
 * Builds the read-only text shown on a color tab for one measured sample. The constructor runs
 * once. It picks a single property dictionary (spectrum first, else color bank, else empty) and a
 * sequence of per-measurement dictionaries (spectra when spectrum data exists, else colors). It
 * then turns each value into a display string through the static helpers and stores it in a
 * readonly field. Single-valued items come from the one dictionary, while geometry, direction,
 * specular component, UV condition and UV cut are merged across the sequence. Most values that
 * cannot be found fall back to DataPropertyViewModelUtils.UNKNOWN.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Supplies the Color tab of the measurement-type controls; all state is fixed at construction,
    /// so the instance never has to be refreshed.
    /// </summary>
    public class DataPropertyColorControlViewModel : IMeasurementTypeControlViewModel
    {
        /// <summary>
        /// Each field below is assigned exactly once, in the constructor, and the matching public
        /// property only returns it.
        /// </summary>
        private readonly string _measurementId;
        private readonly string _measurementType;
        private readonly string _observer;
        private readonly string _illuminant;
        private readonly string _measurementGeometry;
        private readonly string _measurementMethod;
        private readonly string _maskDetection;
        private readonly string _direction;
        private readonly string _measurementArea;
        private readonly string _illuminationArea;
        private readonly string _specularComponent;
        private readonly string _uvCondition;
        private readonly string _uvCut;
        private readonly string _uvLightIntensity;
        private readonly string _manualAverageTimes;
        private readonly string _manualAverageMethod;
        private readonly string _autoAverageTimes;
        private readonly string _measuredDataStatus;
        private readonly string _calibrateStandard;
        private readonly string _calibratedDate;
        private readonly string _sampleTemperature;
        private readonly string _environmentTemperature;
        private readonly string _environmentHumidity;

        /// <summary>
        /// Evaluated on every access, so the tab title follows whatever TheGlobalization.Default
        /// currently returns for the C0g6cNfKm(7742) text.
        /// </summary>
        public string TabName => TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7742));

        public MeasurementTypeControlType TabType => MeasurementTypeControlType.Color;

        public string MeasurementId => _measurementId;

        public string MeasurementType => _measurementType;

        public string Observer => _observer;

        public string Illuminant => _illuminant;

        public string MeasurementGeometry => _measurementGeometry;

        public string MeasurementMethod => _measurementMethod;

        public string MaskDetection => _maskDetection;

        public string Direction => _direction;

        public string MeasurementArea => _measurementArea;

        public string IlluminationArea => _illuminationArea;

        public string SpecularComponent => _specularComponent;

        public string UvCondition => _uvCondition;

        public string UvCut => _uvCut;

        public string UvLightIntensity => _uvLightIntensity;

        public string ManualAverageTimes => _manualAverageTimes;

        public string ManualAverageMethod => _manualAverageMethod;

        public string AutoAverageTimes => _autoAverageTimes;

        public string MeasuredDataStatus => _measuredDataStatus;

        public string CalibrateStandard => _calibrateStandard;

        public string CalibratedDate => _calibratedDate;

        public string SampleTemperature => _sampleTemperature;

        public string EnvironmentTemperature => _environmentTemperature;

        public string EnvironmentHumidity => _environmentHumidity;

        public DataPropertyColorControlViewModel(Sample sample)
        {
            // The single dictionary feeds the single-valued items, while the sequence feeds the
            // items merged over every measurement. Both are computed before any field so each
            // helper sees the same source.
            IReadOnlyDictionary<PropertyCode, IProperty> property = GetProperty(sample);
            // The sequence is a deferred LINQ query, so each helper that takes it re-reads the
            // sample's spectra or colors when it enumerates.
            IEnumerable<IReadOnlyDictionary<PropertyCode, IProperty>> properties = GetProperties(sample);
            _measurementId = DataPropertyViewModelUtils.GetDisplayStringOfUuid(sample);
            _measurementType = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.MeasurementType);
            // Observer and illuminant are read from the sample's color data rather than from a
            // property dictionary.
            _observer = GetDisplayStringOfObserver(sample);
            _illuminant = GetDisplayStringOfIlluminant(sample);
            _measurementGeometry = GetDisplayStringOfJoinedProperty(properties, PropertyCode.Geometry);
            _measurementMethod = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.MeasurementMethod);
            _maskDetection = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.MaskDetection);
            _direction = GetDisplayStringOfDirection(properties);
            _measurementArea = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.MeasurementArea);
            _illuminationArea = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.IlluminationArea);
            // For transmittance or liquid measurements the specular component is forced to UNKNOWN
            // even if the dictionaries carry one.
            _specularComponent = IsTrasmittance(property) ? DataPropertyViewModelUtils.UNKNOWN : GetDisplayStringOfJoinedProperty(properties, PropertyCode.SpecularComponent);
            _uvCondition = GetDisplayStringOfJoinedUvConditionProperty(properties, PropertyCode.UVCondition);
            _uvCut = GetDisplayStringOfUvCut(properties);

            _uvLightIntensity = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.UvLightIntensity);
            _manualAverageTimes = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.ManualAverageTimes);
            _manualAverageMethod = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.ManualAverageMethod);
            _autoAverageTimes = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.AutoAverageTimes);
            _measuredDataStatus = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.MeasuredDataStatus);

            _calibrateStandard = GetDisplayStringOfCalibrateStandard(property);
            _calibratedDate = GetDisplayStringOfCalibratedDate(sample, property);

            _sampleTemperature = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.SampleTemperature);
            _environmentTemperature = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.DeviceEnvironmentTemperature);
            _environmentHumidity = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.DeviceEnvironmentHumidity);
        }

        private static IReadOnlyDictionary<PropertyCode, IProperty> GetProperty(Sample sample)
        {
            // Falling back to an empty dictionary means later lookups get a non-null dictionary
            // and report missing keys instead of failing on null.
            return DataPropertyViewModelUtils.GetSpectrumProperty(sample) ?? DataPropertyViewModelUtils.GetColorBankProperty(sample) ?? new Dictionary<PropertyCode, IProperty>();
        }

        private static IEnumerable<IReadOnlyDictionary<PropertyCode, IProperty>> GetProperties(Sample sample)
        {
            // Spectrum data takes priority; the colors are used only when the sample has no
            // spectrum data.
            if (!DataPropertyViewModelUtils.HasSpectrumData(sample))
                return GetColorProperties(sample);
            return GetSpectrumProperties(sample);
        }

        private static IEnumerable<IReadOnlyDictionary<PropertyCode, IProperty>> GetSpectrumProperties(Sample sample)
        {
            // Projects each spectrum to its own property dictionary, one dictionary per spectrum.
            return sample.Data.Spectrums.Select(s => s.Properties);
        }

        private static IEnumerable<IReadOnlyDictionary<PropertyCode, IProperty>> GetColorProperties(Sample sample)
        {
            // Projects each color group to its property dictionary, one dictionary per color
            // group.
            return sample.Data.Colors.Select(c => c.Properties);
        }

        private static string GetDisplayStringOfObserver(Sample sample)
        {
            // Without color bank data there is nothing to list, so UNKNOWN is returned.
            if (!DataPropertyViewModelUtils.HasColorBankData(sample))
                return DataPropertyViewModelUtils.UNKNOWN;
            // Only the first color group is used; each color in it contributes its observer text,
            // joined in order without removing duplicates.
            return JoinWithComma(sample.Data.Colors.First().Select(color => color.Observer.DispString()));
        }

        private static string GetDisplayStringOfIlluminant(Sample sample)
        {
            if (!DataPropertyViewModelUtils.HasColorBankData(sample))
                return DataPropertyViewModelUtils.UNKNOWN;
            // Same rule as the observer: the illuminants of the first color group's colors are
            // joined in order, duplicates included.
            return JoinWithComma(sample.Data.Colors.First().Select(color => color.Illuminant.DispString()));
        }

        private static string GetDisplayStringOfDirection(IEnumerable<IReadOnlyDictionary<PropertyCode, IProperty>> properties)
        {
            // Keeps only dictionaries that carry a geometry and casts each value to Geometry; the
            // query runs once for the Any check and again in the loop.
            IEnumerable<Geometry> enumerable = properties.Where(p => p.ContainsKey(PropertyCode.Geometry)).Select(q => q[PropertyCode.Geometry]).Cast<Geometry>();
            // If no geometry counts as a direction, no direction text is produced.
            if (!enumerable.Any(g => g.IsDirection()))
                return DataPropertyViewModelUtils.UNKNOWN;
            bool hasLeft = false;
            bool hasRight = false;
            bool hasDP = false;
            // Scans every geometry and only sets flags, so the answer does not depend on order.
            foreach (Geometry geometry in enumerable)
            {
                if (geometry.IsDP())
                    hasDP = true;
                if (geometry.IsLeft())
                    hasLeft = true;
                if (geometry.IsRight())
                    hasRight = true;
            }
            // Precedence is DP first, then left and right together, then left alone. For example,
            // geometries {left, DP} give the DP text, and {left, right} give the combined text.
            if (hasDP)
                return TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7792));
            if (hasLeft & hasRight)
                return TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7872));
            if (hasLeft)
                return TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(7952));
            return DataPropertyViewModelUtils.UNKNOWN;
        }

        private static string GetDisplayStringOfUvCut(IEnumerable<IReadOnlyDictionary<PropertyCode, IProperty>> properties)
        {
            // Among all UV cut values present, the one with the largest Value is chosen;
            // FirstOrDefault yields null when no dictionary has a UV cut.
            UvCut uvCut = properties.Where(p => p.ContainsKey(PropertyCode.UvCut)).Select(q => (UvCut)q[PropertyCode.UvCut]).OrderByDescending(x => x.Value).FirstOrDefault();
            // The object cast forces a reference null check, bypassing any equality operator UvCut
            // may define.
            if ((object)uvCut != null)
                return uvCut.DispString;

            return DataPropertyViewModelUtils.UNKNOWN;
        }

        private static string GetDisplayStringOfCalibrateStandard(IReadOnlyDictionary<PropertyCode, IProperty> property)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // The mode text is read before the measurement-type check, so it is ready for the
            // reflectance branch below.
            string stringOfMode = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.UserCalibrationMode);
            // Without a measurement type no label can be chosen, so UNKNOWN is returned before
            // anything is built.
            if (!DataPropertyViewModelUtils.IsPropertyExist(property, PropertyCode.MeasurementType))
                return DataPropertyViewModelUtils.UNKNOWN;
            IProperty property1 = property[PropertyCode.MeasurementType];
            // Only reflectance and petri dish measurements get the first labelled line: the
            // translated label from C0g6cNfKm(8020), the C0g6cNfKm(8092) piece, then the mode
            // text.
            if (property1 == MeasuredType.Reflectance || property1 == MeasuredType.PetriDish)
            {
                if (!string.IsNullOrEmpty(stringOfMode) && stringOfMode != DataPropertyViewModelUtils.UNKNOWN)
                {
                    string str = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8020));
                    stringBuilder.Append(str);
                    stringBuilder.Append(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8092));
                    stringBuilder.Append(stringOfMode);
                }
            }
            string otherCalibMode = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.UserCalibrationMode);
            if (!string.IsNullOrEmpty(otherCalibMode) && otherCalibMode != DataPropertyViewModelUtils.UNKNOWN)
            {
                // A line break is inserted only between two entries, so a single entry has no
                // leading break.
                if (stringBuilder.Length > 0)
                    stringBuilder.Append(Environment.NewLine);
                string str = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8102));
                stringBuilder.Append(str);
                stringBuilder.Append(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8092));
                stringBuilder.Append(otherCalibMode);
            }

            string strResult = stringBuilder.ToString();
            // An empty builder means no line qualified, and UNKNOWN is shown instead of a blank.
            if (!string.IsNullOrEmpty(strResult))
                return strResult;
            return DataPropertyViewModelUtils.UNKNOWN;
        }

        private static string GetDisplayStringOfCalibratedDate(Sample sample, IReadOnlyDictionary<PropertyCode, IProperty> property)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Both candidate dates are computed up front, even though the measurement type decides
            // below which one is shown.
            string whiteDate = GetDisplayStringOfWhiteCalibratedDate(sample, property);
            string fullDate = GetDisplayStringOfFullCalibratedDate(property);

            if (!DataPropertyViewModelUtils.IsPropertyExist(property, PropertyCode.MeasurementType))
                return DataPropertyViewModelUtils.UNKNOWN;
            IProperty property1 = property[PropertyCode.MeasurementType];
            // Reflectance and petri dish show the white calibration date; transmittance and liquid
            // show the full calibration date. Each is shown only when it is known.
            if (property1 == MeasuredType.Reflectance || property1 == MeasuredType.PetriDish)
            {
                if (!string.IsNullOrEmpty(whiteDate) && whiteDate != DataPropertyViewModelUtils.UNKNOWN)
                {
                    string str = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8172));
                    stringBuilder.Append(str);
                    stringBuilder.Append(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8092));
                    stringBuilder.Append(whiteDate);
                }
            }
            if (property1 == MeasuredType.Transmittance || property1 == MeasuredType.Liquid)
            {
                if (!string.IsNullOrEmpty(fullDate) && fullDate != DataPropertyViewModelUtils.UNKNOWN)
                {
                    string str = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8252));
                    stringBuilder.Append(str);
                    stringBuilder.Append(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8092));
                    stringBuilder.Append(fullDate);
                }
            }

            // The user calibration date is appended for any measurement type, on its own line
            // after whichever date line came first. For example, a reflectance sample with white
            // date W and user date U yields two lines: the white label with W, then the user label
            // with U.
            string userDate = GetDisplayStringOfUserCalibratedDate(sample, property);
            if (!string.IsNullOrEmpty(userDate) && userDate != DataPropertyViewModelUtils.UNKNOWN)
            {
                if (stringBuilder.Length > 0)
                    stringBuilder.Append(Environment.NewLine);
                string str = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8340));
                stringBuilder.Append(str);
                stringBuilder.Append(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8092));
                stringBuilder.Append(userDate);
            }

            string strResult = stringBuilder.ToString();
            if (!string.IsNullOrEmpty(strResult))
                return strResult;
            return DataPropertyViewModelUtils.UNKNOWN;
        }

        private static string GetDisplayStringOfUserCalibratedDate(Sample sample, IReadOnlyDictionary<PropertyCode, IProperty> property)
        {
            string str = string.Empty;
            // The key must be present in the single dictionary; otherwise the per-group loop is
            // never reached.
            if (!property.ContainsKey(PropertyCode.UserCalibratedDate))
                return DataPropertyViewModelUtils.UNKNOWN;
            string timestampWithOffset;
            int index = default;

            // Multiple-aperture and patch-array samples hold one measurement per group, so the
            // date is listed per group. Other samples use the single dictionary directly.
            if (sample.Data.Traits.Type == GroupTraitType.MultipleAperture || sample.Data.Traits.Type == GroupTraitType.PatchArray)
            {
                foreach (var groupTrait in sample.Data.Traits.GroupTraits)
                {
                    timestampWithOffset = string.Empty;
                    // Maps the group trait to the index of its spectrum or color entry. The
                    // assertion is what guarantees the index is valid before it is used below.
                    WelrevelAssert.Assert(sample.Data.TryGetIndexFromTraits(groupTrait, out index), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8418), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8494), 381);

                    if (sample.Data.HasSpectrumData())
                    {
                        // The first group without a user calibration date ends the loop, keeping
                        // only the lines gathered so far.
                        if (!sample.Data.Spectrums[index].Properties.ContainsKey(PropertyCode.UserCalibratedDate))
                            break;
                        timestampWithOffset = ((sample.Data.Spectrums[index].Properties[PropertyCode.UserCalibratedDate] as UserCalibratedDate).DispStringWithDateOffset);
                    }
                    else
                    {
                        if (!sample.Data.Colors[index].Properties.ContainsKey(PropertyCode.UserCalibratedDate))
                            break;
                        timestampWithOffset = ((sample.Data.Colors[index].Properties[PropertyCode.UserCalibratedDate] as UserCalibratedDate).DispStringWithDateOffset);
                    }

                    // Each group adds one line of its display name, the C0g6cNfKm(8092) piece and
                    // its timestamp. For example, groups A and B with timestamps t1 and t2 produce
                    // "A…t1", a newline, then "B…t2".
                    str = str + groupTrait.DisplayString + IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8092) + timestampWithOffset;
                    if (!string.IsNullOrEmpty(str))
                        str += Environment.NewLine;
                }

                // Removes any trailing characters of Environment.NewLine, so the last group's line
                // does not end in a break.
                str = str.TrimEnd(Environment.NewLine.ToCharArray());
            }
            else
            {
                // Non-group samples read the date from the single dictionary, whose key was
                // checked above.
                str = (property[PropertyCode.UserCalibratedDate] as UserCalibratedDate).DispStringWithDateOffset;
            }

            if (!string.IsNullOrEmpty(str))
                return str;
            return DataPropertyViewModelUtils.UNKNOWN;
        }

        private static string GetDisplayStringOfFullCalibratedDate(IReadOnlyDictionary<PropertyCode, IProperty> property)
        {
            // The full calibration date comes only from the single dictionary; a missing key gives
            // UNKNOWN.
            if (!property.ContainsKey(PropertyCode.CalibratedDate))
                return DataPropertyViewModelUtils.UNKNOWN;
            return property[PropertyCode.CalibratedDate].DispString;
        }

        private static string GetDisplayStringOfWhiteCalibratedDate(Sample sample, IReadOnlyDictionary<PropertyCode, IProperty> property)
        {
            string str = string.Empty;
            string timestampWithOffset;
            int index = default;

            // The per-group handling matches the user-date method, but there is no up-front key
            // check, so the loop runs even when the single dictionary lacks a white date.
            if (sample.Data.Traits.Type == GroupTraitType.MultipleAperture || sample.Data.Traits.Type == GroupTraitType.PatchArray)
            {
                foreach (GroupTrait groupTrait in sample.Data.Traits.GroupTraits)
                {
                    timestampWithOffset = string.Empty;
                    WelrevelAssert.Assert(sample.Data.TryGetIndexFromTraits(groupTrait, out index), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8626), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8494), 427);

                    if (sample.Data.HasSpectrumData())
                    {
                        // Stops at the first group whose entry has no white calibration date,
                        // keeping the lines already built.
                        if (!sample.Data.Spectrums[index].Properties.ContainsKey(PropertyCode.WhiteCalibratedDate))
                            break;
                        timestampWithOffset = ((sample.Data.Spectrums[index].Properties[PropertyCode.WhiteCalibratedDate] as WhiteCalibratedDate).DispStringWithDateOffset);
                    }
                    else
                    {
                        if (!sample.Data.Colors[index].Properties.ContainsKey(PropertyCode.WhiteCalibratedDate))
                            break;
                        timestampWithOffset = ((sample.Data.Colors[index].Properties[PropertyCode.WhiteCalibratedDate] as WhiteCalibratedDate).DispStringWithDateOffset);
                    }

                    str = str + groupTrait.DisplayString + IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8092) + timestampWithOffset;
                    if (!string.IsNullOrEmpty(str))
                        str += Environment.NewLine;
                }

                // Strips the newline characters left after the last group's line.
                str = str.TrimEnd(Environment.NewLine.ToCharArray());
            }
            else
            {
                // Non-group samples use the generic property formatter, whose result is returned
                // unless it is empty.
                str = DataPropertyViewModelUtils.GetDisplayStringOfProperty(property, PropertyCode.WhiteCalibratedDate);
            }

            if (!string.IsNullOrEmpty(str))
                return str;
            return DataPropertyViewModelUtils.UNKNOWN;
        }

        private static string GetDisplayStringOfJoinedUvConditionProperty(IEnumerable<IReadOnlyDictionary<PropertyCode, IProperty>> properties, PropertyCode key)
        {
            // Distinct relies on UvCondition's own equality, and the query is re-run by every
            // Count, Any and FirstOrDefault below.
            IEnumerable<UvCondition> conditions = properties.
               Where(p => p.ContainsKey(key)).
               Select(p => p[key] as UvCondition).
               Distinct();

            string value = "";
            // With exactly two distinct conditions the Full one comes first. If neither is Full,
            // they are shown in the order first met.
            if (conditions.Count() == 2)
            {
                var uvfull = conditions.FirstOrDefault(o => o.Value == UvConditionEnum.Full) ?? conditions.First();
                var uvadjust = conditions.FirstOrDefault(o => o.Value != uvfull.Value);
                value = uvfull.DispString + IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8704) + uvadjust.DispString;
            }
            else if (conditions.Count() == 3)
            {
                // With three distinct conditions the output order is Full, then the remaining
                // condition, then Adjust, each separated by the C0g6cNfKm(8704) text.
                var uvfull = conditions.FirstOrDefault(o => o.Value == UvConditionEnum.Full);
                var uvadjust = conditions.FirstOrDefault(o => o.Value >= UvConditionEnum.Adjust && o.Value <= UvConditionEnum.Adjust);
                var uvblock = conditions.FirstOrDefault(o => o.Value != uvfull.Value && o.Value != uvadjust.Value);
                value = uvfull.DispString + IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8704) + uvblock.DispString + IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8704) + uvadjust.DispString;
            }
            else if (conditions.Any())
            {
                // A single condition, or more than three, shows only the first one met.
                value = conditions.FirstOrDefault().DispString;
            }
            else
            {
                // When no dictionary has a UV condition, the None condition's text is shown
                // instead of UNKNOWN.
                value = DradeVio.Welrevel.Libs.Core.Property.UvCondition.None.DispString;
            }

            return value;
        }

        private static string GetDisplayStringOfJoinedProperty(IEnumerable<IReadOnlyDictionary<PropertyCode, IProperty>> properties, PropertyCode key)
        {
            // Duplicate display strings collapse, so ten spectra with the same geometry text show
            // it once, in order of first appearance.
            IEnumerable<string> source = properties.Where(p => p.ContainsKey(key)).Select(p => p[key].DispString).Distinct();
            if (!source.Any())
                return DataPropertyViewModelUtils.UNKNOWN;
            return JoinWithComma(source);
        }

        private static string JoinWithComma(IEnumerable<string> strings)
        {
            // Joins with the separator from C0g6cNfKm(8714); an empty sequence yields an empty
            // string, not UNKNOWN.
            return string.Join(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8714), strings);
        }

        private static bool IsTrasmittance(IReadOnlyDictionary<PropertyCode, IProperty> property)
        {
            // A missing measurement type counts as not transmittance, so the specular component is
            // then taken from the data.
            if (property.TryGetValue(PropertyCode.MeasurementType, out var value))
            {
                MeasuredTypeEnum measuredTypeInfo = (value as MeasuredType).Value;
                // Liquid is grouped with transmittance, the same pairing used when choosing the
                // full calibration date.
                return measuredTypeInfo == MeasuredTypeEnum.Transmittance || measuredTypeInfo == MeasuredTypeEnum.Liquid;
            }
            return false;
        }
    }
}
