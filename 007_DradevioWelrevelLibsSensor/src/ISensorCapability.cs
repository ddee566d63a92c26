namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Sensor性能情報
    /// </summary>
    public interface ISensorCapability
    {
        /// <summary>
        /// 暗校正が可能かどうか
        /// </summary>
        bool DarkCalibration { get; }

        /// <summary>
        /// 白校正が可能かどうか
        /// </summary>
        bool WhiteCalibration { get; }

        /// <summary>
        /// 光沢校正が可能かどうか
        /// </summary>
        bool GlossCalibration { get; }

        /// <summary>
        /// ユーザー校正が可能かどうか
        /// </summary>
        bool UserCalibration { get; }

        /// <summary>
        /// 白色校正とユーザー校正、1つを接収してあると仮定します。
        /// 白色校正が必要なセンサー等　：　 true
        /// ユーザーキャリブが必要なセンサー等 ： falseと定義しました。
        /// </summary>
        bool BothWhiteAndUserCalibration { get; }

        /// <summary>
        /// 白色校正設定可能かどうか
        /// </summary>
        bool WhiteCalibrationSetting { get; }

        /// <summary>
        /// 反射測定が可能かどうか
        /// </summary>
        bool MeasureReflectance { get; }

        /// <summary>
        /// 透過測定が可能かどうか
        /// </summary>
        bool MeasureTransmittance { get; }
        
        /// <summary>
        /// 光沢測定が可能かどうか
        /// </summary>
        bool MeasureGloss { get; }

        /// <summary>
        /// 外部通信による、測定が可能かどうか
        /// </summary>
        bool RemoteMeasurement { get; }

        /// <summary>
        /// 個別測定条件を器機に書き込み可能かどうか。
        /// 測定条件の一致判定を行う前に動作チェックにて、遅いアクセスのために当該メンバ変数は用意せねばならず。
        /// </summary>
        bool MeasurementCondition { get; }

        /// <summary>
        /// ターゲットデータ読み込みが可能かどうか
        /// </summary>
        bool ReadTarget { get; }

        /// <summary>
        /// ターゲットデータ書き込み、更新が可能かどうか
        /// </summary>
        bool WriteTarget { get; }

        /// <summary>
        /// 保有する試料データを全て削除することが可能かどうか
        /// </summary>
        bool DeleteTargetAll { get; }

        /// <summary>
        /// 試料データ読み込みが可能かどうか
        /// </summary>
        bool ReadSample { get; }

        /// <summary>
        /// UV測定が可能かどうか
        /// </summary>
        bool UvAdjustment { get; }

        /// <summary>
        /// 判定領域で照射判定を表示することが可能かどうか
        /// </summary>
        bool ViewFinder { get; }

        /// <summary>
        /// 判定領域をカメラで表示することが可能かどうか
        /// </summary>
        bool InnerCamera { get; }

        /// <summary>
        /// 外部カメラを利用して判定領域を表示することが可能かどうか
        /// </summary>
        bool ExternalCamera { get; }

        /// <summary>
        /// ポインターLEDの点灯を行うかどうか
        /// </summary>
        bool PointerLed { get; set; }

        /// <summary>
        /// ユーザー照明系列を持っているか？
        /// </summary>
        bool UserIlluminant { get; }

        /// <summary>
        /// ユーザー照明系列名を編集することが可能か？
        /// </summary>
        bool UserIlluminantName { get; }

        /// <summary>
        /// ターゲットグループが可能か？
        /// </summary>
        bool TargetGrouping { get; }

        /// <summary>
        /// 定期校正の設定と直前校正日の設定を有効化する機能が可能かどうか
        /// </summary>
        bool PeriodicalCalibrationSetting { get; }

        /// <summary>
        /// サンプルの削除が可能かどうか
        /// </summary>
        bool DeleteSample { get; }

        /// <summary>
        /// 機種固有の問題のためにトリガを発射しているか（CR-300, 310は以下２つの値がFalseになる）
        /// , Measurement Condition
        /// ,Read Serial Port Computer Control
        /// </summary>
        bool TriggerModeOption { get; }

        /// <summary>
        /// トリガモードで操作することが可能か
        /// </summary>
        bool CanOperateInTriggerMode { get; }
              
        /// <summary>
        /// 機種の波長校正データの詳細取得が可能か
        /// </summary>
        bool WaveLengthCorrection { get; }

        /// <summary>
        ///  機種の校正データID取得が可能か
        /// </summary>
        bool SetUserCalibrationID { get; }

        /// <summary>
        /// Instrumentが持つの校正指示機能が可能かどうか
        /// </summary>
        bool CalibrationInterval { get; }

        /// <summary>
        /// 機種のユーザー照明系列の設定が可能かどうか
        /// </summary>
        bool UserIlluminantsSetting { get; }

        /// <summary>
        /// 試料温度取得が可能かどうか
        /// </summary>
        bool SaveSampleTemperature { get; }

        /// <summary>
        /// 機種の呼吸する測定ポインターの表現
        /// </summary>
        bool SimulatedPointer { get; }

        /// <summary>
        /// 白色校正時の環境情報の校正が可能かどうか
        /// </summary>
        bool CalibrationEnvironmentInformation { get; }
    }
}
