using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// センサープラグインが提供する画面部品のファクトリ (WPFに依存しない部分)
    /// </summary>
    /// <remarks>
    /// Only the members that every sensor plug-in implements with the same parameter types and that
    /// can be typed without WPF are declared here; the WPF controls and windows are added by the
    /// WPF factory interface that derives from this one.
    /// </remarks>
    public interface ISensorWindowFactory
    {
        /// <summary>
        /// 測定条件VMを作成します
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="canUseUvAdjust">UV調整が使用できるか</param>
        /// <param name="sensor">測色機</param>
        /// <param name="mode">測定条件設定モード</param>
        /// <param name="isUseOpacityAndHaze">不透明度とヘイズを使用するか</param>
        /// <param name="type">グループ特性</param>
        /// <param name="firmwareVersion">ファームウェアバージョン</param>
        /// <param name="showAutoMeasAreaSetting">自動測定径設定を表示するか</param>
        /// <returns>測定条件VM</returns>
        IMeasurementConditionControlViewModel CreateMeasurementConditionViewModel(
            IMeasurementCondition measurementCondition,
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            DeviceFirmwareVersion firmwareVersion = null,
            bool showAutoMeasAreaSetting = false);

        /// <summary>
        /// 測色機に設定する測定条件VMを作成します
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="canUseUvAdjust">UV調整が使用できるか</param>
        /// <param name="sensor">測色機</param>
        /// <param name="mode">測定条件設定モード</param>
        /// <param name="firmwareVersion">ファームウェアバージョン</param>
        /// <returns>測定条件VM</returns>
        IMeasurementConditionControlViewModel CreateMeasurementConditionSetSensorViewModel(
            IMeasurementCondition measurementCondition,
            bool canUseUvAdjust,
            ISensor sensor = null,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full,
            DeviceFirmwareVersion firmwareVersion = null);

        /// <summary>
        /// ジョブ用の測定条件VMを作成します
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="sensor">測色機</param>
        /// <param name="isReadOnly">読み取り専用か</param>
        /// <param name="isUseOpacityAndHaze">不透明度とヘイズを使用するか</param>
        /// <param name="isOnlySpecularComponent">正反射光処理のみか</param>
        /// <returns>測定条件VM</returns>
        IMeasurementConditionControlViewModel CreateMeasurementConditionForJobViewModel(
            IMeasurementCondition measurementCondition,
            ISensor sensor = null,
            bool isReadOnly = false,
            bool isUseOpacityAndHaze = true,
            bool isOnlySpecularComponent = false);

        /// <summary>
        /// 通信設定オプションVMを作成します
        /// </summary>
        /// <param name="isBluetooth">Bluetooth接続か</param>
        /// <returns>通信設定オプションVM</returns>
        IInstrumentCommunicationSettingsOptionViewModel CreateInstrumentCommunicationSettingsOptionViewModel(bool isBluetooth = false);

        /// <summary>
        /// 測色機のハードウェア設定が測定条件と一致するかを確認します
        /// </summary>
        /// <param name="sensor">測色機</param>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="measurementCount">測定回数</param>
        /// <returns>一致する場合 <c>true</c></returns>
        bool CheckHardwareSetting(ISensor sensor, IMeasurementCondition measurementCondition, int measurementCount = 0);
    }
}
