/*
 * Reads measurement conditions back out of a MeasuredData for this instrument family. A shared
 * general analyzer extracts the properties, and this class maps the generic area,
 * specular-component and mode values onto the CM700d enums. One lazily created instance is exposed
 * through Instance. GetMeasurementCondition falls back to SCI and SAV when values cannot be
 * resolved, whereas GetMeasurementConditionForEdit puts the general analyzer's none value into
 * both fields so callers can tell unreadable data apart. Text validation combines an 11-character
 * limit with the device's character pattern.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using System;
using System.Collections.Generic;
using System.Linq;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// CM700dのMeasuredDataから測定条件を解析するクラス
    /// </summary>
    public class CM700dSensorAnalyzer : ISensorAnalyzer
    {
        /// <summary>
        /// Holds the single instance; it stays null until Instance is first read.
        /// </summary>
        private static CM700dSensorAnalyzer _this = null;
        private ISensor _sensor;
        private GeneralMeasuredDataAnalyzer _generalAnalyzer;

        /// <summary>
        /// アナライザクラスのインスタンス
        /// </summary>
        public static CM700dSensorAnalyzer Instance
        {
            get
            {
                return GetInstance();
            }
        }

        /// <summary>
        /// The instance is created on the first call, and every later call returns that same
        /// object.
        /// </summary>
        private static CM700dSensorAnalyzer GetInstance()
        {
            if (_this == null)
            {
                _this = new CM700dSensorAnalyzer();
            }
            return _this;
        }

        private CM700dSensorAnalyzer()
        {
            _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
        }

        /// <summary>
        /// Character pattern handed to the validator that IsValidText builds.
        /// </summary>
        public string UsableCharactorsPattern
        {
            get
            {
                return ConstantDefine.CM700dCommonDefine.ASCII;
            }
        }

        /// <summary>
        /// 紐付いているセンサーをセットします。
        /// </summary>
        /// <param name="realSensor">紐付けるセンサー</param>
        /// <returns>センサーがセットされたインスタンス</returns>
        public ISensorAnalyzer SetSensor(ISensor realSensor)
        {
            // Returns itself to allow chaining; because the instance is shared, each call replaces
            // the sensor set by any earlier caller.
            this._sensor = realSensor;
            return this;
        }

        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return _generalAnalyzer.GetProperties<T>(measuredData, pCode);
        }

        /// <summary>
        /// 渡されたMeasuredDataから測定条件を解析するメソッド
        /// </summary>
        /// <param name="measuredData">解析対象のMeasuredData</param>
        /// <returns>解析した測定条件</returns>
        public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            var mode = _generalAnalyzer.GetMeasurementMode(measuredData);                                 //測定モード
            var meaArea = _generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();      //測定径
            // Distinct collapses several spectra with the same component into one entry, so only a
            // real mix of SCI and SCE counts as more than one.
            var specuComponents = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();        //光沢成分

            // Any area other than MAV 8 mm, including a missing one, is reported as SAV, and the
            // mode falls back to SCI when it cannot be determined.
            var result = new CM700dMeasurementCondition
            {
                MeasurementMode = ConvertMeasurementMode(specuComponents, CM700dConst.CM700dMeasurementModeEnum.SCI),
                MeasurementArea = meaArea == MeasurementArea.MAV_8mm ? CM700dMeasurementAreaEnum.MAV : CM700dMeasurementAreaEnum.SAV,
                MeasCondMode = ConvertMeasurementType(mode),
            };

            return result;
        }

        /// <summary>
        /// 渡されたMeasuredDataから測定条件を解析するメソッド
        /// </summary>
        /// <param name="measuredData">解析対象のMeasuredData</param>
        /// <returns>解析した測定条件（読み込みエラー時はエラー値が設定されている。）</returns>
        public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
        {
            var mode = _generalAnalyzer.GetMeasurementMode(measuredData);                                       // 測定モード
            var meaArea = _generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();    // 測定径
            var specuComponents = _generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();  // 光沢成分

            var result = new CM700dMeasurementCondition
            {
                MeasurementMode = ConvertMeasurementMode(specuComponents, (CM700dMeasurementModeEnum)_generalAnalyzer.CommonNoneValue),     // 光沢成分モード
                MeasCondMode = ConvertMeasurementType(mode),                                    // 反射率/透過率(Opacity)
            };

            // Only 3 mm and 8 mm have a mapping; any other area, such as 24 mm USAV or a missing
            // value, receives the none value cast into the enum.
            if (meaArea == MeasurementArea.SAV_3mm )
            {
                result.MeasurementArea = CM700dMeasurementAreaEnum.SAV;
            }
            else if (meaArea == MeasurementArea.MAV_8mm )
            {
                result.MeasurementArea = CM700dMeasurementAreaEnum.MAV;
            }
            else 
            {
                result.MeasurementArea = (CM700dMeasurementAreaEnum)_generalAnalyzer.CommonNoneValue;
            }

            return result;
        }

        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            return _generalAnalyzer.GetMaxSpectralValue(measuredData);
        }

        /// <summary>
        /// 引数の文字列が有効かどうかを判定します。
        /// </summary>
        /// <param name="text">対象となるテキスト</param>
        /// <returns>有効の場合はtrue</returns>
        public bool IsValidText(string text)
        {
            var validator = new TextValidator
            {
                MaxLength = 11,
                UsableCharactorsPattern = UsableCharactorsPattern,
            };
            return _generalAnalyzer.IsValidText(validator, text);
        }

        private CM700dConst.CM700dMeasurementTypeEnum ConvertMeasurementType(MeasurementMode measurementMode)
        {
            // Only OPACITY is carried over; every other mode reads back as reflectance.
            if (measurementMode.Value == MeasurementModeEnum.OPACITY)
            {
                return CM700dConst.CM700dMeasurementTypeEnum.OPACITY;
            }
            else
            {
                return CM700dConst.CM700dMeasurementTypeEnum.Reflectance;
            }
        }

        /// <summary>
        /// PropertyをCM700dMeasurementModeEnumに変換します。
        /// </summary>
        /// <param name="specularComponents">光沢成分のリスト</param>
        /// <param name="defaultValue">判定できない場合の値</param>
        /// <returns>光沢成分モード</returns>
        private CM700dConst.CM700dMeasurementModeEnum ConvertMeasurementMode(IEnumerable<SpecularComponent> specularComponents, CM700dConst.CM700dMeasurementModeEnum defaultValue)
        {
            // Example: {SCI, SCE} has two distinct entries and yields SCI_SCE, {SCE} yields SCE,
            // and anything else returns defaultValue.
            if (specularComponents.Count() > 1)
            {
                return CM700dConst.CM700dMeasurementModeEnum.SCI_SCE;
            }

            if (specularComponents.FirstOrDefault() == SpecularComponent.SCI)
            {
                return CM700dConst.CM700dMeasurementModeEnum.SCI;
            }
            else if (specularComponents.FirstOrDefault() == SpecularComponent.SCE)
            {
                return CM700dConst.CM700dMeasurementModeEnum.SCE;
            }

            return defaultValue;
        }
    }
}
