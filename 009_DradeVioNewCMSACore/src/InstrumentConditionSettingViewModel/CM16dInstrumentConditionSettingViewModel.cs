/*
 * Supplies a fixed-condition IInstrumentConditionSettingViewModel for the CM16d. The sensor
 * condition it builds is always MAV area, SCE and colour-only mode, and the app parameters it
 * returns always use MAV with image saving off. Only the image-saving flag and the area label come
 * from the constructor, and ApplySetting2Instrument passes a condition straight to the sensor.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst;

namespace DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel
{
    /// <summary>
    /// CM16d向けの装置設定ViewModel
    /// </summary>
    public class CM16dInstrumentConditionSettingViewModel : BindableBase, IInstrumentConditionSettingViewModel
    {
        private bool _isSavedImages;

        /// <summary>
        /// Defaults used when no condition is given: MAV area with image saving off.
        /// </summary>
        public CM16dInstrumentConditionSettingViewModel() : this(SkinMeasurementAreaEnum.MAV, false) { }

        /// <summary>
        /// 基本の装置設定ViewModel
        /// </summary>
        /// <param name="condition">接続センサの装置の設定条件</param>
        /// <param name="isSaveImages">メタスキャン測定時に画像を保存するフラグ</param>
        public CM16dInstrumentConditionSettingViewModel(SkinMeasurementAreaEnum condition, bool isSaveImages)
        {
            _isSavedImages = isSaveImages;
            // MeasurementArea is get-only, so the label is fixed here as the enum member's name.
            MeasurementArea = condition.ToString();
        }

        /// <summary>
        /// メタスキャン測定時に画像を保存するか
        /// </summary>
        public bool IsSavedImages
        {
            get
            {
                // CM16dの場合はテキストブロックの表示するだけなので、顕在化させない。
                return _isSavedImages;
            }
            set { SetProperty(ref _isSavedImages, value); }
        }

        public string MeasurementArea { get; }

        /// <summary>
        /// 変換処理
        /// </summary>
        /// <param name="measArea">CM16d測定面積値</param>
        /// <returns>センサ基底構造の測定パラメータ</returns>
        public IMeasurementCondition ConvertToSensorMeasurementCondition(SkinMeasurementAreaEnum measArea)
        {
            // The condition is built entirely from constants: MAV area, SCE, colour-only mode and
            // a false flag. Every measArea therefore yields an equal new condition.
            return new CM16dMeasurementCondition(CM17dMeasurementAreaEnum.MAV, CM17dSpecularComponentEnum.SCE, CM17dMeasurementModeEnum.COLOR_ONLY, false);
        }

        /// <summary>
        /// アプリ設定機構への変換処理
        /// </summary>
        /// <param name="measurementCondition">センサ測定パラメータ</param>
        /// <param name="parameters">アプリ測定機構パラメータ</param>
        /// <returns></returns>
        public InstrumentMeasurementParameters ConvertToAppMeasurementCondition(IMeasurementCondition measurementCondition, InstrumentMeasurementParameters parameters)
        {
            // Only the outlier calculator is carried over from parameters. The area is set to MAV
            // and image saving to false, whatever the sensor condition holds.
            return new InstrumentMeasurementParameters(SkinMeasurementAreaEnum.MAV, false, parameters.OutlinerCalculator);
        }

        /// <summary>
        /// 選択された測定面積を返却する
        /// </summary>
        /// <returns>センサの測定面積値</returns>
        public SkinMeasurementAreaEnum GetSelectedSkinMeasurementEnum()
        {
            return SkinMeasurementAreaEnum.MAV;
        }

        /// <summary>
        /// センサへの測定条件の送信
        /// </summary>
        /// <param name="sensor">センサインスタンス</param>
        /// <param name="condition">設定条件</param>
        public void ApplySetting2Instrument(ISensor sensor, IMeasurementCondition condition)
        {
            // Any exception raised by the sensor call propagates to the caller.
            sensor.SetMeasurementCondition(condition);
        }
    }
}
