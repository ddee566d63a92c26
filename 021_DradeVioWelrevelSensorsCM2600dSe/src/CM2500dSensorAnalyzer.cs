/*
 * Interprets measured data for the CM2500d. It rebuilds a CM2500dMeasurementCondition from the
 * data's properties and checks user text against a length limit and a character pattern, passing
 * most data access to a GeneralMeasuredDataAnalyzer. One shared instance serves all callers, so
 * the sensor set through SetSensor and the language picked up in IsValidText persist between calls
 * and across every user of Instance. The character pattern depends on that language, which
 * IsValidText refreshes from the sensor before each check.
 */
#region

using System.Collections.Generic;
using System.Linq;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;

#endregion

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class CM2500dSensorAnalyzer : ISensorAnalyzer
    {
        /// <summary>
        /// シングルトン
        /// </summary>
        public static CM2500dSensorAnalyzer Instance
        {
            get { return GetInstance(); }
        }

        private static CM2500dSensorAnalyzer _this = null;
        
        /// <summary>
        /// Creates the instance on first use and returns the same object afterwards.
        /// </summary>
        private static CM2500dSensorAnalyzer GetInstance()
        {
            if (_this == null)
            {
                _this = new CM2500dSensorAnalyzer();
            }

            return _this;
        }

        // 文字列に使用可能な文字を規定
        /// <summary>
        /// 日本語
        /// </summary>
        private readonly string UsableCharactorsPatternJp;

        /// <summary>
        /// 日本語以外
        /// </summary>
        private readonly string UsableCharactorsPatternOther;

        /// <summary>
        /// Returns the Japanese pattern only after IsValidText has read a Japanese setting from a
        /// sensor. While the language is Unknown or any other language, the non-Japanese pattern is
        /// returned.
        /// </summary>
        public string UsableCharactorsPattern
        {
            get
            {
                return _sensorLangage == SensorLanguageEnum.Japanese ? UsableCharactorsPatternJp : UsableCharactorsPatternOther;
            }
        }

        private ISensor _sensor = null;
        private GeneralMeasuredDataAnalyzer _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
        private SensorLanguageEnum _sensorLangage = SensorLanguageEnum.Unknown;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CM2500dSensorAnalyzer()
        {
            // Both are negated character classes, so a match marks a character outside the allowed
            // range. The Japanese range ends at 0x5C, which is narrower than the 0x20–0x7E range
            // used for other languages.
            this.UsableCharactorsPatternJp = @"[^\x20-\x5c]";
            this.UsableCharactorsPatternOther = @"[^\x20-\x7e]";
        }

        /// <summary>
        /// Returns this so the call can be chained. The sensor is stored on the shared instance and
        /// replaces any earlier one.
        /// </summary>
        public ISensorAnalyzer SetSensor(ISensor realSensor)
        {
            this._sensor = realSensor;
            return this;
        }

        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return this._generalAnalyzer.GetProperties<T>(measuredData, pCode);
        }

        /// <summary>
        /// Builds a condition that is always complete. Area is fixed to MAV, and mode falls back to
        /// Reflectance unless the data says OPACITY. Specular component falls back to SCI when the
        /// data names neither SCI nor SCE, and two distinct entries become SCI_SCE.
        /// </summary>
        public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            MeasurementMode valueMeasurementMode = _generalAnalyzer.GetMeasurementMode(measuredData);
            MeasurementArea valueMeasurementArea = _generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();
            IEnumerable<SpecularComponent> valueSpecularComponent = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();
            IEnumerable<UvCondition> valueUvCondition = _generalAnalyzer.GetProperties<UvCondition>(measuredData, PropertyCode.UVCondition).Distinct();
            var lowCondition = new CM2500dMeasurementCondition()
            {
                MeasCondMode = ConvertMeasurementMode(valueMeasurementMode, CM2600dConst.CM2600dMeasCondModeEnum.Reflectance),
                MeasurementArea = CM2600dConst.CM2600dMeasurementAreaEnum.MAV,
                SpecularComponent = ConvertSpecularComponent(valueSpecularComponent, CM2600dConst.CM2600dSpecularComponentEnum.SCI)
            };
            return lowCondition;
        }

        /// <summary>
        /// Unlike GetMeasurementCondition, anything the data does not identify is set to the
        /// analyzer's CommonNoneValue cast to each enum. Area becomes MAV only when the data
        /// reports MAV_8mm.
        /// </summary>
        public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
        {
            MeasurementMode valueMeasurementMode = _generalAnalyzer.GetMeasurementMode(measuredData);
            MeasurementArea valueMeasurementArea = _generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();
            IEnumerable<SpecularComponent> valueSpecularComponent = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();
            var lowCondition = new CM2500dMeasurementCondition()
            {
                MeasCondMode = ConvertMeasurementMode(valueMeasurementMode, (CM2600dConst.CM2600dMeasCondModeEnum)this._generalAnalyzer.CommonNoneValue),
                MeasurementArea = valueMeasurementArea == MeasurementArea.MAV_8mm ? CM2600dConst.CM2600dMeasurementAreaEnum.MAV : (CM2600dConst.CM2600dMeasurementAreaEnum)this._generalAnalyzer.CommonNoneValue,
                SpecularComponent = ConvertSpecularComponent(valueSpecularComponent, (CM2600dConst.CM2600dSpecularComponentEnum)this._generalAnalyzer.CommonNoneValue)
            };
            return lowCondition;
        }

        public bool IsValidText(string text)
        {
            // Only a sensor of the AbstractCM2600dSeries type updates the language. With no sensor
            // or another type, the language left by the previous call is kept.
            var sensor = this._sensor as AbstractCM2600dSeries;
            if (sensor != null)
            {
                SensorLanguageEnum lang;
                switch (sensor.SensorLanguage)
                {
                    case CM2600dConst.CM2600dSensorLanguageEnum.English:
                        lang = SensorLanguageEnum.English;
                        break;
                    case CM2600dConst.CM2600dSensorLanguageEnum.Japanese:
                        lang = SensorLanguageEnum.Japanese;
                        break;
                    case CM2600dConst.CM2600dSensorLanguageEnum.German:
                        lang = SensorLanguageEnum.German;
                        break;
                    case CM2600dConst.CM2600dSensorLanguageEnum.French:
                        lang = SensorLanguageEnum.French;
                        break;
                    case CM2600dConst.CM2600dSensorLanguageEnum.Spanish:
                        lang = SensorLanguageEnum.Spanish;
                        break;
                    case CM2600dConst.CM2600dSensorLanguageEnum.Italian:
                        lang = SensorLanguageEnum.Italian;
                        break;
                    // Any other sensor language maps to Unknown, which selects the non-Japanese
                    // pattern.
                    default:
                        lang = SensorLanguageEnum.Unknown;
                        break;
                }
                this.SetLanguageSetting(lang);
            }
            // Text is judged against a limit of 16 characters and against the pattern picked for
            // the current language.
            var validator = new TextValidator()
            {
                MaxLength = 16,
                UsableCharactorsPattern = this.UsableCharactorsPattern
            };
            return this._generalAnalyzer.IsValidText(validator, text);
        }

        /// <summary>
        /// 計測モードの変換
        /// </summary>
        /// <param name="measurementMode"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private CM2600dConst.CM2600dMeasCondModeEnum ConvertMeasurementMode(MeasurementMode measurementMode, CM2600dConst.CM2600dMeasCondModeEnum defaultValue)
        {

            //不透明度
            if (measurementMode.Value == MeasurementModeEnum.OPACITY)
            {
                // Only OPACITY is translated. Every other mode returns the caller's default, so
                // the default decides between Reflectance and the none value.
                return CM2600dConst.CM2600dMeasCondModeEnum.OPACITY;
            }

            return defaultValue;
        }

        /// <summary>
        /// SCI/SCE の変換
        /// </summary>
        /// <param name="specularComponents"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        private CM2600dConst.CM2600dSpecularComponentEnum ConvertSpecularComponent(IEnumerable<SpecularComponent> specularComponents, CM2600dConst.CM2600dSpecularComponentEnum defaultValue)
        {
            // Callers pass a Distinct sequence, so more than one element means both components
            // were measured. For example, {SCI, SCE} gives SCI_SCE, {SCE} gives SCE, and a single
            // value that is neither gives the default.
            if (specularComponents.Count() > 1)
            {
                return CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE;
            }
            else if (specularComponents.FirstOrDefault() == SpecularComponent.SCI)
            {
                return CM2600dConst.CM2600dSpecularComponentEnum.SCI;
            }
            else if (specularComponents.FirstOrDefault() == SpecularComponent.SCE)
            {
                return CM2600dConst.CM2600dSpecularComponentEnum.SCE;
            }
            return defaultValue;
        }

        /// <summary>
        /// センサーの言語設定
        /// </summary>
        /// <param name="lang"></param>
        private void SetLanguageSetting(SensorLanguageEnum lang)
        {
            // Only stored here; UsableCharactorsPattern reads it on its next access.
            this._sensorLangage = lang;
        }

        /// <summary>
        /// 測定データの最大分光値を返します。
        /// </summary>
        /// <param name="measuredData"></param>
        /// <returns></returns>
        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            // Passed straight to the general analyzer, as GetProperties is.
            return this._generalAnalyzer.GetMaxSpectralValue(measuredData);
        }
    }
}
