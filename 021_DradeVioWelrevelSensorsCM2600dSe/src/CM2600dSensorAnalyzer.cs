/*
 * Turns measured data into CM-2600d measurement conditions and checks free text against the
 * device's rules. Property lookup, mode detection, the spectral maximum and the text check itself
 * are all handed to one GeneralMeasuredDataAnalyzer. The analyzer exists once per process, so the
 * sensor set through SetSensor and the cached language are shared by every caller. IsValidText
 * reads the sensor's language on each call and caches it, and that cached value picks the
 * character pattern. The two condition builders share the same converters and differ only in what
 * they return for missing or unrecognised values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class CM2600dSensorAnalyzer : ISensorAnalyzer
    {
        /// <summary>
        /// Created on the first read of Instance and reused by every later caller.
        /// </summary>
        private static CM2600dSensorAnalyzer _this;

        private readonly string UsableCharactorsPatternJp;
        private readonly string UsableCharactorsPatternOther;

        private ISensor _sensor;
        private GeneralMeasuredDataAnalyzer _generalAnalyzer;
        /// <summary>
        /// Keeps the enum's default value until IsValidText sees a CM-2600d series sensor; only
        /// Japanese selects its own pattern.
        /// </summary>
        private SensorLanguageEnum _sensorLangage;

        public static CM2600dSensorAnalyzer Instance => GetInstance();
        private static CM2600dSensorAnalyzer GetInstance()
        {
            if (_this == null) _this = new CM2600dSensorAnalyzer();
            return _this;
        }

        private CM2600dSensorAnalyzer()
        {
            // Both patterns are the same. They accept digits, ASCII letters, space and the
            // printable ASCII symbol ranges, and because of the * an empty string also matches.
            UsableCharactorsPatternJp = @"^[0-9a-zA-Z!-/:-@\[-`{-~ ]*$";
            UsableCharactorsPatternOther = @"^[0-9a-zA-Z!-/:-@\[-`{-~ ]*$";
            _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
        }

        /// <summary>
        /// Reflects the language cached by the most recent IsValidText call, not the current sensor
        /// directly.
        /// </summary>
        public string UsableCharactorsPattern
        {
            get
            {
                switch (_sensorLangage)
                {
                    case SensorLanguageEnum.Japanese:
                        return UsableCharactorsPatternJp;

                    default:
                        return UsableCharactorsPatternOther;

                }
            }
        }

        /// <summary>
        /// Returns the same shared instance so calls can be chained; the cached language is left as
        /// it is until IsValidText runs.
        /// </summary>
        public ISensorAnalyzer SetSensor(ISensor realSensor)
        {
            _sensor = realSensor;
            return this;
        }

        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return _generalAnalyzer.GetProperties<T>(measuredData, pCode);
        }

        public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            MeasurementMode mode = _generalAnalyzer.GetMeasurementMode(measuredData);
            // With no area property, FirstOrDefault gives the enum's default value; below, any
            // value other than MAV_8mm becomes SAV.
            MeasurementArea area = _generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea)
                                   .FirstOrDefault();

            // Distinct stops a repeated component from counting twice; ConvertSpecularComponent
            // reads more than one distinct value as SCI_SCE.
            IEnumerable<SpecularComponent> specularComponents = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent)
                                                                .Distinct();

            IEnumerable<UvCondition> uvConditions = _generalAnalyzer.GetProperties<UvCondition>(measuredData, PropertyCode.UVCondition)
                                                      .Distinct();

            // When nothing is recognised, this version falls back to SCI and Adjust; UvCut is
            // always Zero_Copy.
            return new CM2600dMeasurementCondition
            {
                MeasCondMode = ConvertMeasurementMode(mode),
                MeasurementArea = area == MeasurementArea.MAV_8mm ? CM2600dMeasurementAreaEnum.MAV : CM2600dMeasurementAreaEnum.SAV,
                SpecularComponent = ConvertSpecularComponent(specularComponents, CM2600dSpecularComponentEnum.SCI),
                UvCondition = ConvertUvCondition(uvConditions, CM2600dUvConditionEnum.Adjust),
                UvCut = CM2600dUvCutEnum.Zero_Copy,
            };

        }

        /// <summary>
        /// Like GetMeasurementCondition, but unknown values become the analyzer's CommonNoneValue
        /// cast to the device enums instead of concrete defaults.
        /// </summary>
        public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
        {
            MeasurementMode mode = _generalAnalyzer.GetMeasurementMode(measuredData);
            MeasurementArea area = _generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea)
                                   .FirstOrDefault();

            IEnumerable<SpecularComponent> specularComponents = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent)
                                                                .Distinct();

            IEnumerable<UvCondition> uvConditions = _generalAnalyzer.GetProperties<UvCondition>(measuredData, PropertyCode.UVCondition)
                                                      .Distinct();

            var result = new CM2600dMeasurementCondition()
            {
                MeasCondMode = ConvertMeasurementMode(mode),
                SpecularComponent = ConvertSpecularComponent(specularComponents, (CM2600dSpecularComponentEnum)_generalAnalyzer.CommonNoneValue),
                UvCondition = ConvertUvCondition(uvConditions, (CM2600dUvConditionEnum)_generalAnalyzer.CommonNoneValue),
                UvCut = CM2600dUvCutEnum.Zero_Copy,
            };
            // Only an explicit SAV_3mm or MAV_8mm maps to an area here; a missing or other area
            // becomes the none value, not SAV.
            if (area == MeasurementArea.SAV_3mm)
            {
                result.MeasurementArea = CM2600dMeasurementAreaEnum.SAV;

            }
            else if (area == MeasurementArea.MAV_8mm)
            {
                result.MeasurementArea = CM2600dMeasurementAreaEnum.MAV;
            }
            else
            {
                result.MeasurementArea = (CM2600dMeasurementAreaEnum)_generalAnalyzer.CommonNoneValue;
            }

            return result;
        }


        /// <summary>
        /// Refreshes the cached language from the sensor before building the validator, so the
        /// pattern fits the sensor as it is now.
        /// </summary>
        public bool IsValidText(string text)
        {
            // センサーが設定されていない、CM2600d以外のときは初期値のままの言語設定で動作する

            if (_sensor is AbstractCM2600dSeries realSensor)
            {
                SensorLanguageEnum language;
                // Maps the device language enum onto the shared one; any unlisted value becomes
                // Unknown, which takes the non-Japanese pattern.
                switch (realSensor.SensorLanguage)
                {
                    case CM2600dSensorLanguageEnum.English:
                        language = SensorLanguageEnum.English;
                        break;

                    case CM2600dSensorLanguageEnum.Japanese:
                        language = SensorLanguageEnum.Japanese;
                        break;

                    case CM2600dSensorLanguageEnum.German:
                        language = SensorLanguageEnum.German;
                        break;

                    case CM2600dSensorLanguageEnum.French:
                        language = SensorLanguageEnum.French;
                        break;

                    case CM2600dSensorLanguageEnum.Spanish:
                        language = SensorLanguageEnum.Spanish;
                        break;

                    case CM2600dSensorLanguageEnum.Italian:
                        language = SensorLanguageEnum.Italian;
                        break;

                    default:
                        language = SensorLanguageEnum.Unknown;
                        break;
                }

                // Cached in the shared instance, so UsableCharactorsPattern keeps this language
                // after the call returns.
                SetLanguageSetting(language);
            }

            // Texts are limited to 16 characters, using the pattern for the language cached above.
            var validator = new TextValidator
            {
                MaxLength = 16,
                UsableCharactorsPattern = this.UsableCharactorsPattern
            };

            return _generalAnalyzer.IsValidText(validator, text);
        }

        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            return _generalAnalyzer.GetMaxSpectralValue(measuredData);
        }


        /// <summary>
        /// Only OPACITY is kept as OPACITY; every other mode is reported as Reflectance.
        /// </summary>
        private CM2600dMeasCondModeEnum ConvertMeasurementMode(MeasurementMode measurementMode)
        {
            if (measurementMode.Value == MeasurementModeEnum.OPACITY)
            {
                return CM2600dMeasCondModeEnum.OPACITY;
            }
            else
            {
                return CM2600dMeasCondModeEnum.Reflectance;
            }
        }

        private CM2600dSpecularComponentEnum ConvertSpecularComponent(IEnumerable<SpecularComponent> specularComponents,
                                                                      CM2600dSpecularComponentEnum defaulValue)
        {
            // More than one distinct component means both were measured. For example {SCI, SCE}
            // gives SCI_SCE.
            if (specularComponents.Count() > 1)
            {
                return CM2600dSpecularComponentEnum.SCI_SCE;
            }

            // An empty sequence makes FirstOrDefault return the enum's default value, so whether
            // an empty input reaches defaulValue depends on that default.
            if (specularComponents.FirstOrDefault() == SpecularComponent.SCI)
            {
                return CM2600dSpecularComponentEnum.SCI;
            }

            if (specularComponents.FirstOrDefault() == SpecularComponent.SCE)
            {
                return CM2600dSpecularComponentEnum.SCE;
            }

            return defaulValue;
        }

        private CM2600dUvConditionEnum ConvertUvCondition(IEnumerable<UvCondition> uvConditions,
                                                          CM2600dUvConditionEnum defaultValue)
        {
            // Three or more distinct conditions give Full_Cut_Adjust. Exactly two give Full_Cut
            // whichever two they are, so {Full, Adjust} also gives Full_Cut.
            if (uvConditions.Count() > 2)
            {
                return CM2600dUvConditionEnum.Full_Cut_Adjust;
            }

            if (uvConditions.Count() > 1)
            {
                return CM2600dUvConditionEnum.Full_Cut;
            }

            // A single value is mapped directly. Cut400 becomes Cut, and any other value falls
            // back to defaultValue.
            UvCondition currentValue = uvConditions.FirstOrDefault();

            if (currentValue == UvCondition.Full) return CM2600dUvConditionEnum.Full;
            if (currentValue == UvCondition.Cut400) return CM2600dUvConditionEnum.Cut;
            if (currentValue == UvCondition.Adjust) return CM2600dUvConditionEnum.Adjust;

            return defaultValue;
        }

        private void SetLanguageSetting(SensorLanguageEnum lang)
        {
            this._sensorLangage = lang;
        }
    }
}
