using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel
{
    /// <summary>
    /// View-model contract for instrument settings. The two Convert methods translate in opposite
    /// directions between the app's area choice and the sensor's measurement condition;
    /// ConvertToAppMeasurementCondition takes the existing app parameters as input rather than
    /// building new ones, so fields the sensor condition does not carry come from that argument.
    /// </summary>
    public interface IInstrumentConditionSettingViewModel
    {
        /// <summary>
        /// 画像保存有無
        /// </summary>
        bool IsSavedImages { get; }

        #region メソッド宣言

        /// <summary>
        /// 選択したラジオButton名称の取得
        /// </summary>
        /// <returns>ラジオButton名称</returns>
        SkinMeasurementAreaEnum GetSelectedSkinMeasurementEnum();

        /// <summary>
        /// アプリの機器設定をHathor SDKの機器設定情報に変換するメソッド
        /// </summary>
        /// <param name="measArea">測定エリア</param>
        /// <returns>センサーの測定条件</returns>
        IMeasurementCondition ConvertToSensorMeasurementCondition(SkinMeasurementAreaEnum measArea);

        /// <summary>
        /// Welrevel SDKの機器設定情報をアプリの機器設定に変換するメソッド
        /// </summary>
        /// <param name="measurementCondition">machineSetting</param>
        /// <param name="appMeasurementParameters">測定データソリューションの測定条件</param>
        /// <returns>センサーの測定条件</returns>
        InstrumentMeasurementParameters ConvertToAppMeasurementCondition(IMeasurementCondition measurementCondition, InstrumentMeasurementParameters appMeasurementParameters);

        /// <summary>
        /// 機器設定をデバイスに適用
        /// </summary>
        /// <param name="sensor">機器</param>
        /// <param name="condition">測定条件</param>
        void ApplySetting2Instrument(ISensor sensor, IMeasurementCondition condition);

        #endregion
    }
}
