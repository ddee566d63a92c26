/*
 * Serves as a lazily created single instance that answers measurement-data questions for the
 * CM2500c sensor, passing property, mode and spectral lookups to one shared
 * GeneralMeasuredDataAnalyzer. GetMeasurementCondition turns the general analyzer's measurement
 * mode into a CM2500cMeasurementCondition whose area is fixed at MAV. Text validation depends on
 * state set through SetSensor: IsValidText reads the language of a CM2600d-series sensor, stores
 * it, and then picks the usable-character pattern from that stored language. Because the instance
 * is shared, the sensor and language last set by any caller apply to every caller.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// 測定データ解析。
    /// </summary>
    public class CM2500cSensorAnalyzer : ISensorAnalyzer
    {
        #region Original

        #region Singleton
        /// <summary>
        /// Single shared instance, created on first access through Instance.
        /// </summary>
        private static CM2500cSensorAnalyzer _this;
        #endregion

        #region Construction
        /// <summary>
        /// Regex character-class patterns fixed in the constructor; the Japanese one is chosen only
        /// when the stored language is Japanese.
        /// </summary>
        private readonly string UsableCharactorsPatternJp;
        private readonly string UsableCharactorsPatternOther;
        #endregion

        #region Declaration Section
        private ISensor _sensor;
        private GeneralMeasuredDataAnalyzer _generalAnalyzer;
        /// <summary>
        /// Set only by IsValidText; until then it keeps the enum's default value, which decides the
        /// pattern UsableCharactorsPattern returns.
        /// </summary>
        private SensorLanguageEnum _sensorLangage;
        #endregion

        #region Constructor
        public static CM2500cSensorAnalyzer Instance
        {
            get { return GetInstance(); }
        }

        private static CM2500cSensorAnalyzer GetInstance()
        {
            // Creates the instance on the first call and returns the same object on every later
            // call.
            if (_this == null)
            {
                _this = new CM2500cSensorAnalyzer();
            }

            return _this;
        }
        /// <summary>
        /// Private so that instances come only from GetInstance.
        /// </summary>
        private CM2500cSensorAnalyzer()
        {
            UsableCharactorsPatternJp = "[\u0009\u000A\u000D\u0020-\u007E\u00B5\u002D\u0041\u03BC\uFF61-\uFF9F\u4E00-\u9FCF\u3005\uFF61-\uFF9F]";

            UsableCharactorsPatternOther = "[\u0009\u000A\u000D\u0020-\u007E\u00B5\u002D\u0041\u03BC]";
            _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
        }
        #endregion
        #endregion


        #region ISensorAnalyzer メンバー
        /// <summary>
        /// 使用可能文字パターン
        /// </summary>
        public string UsableCharactorsPattern
        {
            get
            {
                // Any language other than Japanese, including the default before IsValidText has
                // run, gets the non-Japanese pattern.
                if (_sensorLangage == SensorLanguageEnum.Japanese)
                {
                    return UsableCharactorsPatternJp;
                }
                else
                {
                    return UsableCharactorsPatternOther;
                }
            }
        }
        /// <summary>
        /// センサーを設定します
        /// </summary>
        /// <param name="realSensor"></param>
        /// <returns></returns>
        public ISensorAnalyzer SetSensor(ISensor realSensor)
        {
            _sensor = realSensor;
            // Returns itself so calls can be chained, for example
            // Instance.SetSensor(s).IsValidText(text).
            return this;
        }

        /// <summary>
        /// Propertyオブジェクトの一覧を取得する
        /// </summary>
        /// <typeparam name="T">Propertyクラスの型。</typeparam>
        /// <param name="measuredData">測定データ。</param>
        /// <param name="pCode">Property Code。</param>
        /// <returns>Propertyオブジェクトの一覧。nullの場合はデータ無し。</returns>
        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return _generalAnalyzer.GetProperties<T>(measuredData, pCode);
        }

        /// <summary>
        /// 測定条件取得
        /// </summary>
        /// <param name="measuredData"></param>
        /// <returns></returns>
        public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            var mm = _generalAnalyzer.GetMeasurementMode(measuredData);
            // Only the mode is read from the data; the area is not taken from it and is always
            // reported as MAV.
            var result = new CM2500cMeasurementCondition()
            {
                MeasCondMode = ConvertMeasurementMode(mm),
                MeasurementArea = CM2600dMeasurementAreaEnum.MAV
            };
            return result;
        }

        /// <summary>
        /// 測定条件取得。設定ダイヤログの編集用。 
        /// </summary>
        /// <param name="measuredData"></param>
        /// <returns></returns>
        public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
        {
            // The editing dialog gets the same condition as normal display, with nothing extra to
            // edit.
            return GetMeasurementCondition(measuredData);
        }

        public bool IsValidText(string text)
        {

            // For a sensor that is not CM2600d-series, or when none has been set, the language
            // stored by an earlier call is kept.
            if (_sensor is AbstractCM2600dSeries ss)
            {
                SensorLanguageEnum lang;

                switch (ss.SensorLanguage)
                {
                    case CM2600dSensorLanguageEnum.English:
                        lang = SensorLanguageEnum.English;
                        break;
                    case CM2600dSensorLanguageEnum.Japanese:
                        lang = SensorLanguageEnum.Japanese;
                        break;
                    case CM2600dSensorLanguageEnum.German:
                        lang = SensorLanguageEnum.German;
                        break;
                    case CM2600dSensorLanguageEnum.French:
                        lang = SensorLanguageEnum.French;
                        break;
                    case CM2600dSensorLanguageEnum.Spanish:
                        lang = SensorLanguageEnum.Spanish;
                        break;
                    case CM2600dSensorLanguageEnum.Italian:
                        lang = SensorLanguageEnum.Italian;
                        break;
                    // Languages without a match here fall back to English, which selects the
                    // non-Japanese pattern.
                    default:
                        lang = SensorLanguageEnum.English;
                        break;
                }
                SetLanguageSetting(lang);
            }

            // Limits texts to 16 characters and to the pattern for the current language, so a
            // Japanese sensor gets the Japanese pattern; both limits go to the general analyzer
            // for the check.
            var validator = new TextValidator
            {
                MaxLength = 16,
                UsableCharactorsPattern = UsableCharactorsPattern
            };

            return _generalAnalyzer.IsValidText(validator, text);
        }

        /// <summary>
        /// 最大分光値を取得する
        /// </summary>
        /// <param name="measuredData"></param>
        /// <returns></returns>
        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            return _generalAnalyzer.GetMaxSpectralValue(measuredData);
        }




        #endregion

        private CM2600dMeasCondModeEnum ConvertMeasurementMode(MeasurementMode measurementMode)
        {
            // Only OPACITY maps across; every other general mode becomes Reflectance.
            if (measurementMode.Value == MeasurementModeEnum.OPACITY)
            {
                return CM2600dMeasCondModeEnum.OPACITY;
            }
            else
            {
                return CM2600dMeasCondModeEnum.Reflectance;
            }
        }

        private void SetLanguageSetting(SensorLanguageEnum lang)
        {
            _sensorLangage = lang;
        }
    }
}
