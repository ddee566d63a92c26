/*
 * Reads measured data into CM-700d/600d measurement conditions and checks input text, through one
 * shared instance created on first access. Most queries are passed straight to a
 * GeneralMeasuredDataAnalyzer made in the constructor. This class maps the generic mode, area and
 * specular component values that analyzer returns onto the CM700d enums. The two condition readers
 * differ on missing values: GetMeasurementCondition falls back to SAV and SCI, while
 * GetMeasurementConditionForEdit uses the general analyzer's CommonNoneValue. SetSensor stores the
 * sensor on the shared instance, so each call replaces the sensor for every holder of Instance.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// センサ情報を解析する
    /// </summary>
    public class CM600dSensorAnalyzer : ISensorAnalyzer
    {
        /// <summary>
        /// This is the single shared instance. The private constructor means it can only be created
        /// through GetInstance.
        /// </summary>
        private static CM600dSensorAnalyzer _this = null;

        private ISensor _sensor;

        private GeneralMeasuredDataAnalyzer _generalAnalyzer;

        public static CM600dSensorAnalyzer Instance
        {
            get
            {
                return CM600dSensorAnalyzer.GetInstance();
            }
        }

        private static CM600dSensorAnalyzer GetInstance()
        {
            // The instance is created on the first read of Instance, and every later read returns
            // that same object.
            if (CM600dSensorAnalyzer._this == null)
            {
                CM600dSensorAnalyzer._this = new CM600dSensorAnalyzer();
            }
            return CM600dSensorAnalyzer._this;
        }

        private CM600dSensorAnalyzer()
        {
            // The general analyzer is made once with the instance, and every pass-through method
            // uses it.
            this._generalAnalyzer = new GeneralMeasuredDataAnalyzer();
        }

        /// <summary>
        /// CM-700dで使われる文字（正規表現）
        /// </summary>
        public string UsableCharactorsPattern => @"[0-9a-zA-Z\s]";

        /// <summary>
        /// 使用するセンサーを登録する
        /// </summary>
        /// <param name="realSensor">判定するセンサー</param>
        /// <returns>使用するセンサーが登録されたCM600dSensorAnalyzerのインスタンス</returns>
        public ISensorAnalyzer SetSensor(ISensor realSensor)
        {
            // The sensor is stored on the shared instance. Returning this lets a call chain
            // straight into the analyzer methods.
            this._sensor = realSensor;
            return this;
        }

        /// <summary>
        /// 引数に指定したPropertyの値リストを返す
        /// </summary>
        /// <typeparam name="T"></typeparam>
        /// <param name="measuredData"></param>
        /// <param name="pCode"></param>
        /// <returns></returns>
        public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
        {
            return this._generalAnalyzer.GetProperties<T>(measuredData, pCode);
        }

        /// <summary>
        /// 引数にて指定したデータから計測条件を返す。
        /// </summary>
        /// <param name="measuredData">分光測色値データ</param>
        /// <returns>分光測色値データの測定条件</returns>
        public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            // FirstOrDefault gives the default area when the data has none. Distinct collapses
            // repeated components, so SCI listed twice counts as one when the mode is converted
            // below.
            MeasurementMode measType = this._generalAnalyzer.GetMeasurementMode(measuredData);
            MeasurementArea measArea = this._generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();
            IEnumerable<SpecularComponent> speculars = this._generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();
            // Every area other than MAV_8mm maps to SAV, including SAV_3mm and a missing area.
            CM700dConst.CM700dMeasurementAreaEnum convMeasArea = measArea == MeasurementArea.MAV_8mm ? CM700dConst.CM700dMeasurementAreaEnum.MAV : CM700dConst.CM700dMeasurementAreaEnum.SAV;
            // Here SCI is the fallback. For example, {SCI, SCE} gives SCI_SCE, {SCE} gives SCE and
            // no components gives SCI.
            CM700dConst.CM700dMeasurementModeEnum convSpeculars = this.ConvertMeasurementMode(speculars, CM700dConst.CM700dMeasurementModeEnum.SCI);
            CM700dConst.CM700dMeasurementTypeEnum convMeasMode = this.ConvertMeasurementType(measType);
            return new CM600dMeasurementCondition(convMeasArea, convSpeculars, convMeasMode);
        }

        /// <summary>
        /// キャリブレーション設定画面で最初に表示する測定条件を返す
        /// </summary>
        /// <param name="measuredData">分光測色値データ</param>
        /// <returns>測定条件</returns>
        public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
        {
            // The reads are the same as in GetMeasurementCondition, but nothing missing is filled
            // with a real value.
            MeasurementMode measType = this._generalAnalyzer.GetMeasurementMode(measuredData);
            MeasurementArea measArea = this._generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();
            IEnumerable<SpecularComponent> speculars = this._generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();
            CM600dMeasurementCondition condition = new CM600dMeasurementCondition();
            // With no SCI or SCE component, the mode becomes the general analyzer's
            // CommonNoneValue, cast to the CM700d mode enum.
            condition.MeasurementMode = this.ConvertMeasurementMode(speculars, (CM700dConst.CM700dMeasurementModeEnum)this._generalAnalyzer.CommonNoneValue);
            condition.MeasCondMode = this.ConvertMeasurementType(measType);
            // Only SAV_3mm and MAV_8mm are mapped. Any other area, including a missing one,
            // becomes CommonNoneValue, unlike the SAV fallback in GetMeasurementCondition.
            if (measArea == MeasurementArea.SAV_3mm)
            {
                condition.MeasurementArea = CM700dConst.CM700dMeasurementAreaEnum.SAV;
            }
            else if (measArea == MeasurementArea.MAV_8mm)
            {
                condition.MeasurementArea = CM700dConst.CM700dMeasurementAreaEnum.MAV;
            }
            else
            {
                condition.MeasurementArea = (CM700dConst.CM700dMeasurementAreaEnum)this._generalAnalyzer.CommonNoneValue;
            }

            return condition;
        }

        /// <summary>
        /// 引数にて指定したデータの分光値の最大値を返す
        /// </summary>
        /// <param name="measuredData">分光測色値データ</param>
        /// <returns>引数で指定した測定値の最大値</returns>
        public double? GetMaxSpectralValue(MeasuredData measuredData)
        {
            // The value is passed through unchanged. Its nullable type leaves room for data with
            // no spectral values.
            return this._generalAnalyzer.GetMaxSpectralValue(measuredData);
        }

        /// <summary>
        /// 入力値が有効かどうかを判定する
        /// </summary>
        /// <param name="text">入力値</param>
        /// <returns>有効であればtrue、無効であればfalseを返す</returns>
        public bool IsValidText(string text)
        {
            // A new validator is set up on each call, with a maximum length of 11 and a pattern
            // allowing ASCII digits, letters and whitespace. The check itself is done by the
            // general analyzer.
            TextValidator validator = new TextValidator();
            validator.MaxLength = 11;
            validator.UsableCharactorsPattern = this.UsableCharactorsPattern;
            return this._generalAnalyzer.IsValidText(validator, text);
        }

        #region private method
        /// <summary>
        /// MeasurementMode変換メソッド
        /// </summary>
        private CM700dConst.CM700dMeasurementTypeEnum ConvertMeasurementType(MeasurementMode measurementMode)
        {
            // Only OPACITY is carried over. Every other generic mode becomes Reflectance.
            if (measurementMode.Value == MeasurementModeEnum.OPACITY)
            {
                return CM700dConst.CM700dMeasurementTypeEnum.OPACITY;
            }
            return CM700dConst.CM700dMeasurementTypeEnum.Reflectance;
        }

        /// <summary>
        /// SpecularComponent変換メソッド
        /// </summary>
        private CM700dConst.CM700dMeasurementModeEnum ConvertMeasurementMode(IEnumerable<SpecularComponent> specularComponents, CM700dConst.CM700dMeasurementModeEnum defaultValue)
        {
            // Callers pass a distinct sequence, so more than one entry means both components are
            // present, which gives SCI_SCE.
            if (specularComponents.Count() > 1)
            {
                return CM700dConst.CM700dMeasurementModeEnum.SCI_SCE;
            }
            if (specularComponents.FirstOrDefault() == SpecularComponent.SCI)
            {
                return CM700dConst.CM700dMeasurementModeEnum.SCI;
            }
            if (specularComponents.FirstOrDefault() == SpecularComponent.SCE)
            {
                return CM700dConst.CM700dMeasurementModeEnum.SCE;
            }
            // The caller's default is returned when the sequence is empty or its single entry is
            // neither SCI nor SCE.
            return defaultValue;
        }
        #endregion

    }
}
