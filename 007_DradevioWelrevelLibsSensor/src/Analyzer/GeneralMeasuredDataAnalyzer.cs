/*
 * Answers questions about one MeasuredData object: which measurement mode it reflects, which banks
 * carry a property, what spectral and color value ranges it holds, and which illuminants and
 * observers its color data uses. Each method reads the data it is passed and keeps no state, so
 * calls may come in any order. HasIlluminant and HasObserver are built on the distinct-list
 * queries, and GetMinMaxColorValue fills per-space lists through two private helpers.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor.Validator;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.Analyzer
{
    public class GeneralMeasuredDataAnalyzer
    {
        /// <summary>
        /// Sentinel that IsNoneValue compares against: a value equal to -1 counts as none.
        /// </summary>
        public int CommonNoneValue => -1;

        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            // Keeps only banks that implement IMeasuredDataComponent and report the code, then
            // casts each property to T. A T that does not match the stored type throws
            // InvalidCastException when the lazy result is enumerated, not when this method is
            // called.
            return
                measuredData.Banks
                    .Where(x => x is IMeasuredDataComponent && (x as IMeasuredDataComponent).HasProperty(pCode))
                    .Select(x => (T)(x as IMeasuredDataComponent).Property(pCode));
        }

        public MeasurementMode GetMeasurementMode(MeasuredData measuredData)
        {
            // Checks run in a fixed order and the first hit wins: an opacity or haze trait
            // overrides any color data, and spectra or colors together with physical properties
            // give COLOR_AND_GLOSS before the single-kind cases. Any exception while reading the
            // data, such as from a null Traits, yields UNKNOWN instead of propagating.
            try
            {
                if (measuredData.Traits.Type == GroupTraitType.Opacity)
                {
                    return MeasurementMode.OPACITY;
                }
                if (measuredData.Traits.Type == GroupTraitType.Haze)
                {
                    return MeasurementMode.HAZE;
                }
                if (measuredData.Spectrums.Count() > 0 && measuredData.PhysicalProperties.Count() > 0)
                {
                    return MeasurementMode.COLOR_AND_GLOSS;
                }
                if (measuredData.Colors.Count() > 0 && measuredData.PhysicalProperties.Count() > 0)
                {
                    return MeasurementMode.COLOR_AND_GLOSS;
                }
                if (measuredData.Spectrums.Count() > 0)
                {
                    return MeasurementMode.COLOR_ONLY;
                }
                if (measuredData.Colors.Count() > 0)
                {
                    return MeasurementMode.COLOR_ONLY;
                }
                if (measuredData.PhysicalProperties.Count() > 0)
                {
                    return MeasurementMode.GLOSS_ONLY;
                }
                return MeasurementMode.UNKNOWN;
            }
            catch (Exception)
            {
                return MeasurementMode.UNKNOWN;
            }
        }

        public bool IsValidText(TextValidator validator, string text)
        {
            // Null or empty text is accepted before any length rule, so a MinLength does not
            // reject a blank field.
            if (String.IsNullOrEmpty(text))
            {
                return true;
            }

            // A bound of -1 is switched off; with MinLength 3, "ab" fails here while "abc" goes on
            // to the max-length and pattern checks.
            if (validator.MinLength != -1 && text.Length < validator.MinLength)
            {
                return false;
            }

            if (validator.MaxLength != -1 && text.Length > validator.MaxLength)
            {
                return false;
            }

            var textValidator = new SensorTextValidator(validator.UsableCharactorsPattern);
            if (!textValidator.Validate(text))
            {
                return false;
            }

            return true;
        }

        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            double? maxValue = null;
            if (measuredData.Spectrums.Any())
            {
                // Flattens the raw values of every spectrum and takes the single largest; null
                // comes back only when there are no spectra.
                maxValue = measuredData.Spectrums.SelectMany(x => x.RawData()).Max();
            }
            return maxValue;
        }

        public IEnumerable<IlluminantEnum> GetColorXYZIlluminants(MeasuredData measuredData)
        {
            if (measuredData.HasColorBankData())
            {
                // Each color bank is a sequence of entries whose illuminants are flattened across
                // banks and de-duplicated; the query is lazy and is evaluated anew on each
                // enumeration.
                return measuredData.Colors.Select(x => x.Select(y => y.Illuminant)).SelectMany(z => z).Distinct();
            }

            return Enumerable.Empty<IlluminantEnum>();
        }

        public bool HasIlluminant(MeasuredData measuredData, IlluminantEnum illuminant)
        {
            // Any stops at the first matching illuminant.
            return this.GetColorXYZIlluminants(measuredData).Any(x => x == illuminant);
        }

        public IEnumerable<ObserverEnum> GetColorXYZObservers(MeasuredData measuredData)
        {
            if (measuredData.HasColorBankData())
            {
                return measuredData.Colors.Select(x => x.Select(y => y.Observer)).SelectMany(z => z).Distinct();
            }

            return Enumerable.Empty<ObserverEnum>();
        }

        public bool HasObserver(MeasuredData measuredData, ObserverEnum observer)
        {
            return this.GetColorXYZObservers(measuredData).Any(x => x == observer);
        }

        public Dictionary<ColorSpaceEnum, Tuple<double, double>> GetMinMaxColorValue(MeasuredData measuredData)
        {
            Dictionary<ColorSpaceEnum, Tuple<double, double>> dicMinMaxValueList = new Dictionary<ColorSpaceEnum, Tuple<double, double>>();
            if (!measuredData.Colors.Any())
            {
                // this is no xyz data
                return dicMinMaxValueList;
            }
            List<double> xyzList = new List<double>();
            List<double> labList = new List<double>();
            List<double> hunterValueList = new List<double>();

            // Each entry is binned by its OriginalColorSpace: Lab and Hunter Lab values are
            // computed from the entry through ColorimetricConverter, while XYZ, None and any other
            // space use the raw X, Y and Z.
            foreach (var colorBank in measuredData.Colors)
            {
                foreach (var colorXyz in colorBank)
                {
                    switch (colorXyz.OriginalColorSpace)
                    {
                        case ColorSpaceEnum.Lab:
                            Double l, a, b;
                            ColorimetricConverter.ConvertXyzToLab(colorXyz, out l, out a, out b);
                            this.AddValueList(labList, l, a, b);
                            break;
                        case ColorSpaceEnum.Hunter_Lab:
                            Double hunterL, hunterA, hunterB;
                            ColorimetricConverter.ConvertXyzToHunterLab(colorXyz, out hunterL, out hunterA, out hunterB);
                            this.AddValueList(hunterValueList, hunterL, hunterA, hunterB);
                            break;
                        case ColorSpaceEnum.XYZ:
                        case ColorSpaceEnum.None:
                        default:
                            //xyz
                            this.AddValueList(xyzList, colorXyz.X, colorXyz.Y, colorXyz.Z);
                            break;
                    }
                }
            }
            // All three components of a space share one list, so the range spans them: Lab entries
            // with L 50, a -10, b 20 give (-10, 50). A space with no entries gets no key.
            this.CreateColorValueList(dicMinMaxValueList, ColorSpaceEnum.XYZ, xyzList);
            this.CreateColorValueList(dicMinMaxValueList, ColorSpaceEnum.Lab, labList);
            this.CreateColorValueList(dicMinMaxValueList, ColorSpaceEnum.Hunter_Lab, hunterValueList);

            return dicMinMaxValueList;
        }

        private void AddValueList(IList<double> valueList, double valueX, double valueY, double valueZ)
        {
            valueList.Add(valueX);
            valueList.Add(valueY);
            valueList.Add(valueZ);
        }

        private void CreateColorValueList(Dictionary<ColorSpaceEnum, Tuple<double, double>> colorValueList, ColorSpaceEnum colorSpaceEnum, List<double> valueList)
        {
            if (!valueList.Any())
            {
                return;
            }
            // Add throws on an existing key, so each space may be created only once per
            // dictionary, as GetMinMaxColorValue does.
            colorValueList.Add(colorSpaceEnum, Tuple.Create(valueList.Min(), valueList.Max()));
        }

        public int GetBankCount(MeasuredData measuredData)
        {
            return measuredData.Banks.Count();
        }

        public bool IsNoneValue(int value)
        {
            return value == CommonNoneValue;
        }
    }
}
