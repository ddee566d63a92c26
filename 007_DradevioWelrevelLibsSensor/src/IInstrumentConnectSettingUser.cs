using System.Windows;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Commands;
using DradeVio.Welrevel.Libs.Sensor.ViewModel;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// sensor連携部分
    /// </summary>
    public interface IInstrumentConnectSettingUser
    {
        /// <summary>
        /// Sensorに接続
        /// </summary>
        /// <param name="setting">Instrument接続情報</param>
        /// <param name="isMainSensor">GUIでのメインセンサか？</param>
        void ConnectSensor(InstrumentCommunicationSetting setting, bool isMainSensor = true);

        /// <summary>
        /// sensorから切断
        /// </summary>
        void DisconnectFromSensor();

        /// <summary>
        /// 強制的にsensorから切断
        /// </summary>
        void DisconnectIrregularCase();

        /// <summary>
        /// デモモードか否か
        /// </summary>
        bool DemoMode { get; }

        /// <summary>
        /// 現在接続しているinstrumentと,指定したinstrument名が同じか判断する
        /// </summary>
        /// <param name="sensorName">指定したInstrument名</param>
        /// <returns>
        /// 接続できない　：　false
        /// 接続できる　：　true
        /// </returns>
        bool IsConnectableSensor(string sensorName);

        /// <summary>
        /// 指定された測定条件に対応した
        /// InstrumentTypeに接続しているか
        /// </summary>
        /// <param name="measCondition">指定された測定条件</param>
        /// <returns>
        /// 接続できない　：　false
        /// 接続できる　：　true
        /// </returns>
        bool IsConnectableMeasurementCondition(IMeasurementCondition measCondition);

        /// <summary>
        /// 接続直後のタスクを実行。
        /// </summary>
        void ExecuteTaskAfterConnect();

    }
}
