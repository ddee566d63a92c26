using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using DradeVio.Welrevel.Libs.Sensor.Builder;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Runtime
{
	/// <summary>
	/// Per-instrument plugin contract: capabilities, connection, calibration limits and job-file
	/// handling.
	/// </summary>
	public interface ISensorPlugin : IPlugin
	{
		string SensorSeries { get; }
		ISensorWindowFactory WindowFactory { get; }
		IReadOnlyCollection<string> DeviceVariations { get; }
		/// <summary>
		/// 設定された計測器
		/// </summary>
		ISensorArg CurrentSensorArg { get; set; }

		/// <summary>
		/// ポート番号の一覧から接続可能なセンサーの取得を行います
		/// </summary>
		/// <param name="portNums">ポート番号の一覧</param>
		IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums);

		/// <summary>
		/// 接続可能なセンサーを接続します。センサーは初期化されません。
		/// </summary>
		/// <param name="arg">測色機硬件組态信息</param>
		ISensor Connect(ISensorArg arg);

		/// <summary>
		/// デモモードで見つけられるセンサーを取得し、センサーを初期化する。
		/// </summary>
		/// <param name="sensorMode">デモモード</param>
		ISensor ConnectDemo(ISensorMode sensorMode);

		/// <summary>
		/// リスト初期化のリストを作成します
		/// </summary>
		ListItemCollection DefaultListItems();

		/// <summary>
		/// リスト初期化のリストを作成します
		/// </summary>
		ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor);

		/// <summary>
		/// 計測器用のメッセージ表示要求です
		/// </summary>
		WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest { get; }
		/// <summary>
		/// プラグイン名
		/// </summary>
		string InstrumentName { get; }

		/// <summary>
		/// プラグイン設定画面向けセンサーイメージ
		/// </summary>
		Bitmap InstrumentImage { get; }

		/// <summary>
		/// 計測条件の初期値
		/// </summary>
		IMeasurementCondition GetDefaultMeasurementCondition();

		/// <summary>
		/// 紐づくセンサーSDKを使用するかどうかを取得する
		/// </summary>
		bool IsUseSdk { get; }

		/// <summary>
		/// ViewFinderを使用するかどうかを取得する
		/// </summary>
		bool IsUseViewFinder { get; }

        /// <summary>
        /// 多重接続かどうか
        /// </summary>
        bool CanMultiConnect { get; }

        /// <summary>
        /// CM-700fのみ自動検出で計測器検出するプラグインかどうか
        /// </summary>
        bool IsAutomaticDetectionSensor { get; }

        /// <summary>
        /// 対象計測器が診断対応しているかどうか
        /// </summary>
        bool IsDiagnosisApplyingInstrument { get; }

        /// <summary>
        /// 対象計測器でCMS-A2が対応しているかどうか
        /// </summary>
        bool IsCMSA2SupportInstrument { get; }

        /// <summary>
        /// 計測器のWiFi接続を行うかどうかを返す
        /// </summary>
        bool IsWifiConnect { get; }

        /// <summary>
        /// 計測機デモモードが使用できるかを返します
        /// </summary>
        bool CanUseDemoMode { get; }

		/// <summary>
		/// タイプを返す
		/// </summary>
		InstrumentTypeEnum InstrumentType { get; }
        /// <summary>
        /// 反射成分が使用できるかどうかを返す
        /// </summary>
        bool HasReflectance { get; }

        /// <summary>
        /// 透過成分が使用できるかどうかを返す
        /// </summary>
        bool HasTransmittance { get; }

        /// <summary>
        /// 光沢成分が使用できるかどうかを返す
        /// </summary>
        bool HasGloss { get; }

        /// <summary>
        /// 不透明度を有するor、不透明度測定が設定可能かどうかを返す
        /// </summary>      
        bool HasOpacity { get; }

        /// <summary>
        /// ヘイズを有するor、ヘイズ測定が設定可能かどうかを返す
        /// </summary>      
        bool HasHaze { get; }

        /// <summary>
        /// センサにてユーザーキャリブレーションが実行できるか
        /// </summary>
        bool HasUserCalibration { get; }

        /// <summary>
        /// ユーザーキャリブの白板種類が存在するか(CMT3610Aは白板が存在するため。)
        /// </summary>
        bool HasUserCalibrationPlateID { get; }

        /// <summary>
        /// CR400のキャリブレーションで白板を使用するか
        /// </summary>
        bool HasWhiteCalibrationForCR400 { get; }

        /// <summary>
        /// BluetoothIF接続できるかどうか
        /// </summary>
        bool HasBlutoothConnect { get; }

        /// <summary>
        /// データ毎のパラメトリック係数を有しているか
        /// </summary>
        bool HasParametricCoefficientForEachData { get; }

        /// <summary>
        /// ヘイズ計測時の白色背景設置説明文
        /// </summary>
        string HazeWhiteDescription { get; }
        /// <summary>
        /// ヘイズ計測時の白色背景設置説明画像取得
        /// </summary>
        Bitmap HazeWhiteImage { get; }

        /// <summary>
        /// ヘイズ計測時の白色背景設置説明文
        /// </summary>
        string HazeWhiteCriteriaDescription { get; }
        /// <summary>
        /// ヘイズ計測時の白色背景設置説明画像取得
        /// </summary>
        Bitmap HazeWhiteCriteriaImage { get; }

        /// <summary>
        /// ヘイズ計測時の黒色背景設置説明文
        /// </summary>
        string HazeBlackDescription { get; }
        /// <summary>
        /// ヘイズ計測時の黒色背景設置説明画像取得
        /// </summary>
        Bitmap HazeBlackImage { get; }

        /// <summary>
        /// ヘイズ計測時の黒色背景設置説明文
        /// </summary>
        string HazeBlackCriteriaDescription { get; }

        /// <summary>
        /// ターゲット納品先
        /// </summary>
        string TargetNumberWriteDetinationDescription { get; }

        /// <summary>
        /// ヘイズ計測時の黒色背景設置説明画像取得
        /// </summary>
        Bitmap HazeBlackCriteriaImage { get; }

        /// <summary>
        /// ターゲット番号書き込み先を示すかどうか
        /// </summary>
        bool IsUseTargetNumberWriteDestination { get; }

        /// <summary>
        ///  測色機にターゲットを直接削除できるかどうか。trueの場合は、遅延削除をしない
        /// </summary>
        bool IsIndividualDeleteTarget { get; }

        /// <summary>
        /// ターゲットの空書き込みを許容するかどうか
        /// </summary>
        bool IsAllowTargetWriteEmptyNumber { get; }

        /// <summary>
        /// 使用可能な正反射成分
        /// </summary>
        IEnumerable<SpecularComponent> AvailableSpecularComponents { get; }

        /// <summary>
        /// 使用可能なUV条件
        /// </summary>
        IEnumerable<UvCondition> AvailableUvConditions { get; }

        /// <summary>
        /// 使用可能な入射角度
        /// </summary>
        IEnumerable<Geometry> AvailableGeometries { get; }

        /// <summary>
        /// 使用可能な不透明度側背面条件
        /// </summary>
        IEnumerable<OpacityBacking> AvailableOpacityBacking { get; }

        /// <summary>
        /// 使用可能なヘイズ側背面条件
        /// </summary>
        IEnumerable<HazeBacking> AvailableHazeBacking { get; }

        /// <summary>
        /// プラグインで対応しているセンサカテゴリー
        /// </summary>
        IEnumerable<SensorCategory> SensorCategories { get; }
        /// <summary>
        /// 測定モード
        /// </summary>
        List<SensorMeasModeEnum> MeasModes { get; }
        
        /// <summary>
        /// 測定サイズ
        /// </summary>
        List<SensorMeasAreaEnum> MeasAreas { get; }
        
        /// <summary>
        /// 正反射成分含有不含有
        /// </summary>
        List<SensorSpecularComponentEnum> SpecularComponents { get; }
        /// <summary>
        /// ホワイトキャリブレーション設定時の設定可能な測定モード
        /// </summary>
        List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting { get; }

        /// <summary>
        /// ホワイトキャリブレーション設定時の設定可能な測定サイズ
        /// </summary>
        List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting { get; }

        /// <summary>
        /// ホワイトキャリブレーション設定時の設定可能な正反射成分含有不含有
        /// </summary>
        List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting { get; }
       
        /// <summary>
        /// インポート可能なホワイトキャリブ値の拡張子(.以下の値)
        /// </summary>
        List<string> CanUseWhiteCalibrationDataFileExt { get; }

        #region アプリ上で使用するキャリブデータの取得

        /// <summary>
        /// キャリブレーション入力可能範囲(最小値)を取得します
        /// </summary>
        double CaliblationMinValue { get; }

        /// <summary>
        /// キャリブレーション入力可能範囲(最大値)を取得します
        /// </summary>
        double CaliblationMaxValue { get; }

        /// <summary>
        /// キャリブレーション値の初期値を取得する
        /// </summary>
        double CalibrationInitValue { get; }

        /// <summary>
        /// キャリブレーション値表示桁数マスク文字列を取得
        /// </summary>
        /// <remarks>
		/// ここで返したマスク文字列は以下のようにつかわれます。
        /// <code>
        /// double value;
        /// ....//キャリブレータ値を何かしらの方法で取得
        /// 
        /// //単純な表示 1.2等を表示
        /// plugin.CaliblationValueMask.ToString             
        ///
        /// //ValueStringメソッドを使用 1.2等を表示
        /// plugin.CaliblationValueMask.ToValueString(value)  
        /// </code>
        /// 例　”0\.###”の場合　入力・表示単位は、小数点第四位にて四捨五入
        /// </remarks>
        string CaliblationValueMask { get; }

        /// <summary>
        /// キャリブレーション入力単位を取得
        /// </summary>
        double CaliblationValueIncrement { get; }

        #endregion

        /// <summary>
        /// 計測器の表示順を返す
        /// </summary>
        int DisplayOrder { get; }

        /// <summary>
        /// 計測器の表示非表示を返す
        /// </summary>
        bool IsDisplay { get; }

        /// <summary>
        /// 警告表示を表示するかどうか
        /// </summary>
        bool IsWarningLevelLegacyDisplay { get; }

        /// <summary>
        /// 通常時のホワイトキャリブレーションに必要な待ち時間(ミリ秒)
        /// </summary>
        int WhiteCalibrationMsec { get; }

        /// <summary>
        /// AA指定時のホワイトキャリブレーションに必要な待ち時間(ミリ秒)
        /// </summary>
        int WhiteCalibrationWavelengthAAMsec { get; }

        /// <summary>
        /// UV2バンク時のホワイトキャリブレーションに必要な待ち時間(ミリ秒)
        /// </summary>
        int WhiteCalibrationUV2BankMsec { get; }

        /// <summary>
        /// Traxnsmittance時のホワイトキャリブレーションに必要な待ち時間(ミリ秒)
        /// </summary>
        int WhiteCalibrationTransmittanceMsec { get; }

        /// <summary>
        /// キャリブレーション日を表示するかどうか
        /// </summary>		
        bool HasInstrumentDisplayInteval();


        /// <summary>
        /// 最終キャリブレーション日の取得
        /// </summary>
        LastCalibrationDate CalibrationHistoryDate(ICalibrationHistories histories, string sensorName, string serialNumber,
            IMeasurementCondition measurementCondition);

        /// <summary>
        /// 変更可能かのチェックなしの計測条件変更
        /// </summary>
        /// <param name="currentMeasurementCondition">変更対象</param>
        /// <param name="lastMeasurementCondition">最終キャリブレーション設定</param>
        IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition,
            IMeasurementCondition lastMeasurementCondition);

        /// <summary>
        /// 接続している計測器へ書き込み可能条件へ計測条件を変更する。
        /// </summary>
        IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition);

        /// <summary>
        /// 計測器接続可能台数を返す
        /// </summary>
        int PermissionConnectSensors { get; }

        /// <summary>
        /// フォルダ下の計測器に関連する計測器を接続した場合の現在の計測条件 
        /// </summary>
        /// <param name="mainMesCnd">フォルダの計測器の条件</param>
        /// <param name="subMesCnd">現在の条件</param>
        /// <param name="outSubMesCond">sub測器計測条件
        /// ※反射・透過の計測条件があり</param>
        void ConvertMeasurementConditionForSubSensor(IMeasurementCondition mainMesCnd, IMeasurementCondition subMesCnd, out IMeasurementCondition outSubMesCond);

        /// <summary>
        /// カスタム指標一覧を取得する
        /// </summary>
        /// <param name="firmwareVersion">ファームウェア情報</param>
        List<SensorCustomIndexEnum> GetCustomIndexes(DeviceFirmwareVersion firmwareVersion);

        /// <summary>
        /// 計測器のデータ解析クラスを取得する
        /// </summary>
        ISensorAnalyzer SensorAnalyzer { get; }

        /// <summary>
        /// UVアジャストメント(校正)用計測条件生成
        /// </summary>
        void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor, IMeasurementCondition measurementCondition);

        /// <summary>
        /// 計測器のジョブファイル解析をする
        /// </summary>
        void LoadJobFile(string filePath, ISensorInfo info, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, 
            string usableCharactors, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo jobInfo, ref bool isProtectedTarget);

        /// <summary>
        /// 計測器のジョブファイル保存をする
        /// </summary>
        /// <remarks>
        /// ユーザー光源の一時ファイルを使うと、遅くなるためインターフェースを分けた。
        /// </remarks>
        void SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget,
            UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData);

        /// <summary>
        /// ターゲットが書き込み可能かを判断する
        /// </summary>
        bool CanWriteTarget(Target target, ISensor sensor);

        /// <summary>
        /// ListItem数の上限があるかどうか
        /// </summary>
        bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion);

        /// <summary>
        /// VBで表示する指標表示名を取得する
        /// </summary>
        string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant);

        /// <summary>
        /// プラグイン上でEmptyとして扱う文字列の配列を取得する
        /// </summary>
        string[] GetTreatAsEmptyStrings();

        /// <summary>
        /// プラグインで計測器ツールに渡す指標リスト生成をするクラスを生成する
        /// </summary>
        ISensorToleranceDataCreator GetSensorToleranceDataCreator();

        /// <summary>
        /// 計測条件変更VM（またはその派生クラス）を取得する
        /// </summary>
        /// <param name="measuredData">変更対象のデータ</param>
        /// <param name="canUseUvAdjust">UvAdjust用計測条件が使えるかどうか</param>
        /// <param name="editItems">編集する項目を指定する配列　nullの場合は全項目表示</param>
        /// <param name="firmwareVersion">編集対象のファームウェアバージョン(sensor==nullの場合は適用される)</param>
        IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(
            MeasuredData measuredData, bool canUseUvAdjust, bool[] editItems, ISensor sensor = null
            , bool isUseOpacityAndHaze = true, DeviceFirmwareVersion firmwareVersion = null);

        /// <summary>
        /// 計測条件を変更し、必要に応じて計測データを修正します
        /// </summary>
        MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition);

        /// <summary>
        /// 計測条件を自動調整可能かどうか
        /// </summary>
        bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems);

        /// <summary>
        /// オパシティ測定の場合に計測領域を合わせた白測定シャッター展開条件が同じかどうかを取得する
        /// </summary>
        /// <param name="whiteMeasCond">最後に測定した白測定条件</param>
        /// <param name="currentMeasCond">現在の条件</param>
        /// <returns>オパシティ測定でない場合はfalse、最後に測定した白測定条件がnullの場合はtrue、オパシティ測定の場合は計測領域の異同</returns>
        bool IsSameMeasurementAreaForOpacity(IMeasurementCondition whiteMeasCond, IMeasurementCondition currentMeasCond);

        /// <summary>
        /// シャッター展開コマンドを送る
        /// </summary>
        void OpenShutter(ISensor sensor);

        /// <summary>
        /// シャッター収納コマンドを送る
        /// </summary>
        void CloseShutter(ISensor sensor);

        /// <summary>
        /// UV2バンク対応可否をチェックし記録する
        /// </summary>
        void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersion);

        /// <summary>
        /// 計測器対応可能あるいは対応必須かを返却する
        /// </summary>
        bool IsUseSaveSampleTemperature { get; }

        bool IsUseSavePointerImage { get; }
    }
}
