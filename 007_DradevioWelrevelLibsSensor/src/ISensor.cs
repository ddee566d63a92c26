using System;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Instrumetゲートウェイ
    /// </summary>
    public interface ISensor : IDisposable
    {
        /// <summary>
        /// デモモードか否か
        /// </summary>
        bool IsDemo { get; }

        /// <summary>
        /// 実機のSensorを返します。
        /// </summary>
        ISensor RealSensor { get; }

        /// <summary>
        /// トリガ測定中のコマンド使用中かデバイス状態の同期に使用 
        /// </summary>
        bool UnderAppCommandInTriggerMeasurementProcess { get; set; }

        /// <summary>
        /// 追加の測定が不要な場合はfalse
        /// </summary>
        bool IsNeedAdditionalTriggerMeasurement { get; }

        /// <summary>
        /// Instrument設定中かを判定する（855の場合のみ使用） 
        /// </summary>
        bool IsInstrumentSettings { get; }

        /// <summary>
        /// PsoXCorドライバ（850/860）の輝度判定のしきい値
        /// </summary>
        int IsLowLightThreshold { get; set; }

        /// <summary>
        /// 初期化実行中か
        /// </summary>
        bool IsInstrumentInitialization { get; }

        /// <summary>
        /// ユーザー設定を許可するか
        /// </summary>
        bool IsShowUserCalibration { get; }

        /// <summary>
        /// decrease in lightの通知実施フラグ
        /// </summary>
        bool IsDecreaseInLight { get; set; }

        /// <summary>
        /// decrease in lightの画面通知を行うかどうか
        /// </summary>
        bool IsDecreaseInLightMessage { get; set; }

        /// <summary>
        /// User Indexの設定が可能か否か
        /// </summary>
        bool IsUserIndexSetting { get; }

        /// <summary>
        /// decrease in lightの通知と計測開始時刻差分
        /// </summary>
        DateTime IsDecreaseInLightTime { get; set; }

        /// <summary>
        /// 測定条件をセットする
        /// </summary>
        /// <param name="measurementCondition">測定条件情報</param>
        void SetMeasurementCondition(IMeasurementCondition measurementCondition);

        /// <summary>
        /// 測定条件を器機から秘匿条件込で取得
        /// </summary>
        /// <returns>測定条件</returns>
        IMeasurementCondition ReadAndGetMeasurementCondition();

        /// <summary>
        /// 測定条件を再取得
        /// </summary>
        void ReadMeasurementConditionFromSensor();

        /// <summary>
        /// 測定条件データ更新
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition);

        /// <summary>
        /// 分光タイプかPlugInタイプであればTrueと環境条件を返す
        /// (本来は分光タイプ以外はnullを返す形となるが,PlugInはUnKnownで設計してる為,今回はPlugInのみ当該メソッドをオーバーライドする。)
        /// </summary>
        /// <param name="condition">環境条件</param>
        /// <returns>分光タイプかPlugInタイプであればTrue</returns>
        bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition);

        /// <summary>
        /// 同じ機種への再接続にて、測定条件を再セット
        /// </summary>
        /// <returns>校正履歴</returns>
        CalibrationHistory GetMeasurementInt();

        /// <summary>
        /// This holds the identity information of the connected instrument.
        /// </summary>
        ISensorInfo Info { get; }

        /// <summary>
        /// These are the fixed features of the model. Check them before calling the members that
        /// only some models support.
        /// </summary>
        ISensorCapability Capability { get; }

        /// <summary>
        /// Unlike Capability, these checks depend on the present state of the device and should be
        /// asked again at the time of use.
        /// </summary>
        ISensorCapabilityOnDeviceCondition CapabilityOnDeviceCondition { get; }

        /// <summary>
        /// This holds the warnings the instrument is currently reporting.
        /// </summary>
        ISensorWarningStatus Warnings { get; }

        /// <summary>
        /// This holds the current state of the instrument.
        /// </summary>
        ISensorStatus Status { get; }

        /// <summary>
        /// This holds the current operating mode of the instrument.
        /// </summary>
        ISensorMode Mode { get; }

        /// <summary>
        /// 指示計Use(測定光を出さない中でのCRM450測定を可能とする為)が有効なCRM450(=>CRM450SplFunctionsで判定)
        /// は測定光を発光します。
        /// </summary>
        bool CanEmitLight();

        /// <summary>
        /// 機種(CRM450也)が測定に持ち出す可否を返す
        /// 現場側で、指示計Useを選択した場合に思い込み等で
        /// 製品自体を使わないようにこの判定を製品に導入する。
        /// </summary>
        bool IsUseSdk();

        /// <summary>
        /// ビューファインダーを使用する機種か
        /// CanMeasureFromJobは他の条件と連結なのでそれに変わって定義。
        /// </summary>
        bool IsUseViewFinder();

        /// <summary>
        /// Haze商品で必要となるBackingの選択 : リリース003対応
        /// </summary>
        /// <value>Backingの種類</value>
        HazeBackingEnum HazeBackingType { get; set; }

        /// <summary>
        /// shutDownの無効化
        /// </summary>
        void SetShutDownDisable();

        /// <summary>
        /// When this returns true, the dark calibration step can be left out of the calibration
        /// sequence.
        /// </summary>
        bool IsSkipZeroCalibration();

        /// <summary>
        /// 暗校正
        /// </summary>
        void DarkCalibration();

        /// <summary>
        /// 白校正
        /// </summary>
        void WhiteCalibration();

        /// <summary>
        /// 光沢校正
        /// </summary>
        void GlossCalibration();

        /// <summary>
        /// ユーザー校正
        /// </summary>
        void UserCalibration();

        /// <summary>
        /// 機種の仕様(白校正の期限日を超えたら制御が止まる等)
        /// Annual校正の機能がアクティブかどうかを返す。
        /// </summary>
        /// <returns>アクティブであればtrue</returns>
        bool IsActiveAnnualCalibrationInvoke();

        /// <summary>
        /// 機種への接続確認
        /// </summary>
        bool CheckConnection();

        /// <summary>
        /// 校正周期を取得
        /// [対象機種] CM-25cG, CR-2X0, 3X0, 4X0, 31X, 51X, 61X, FD-7, CR-100 and CR-200
        /// </summary>
        /// <returns>校正推奨周期(日)</returns>
        int ReadCalibrationInterval();

        /// <summary>
        /// 校正周期を書込
        /// [対象機種] CM-25cG, CR-2X0, 3X0, 4X0, 31X, 51X, 61X, FD-7, CR-100 and CR-200
        /// </summary>
        /// <param name="interval">校正推奨周期(日)</param>
        void WriteCalibrationInterval(int interval);

        /// <summary>
        /// 保持している白校正データを取得する
        /// </summary>
        /// <param name="ch">白校正データ番号</param>
        /// <returns>使用されている白校正データ</returns>
        CalibrationDataInfo GetWhiteCalibrationData(int ch);

        /// <summary>
        /// 任意の条件のホワイトキャリブレーションデータを取得する
        /// </summary>
        /// <param name="condition">ホワイトキャリブレーション条件</param>
        /// <param name="whiteCalId">ホワイトキャリブレーションID</param>
        /// <param name="data">光量値</param>
        void GetWhiteCalibrationData(WhiteCalibrationCondition condition, out int whiteCalId, out double[] data);

        /// <summary>
        /// 白校正データを削除する。
        /// 対象機種:CM-(25c-/25e-/25d-)G/CM-M6/CR-3x0/CR-4x0/CR-2x0
        /// </summary>
        /// <param name="ch">白校正のチャネル</param>
        void DeleteWhiteCalibrationData(int ch);

        /// <summary>
        /// This runs the white calibration for the CR400 with the given calibration data, which the
        /// caller supplies and does not obtain here.
        /// </summary>
        void ExecuteWhiteCalibrationForCR400(CalibrationDataInfo calibrationData);

        /// <summary>
        /// 白校正データを入力する
        /// </summary>
        /// <param name="condition">ホワイトキャリブレーション条件</param>
        /// <param name="whiteCalId">ホワイトキャリブレーションID</param>
        /// <param name="data">校正データ</param>
        void SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data);

        /// <summary>
        /// 環境情報の校正を行います。 
        /// 機種仕様: CR300/310/30/FD7/FD9/FD5-BT/C-5120/C-5130
        /// </summary>
        /// <param name="environmentTemperature">環境温度</param>
        /// <param name="environmentHumidity">環境湿度</param>
        void SetCalibEnvironmentInfomation(out string environmentTemperature, out string environmentHumidity);

        /// <summary>
        /// 現在の測定条件で材料を測色し、材料の測定データを取得する (比較対象が可能であれば比較状態までも行う)
        /// </summary>
        /// <returns>測定データ</returns>
        MeasuredData MeasureByCurrentMeasurementCondition();

        /// <summary>
        /// 機器に現在設定されている平均回数で測色し、材料の測定データを取得する (比較対象が可能であれば比較状態までも行う)
        /// </summary>
        /// <returns>測定データ</returns>
        MeasuredData MeasureOneTime();

        /// <summary>
        /// 追加測定で使用するトリガデータを取得する
        /// </summary>
        /// <returns>meas data</returns>
        MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData);

        /// <summary>
        /// Sensorへ連携する測定データが、器種固有処理で補正があるかをチェック, 有は補正後のデータを返す
        /// </summary>
        /// <returns>Sensor固有の補正後 or 補正なしの測定データ</returns>
        MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data);

        /// <summary>
        /// トリガモードで測定するモードに移行する
        /// </summary>
        /// <param name="onMeasured">測定完了時のコールバック。引数にて測定データが入る。</param>
        /// <param name="onMeasuredError">測定失敗時のコールバック</param>
        void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured, Action<WelrevelRuntimeException> onMeasuredError);

        /// <summary>
        /// トリガモードで測定を終了しInstrumentの操作loopを再開させる
        /// </summary>
        void EndSensorTriggerMeasurementMode();

        /// <summary>
        /// 機種が模様の転写を可能とするリモート機能を有するか可否を返す
        /// </summary>
        /// <returns>転写できる : true 転写できない : false</returns>
        bool IsRemoteDataExistence();

        /// <summary>
        /// 本体のカメラをON状態にしファインダーで取得したビットマップ情報を現在保有しているプロパティに格納し取得する
        /// </summary>
        Bitmap FinderImage { get; }

        /// <summary>
        /// カメラをON状態からファインダーで取得したビットマップ情報を返すメソッド
        /// </summary>
        void OpenFinder();

        /// <summary>
        /// カメラかOFF状態から返すメソッド
        /// </summary>
        void CloseFinder();

        /// <summary>
        /// viewfinder画像更新をトリガー発火させる場合に使用するメソッド。
        /// </summary>
        void GetFinderImage();

        /// <summary>
        /// 器機へのポインターLEDの点灯設定を行う対象機種 : CR400
        /// </summary>
        /// <param name="enable">点灯のON=>true, OFF=>false</param>
        /// <param name="frameEnable">点灯時、測定領域のフレーム表示=>true, OFF=>false</param>
        void SetPointerEnable(bool enable, bool frameEnable);

        /// <summary>
        /// 試料画像の保存処理ON/OFFを設定する関数
        /// 対象機種: CR300/CR310
        /// </summary>
        void SetMeasurementSampleImageSaved(bool isImageSaved);

        /// <summary>
        /// 保存されているターゲットデータの件数を取得する
        /// </summary>
        /// <returns>ターゲットデータリスト</returns>
        IEnumerable<TargetInfo> GetTargetsInfo();

        /// <summary>
        /// ターゲットを読み込む
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        /// <returns>Target</returns>
        Target ReadTarget(int targetNumber);

        /// <summary>
        /// ターゲットを読み込む
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        /// <param name="defaultToleranceCollection">データをセッションに復元する用のデフォルト設定情報</param>
        /// <param name="readSampleParameter">Sample(複製した試料）を利用する場合の条件指定</param>
        /// <param name="groupList">group一覧</param>
        /// <param name="sensorErrorCode">SensorErrorCode 0:通常 1:破損</param>
        /// <returns>Target</returns>
        Target ReadTarget(
            int targetNumber,
            DefaultToleranceCollection defaultToleranceCollection,
            ReadSampleParameter readSampleParameter,
            out int[] groupList,
            out SensorErrorCodeEnum sensorErrorCode);

        /// <summary>
        /// ターゲットを書き込む
        /// </summary>
        /// <param name="target">Target</param>
        /// <param name="targetNumber">ターゲットナンバー</param>
        /// <param name="groupList">group一覧</param>
        void WriteTarget(Target target, int targetNumber, int[] groupList = null);

        /// <summary>
        /// ターゲットを書き込む
        /// </summary>
        /// <param name="target">Target</param>
        /// <param name="targetNumber">ターゲットナンバー</param>
        /// <param name="parametricCoefficientCollection">Jobで使用する対応表の係数情報</param>
        void WriteTargetLegacy(
            Target target, 
            int targetNumber, 
            LegacyParametricCoefficientCollection parametricCoefficientCollection);

        /// <summary>
        /// Targetを更新する
        /// </summary>
        /// <param name="measuredDataUUID">更新元の測定データUUID</param>
        /// <param name="targetNumber">ターゲット番号</param>
        /// <param name="name">Target 名称（最大15文字）</param>
        /// <param name="groupList">Groupリスト</param>
        void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, int[] groupList = null);

        /// <summary>
        /// This is the legacy form of UpdateTarget, which also writes the coefficients the Job
        /// feature uses.
        /// </summary>
        void UpdateTargetLegacy(
            MeasuredDataUUID measuredDataUUID, 
            int targetNumber, 
            string name, 
            BankToleranceCollection bankToleranceCollection, 
            LegacyParametricCoefficientCollection parametricCoefficientCollection);

        /// <summary>
        /// ターゲットを削除する。
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        void DeleteTarget(int targetNumber);

        /// <summary>
        /// ターゲットを書き込む
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        /// <param name="target">Target</param>
        /// <param name="sensorToleranceDataList">判定データリスト</param>
        /// <param name="parametricCoefficientCollection">Jobで使用する対応表の係数情報</param>
        void WriteTargetLegacy(int targetNumber, Target target, ISensorToleranceData[] sensorToleranceDataList, LegacyParametricCoefficientCollection parametricCoefficientCollection);

        /// <summary>
        /// ターゲットを書き換える
        /// 対象機種:CM-(25c-/25e-/25d-)G/CM-M6/CR-3x0/CR-4x0/CR-2x0/FD-7/FD-9/e-5n/e-5nf
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        /// <param name="name">Target 名称（最大15文字）</param>
        /// <param name="sensorToleranceDataList">判定データリスト</param>
        void UpdateTarget(int targetNumber, string name, ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null);

        /// <summary>
        /// 登録されているターゲットのターゲット情報を取得する。
        /// 対象機種:CM-(25c-/25e-/25d-)G/CM-M6/CR-3x0/CR-4x0/CR-2x0/FD-7/FD-9/e-5n/e-5nf
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        /// <returns>判定データ</returns>
        ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1);

        /// <summary>
        /// 登録Targetnumber内の、登録済み測定データに対して、新規に保存する測定データUUIDが重複しているかどうかを判定する
        /// </summary>
        /// <returns>targetには登録済み測定データが重複している場合には、true。重複していない場合には false</returns>
        bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid);

        /// <summary>
        /// 対象機種:CM-(25c-/25e-/25d-)G/CM-M6/CR-3x0/CR-4x0/CR-2x0/FD-7/FD-9/e-5n/e-5nf
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        /// <returns>ターゲットカラーデータにユーザー照明系列が存在すればtrue</returns>
        bool ExistsUserIlluminantInTargetDataColor(int targetNumber);

        /// <summary>
        /// ターゲットNoを取得する
        /// </summary>
        /// <returns>ターゲットNoリスト</returns>
        IEnumerable<int> GetTargetNumbers(CancellationTokenSource cancellationTokenSource);

        /// <summary>
        /// ターゲットグループのデフォルトグループ番号を取得する
        /// </summary>
        /// <returns>デフォルトグループ番号リスト</returns>
        IEnumerable<int> GetDefaultGroupNumbers();

        /// <summary>
        /// ターゲットグループの名称を取得する
        /// </summary>
        /// <returns>グループ名称リスト</returns>
        IEnumerable<string> ReadGroupNames();

        /// <summary>
        /// ターゲットグループの名称を設定する
        /// </summary>
        void WriteGroupNames(IEnumerable<string> groupNames);

        /// <summary>
        /// ReadObservationIlluminants
        /// 読み込み可能な観察条件と光源を取得する
        /// </summary>
        /// <returns>読み込み可能な観察条件と光源リスト</returns>
        IEnumerable<SensorObserverIlluminant> ReadObservationIlluminants();

        /// <summary>
        /// ディフォルトの判定条件を読み出す
        /// [対象機種] FD-9/FD-7/CM-M6/CM-25cG/CM-25dG/CM-25eG/CR-400/CR-300/CR-200/CR-100
        /// </summary>
        BankToleranceCollection ReadDefaultTolerance(MeasuredData measuredData);

        /// <summary>
        /// 測色色空間を読み出す
        /// </summary>
        /// <returns>測色色空間</returns>
        SensorColorSpaceEnum ReadColorSpace();

        /// <summary>
        /// ターゲットに登録されている色空間を読みだす
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        /// <returns>色空間</returns>
        SensorColorSpaceEnum ReadColorSpace(int targetNumber);

        /// <summary>
        /// 機器側の色差を読みだす
        /// </summary>
        /// <returns>色差タイプ</returns>
        SensorColorDifferenceEnum ReadColorDifference();

        /// <summary>
        /// ターゲットデータの色差を読みだす
        /// </summary>
        /// <param name="targetNumber">登録番号</param>
        /// <returns>色差タイプ</returns>
        SensorColorDifferenceEnum ReadColorDifference(int targetNumber);

        /// <summary>
        /// CustomIndexを読み込む
        /// </summary>
        /// <returns>Customindex リスト</returns>
        IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes();

        /// <summary>
        /// TargetのCustomIndexを読み込む
        /// </summary>
        /// <returns>Customindex リスト</returns>
        IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber);

        /// <summary>
        /// 不定検警告レベルを徴取
        /// 対象機種:CM-(25c-/25e-/25d-)G/CM-M6/CR-3x0/CR-4x0/CR-2x0
        /// </summary>
        /// <returns>不定検警告レベル</returns>
        int ReadWarningLevel();

        /// <summary>
        /// 不定検警告レベルを設定
        /// 対象機種:CM-(25c-/25e-/25d-)G/CM-M6/CR-3x0/CR-4x0/CR-2x0
        /// </summary>
        /// <param name="warningLevel">不定検警告レベル</param>
        void WriteWarningLevel(int warningLevel);
        
        /// <summary>
        /// Targetが持つ単価係数情報を取得する。
        /// [対象機種] FD-7, CR-2x0, CR-3x0, CR-4x0, CM-25cG, CM-M6, CR-100, CR-200
        /// </summary>
        /// <param name="target">登録済みのTarget</param>
        LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target);

        /// <summary>
        /// Targetが持つ単価係数情報を取得する。
        /// [対象機種] FD-7, CR-2x0, CR-3x0, CR-4x0, CM-25cG, CM-M6, CR-100, CR-200
        /// </summary>
        /// <param name="target">登録済みのTarget</param>
        /// <param name="targetNumber">データ番号</param>
        LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target, int targetNumber);

        /// <summary>
        /// CR-400のターゲットプロファクト機能を読み出す
        /// </summary>
        /// <returns>True:プロフォクトON False:プロテクトOFF</returns>
        bool ReadTargetProtect();

        /// <summary>
        /// CR-400のターゲットプロフォクト機能を書き込む
        /// True, False
        /// </summary>
        void WriteTargetProtect(bool isTargetProtect);

        /// <summary>
        /// 登録されているサンプルの番号を取得する。 
        /// 対象機種:CM-(25c-/25e-/25d-)G/CM-M6/CR-3x0/CR-4x0/CR-2x0/FD-7/FD-9/e-5n/e-5nf
        /// </summary>
        /// <returns>サンプル番号リスト</returns>
        IEnumerable<int> GetSampleNumbers();

        /// <summary>
        /// 試料登録番号の日付指定に対し、対象となるsensorのSample登録数のカウントを返す
        /// </summary>
        /// <param name="sampleNumber">試料登録番号</param>
        /// <param name="fromDate">DateTime型の 開始日</param>
        /// <param name="toDate">DateTime型の 終了日</param>
        /// <param name="readSampleParameter">試料の特定データを指定する追加オプションパラメータ</param>
        /// <returns>日付指定に同じ試料登録番号内に登録された試料の現存Sample数</returns>
        int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate, ReadSampleParameter readSampleParameter = null);

        /// <summary>
        /// スペクトルセンサ型式専用:試料を読み込む
        /// </summary>
        /// <param name="sampleNumber">登録番号</param>
        /// <param name="readSampleParameter">Sample(複製した試料）を利用する場合の条件指定</param>
        /// <param name="relationTargetNumber">関連Target番号</param>
        /// <param name="sensorErrorCode">SensorErrorCode 0:通常 1:破損</param>
        /// <returns>Sample</returns>
        Sample ReadSample(int sampleNumber, ReadSampleParameter readSampleParameter, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode);

        /// <summary>
        /// 試料を削除する。
        /// </summary>
        /// <param name="sampleNumber">登録番号</param>
        void DeleteSapmle(int sampleNumber);

        /// <summary>
        /// 器機の初期化(工場出荷状態へのリセット)を実行する
        /// </summary>
        void InstrumentInitialization();

        /// <summary>
        /// Jobメリット対応: ターゲットを書き込む
        /// </summary>
        /// <param name="target">Target</param>
        /// <param name="targetNumber">Job番号</param>
        /// <param name="groupList">group一覧</param>
        void WriteTargetForJob(Target target, int targetNumber, int[] groupList = null);

        /// <summary> 
        /// 使用可能な判定項目コードを取得する
        /// </summary>
        IEnumerable<ListItemCode> GetUsableToleranceListItemCodes();

        /// <summary>
        /// ユーザー指定の照明系列データを書き込む(input:1系列)
        /// </summary>
        /// <param name="userIlluminantData">ユーザーライトデータ</param>
        void SetUserIlluminant(SensorUserIlluminantData userIlluminantData);

        /// <summary>
        /// ユーザー指定の照明系列データを書き込む(input:n系列)
        /// </summary>
        /// <param name="userIlluminantData">ユーザーライトデータ</param>
        /// <param name="inNum">ユーザーライト番号</param>
        void SetUserIlluminantMulti(SensorUserIlluminantData userIlluminantData, int inNum);

        /// <summary>
        /// ユーザー照明系列のデータを書き込む
        /// 対象機種: CR300/FD5-BT
        /// </summary>
        /// <param name="sensorUserIlluminantInfoList">ユーザー照明系列情報リスト</param>
        void SetUserIlluminantDocumentData(List<SensorUserIlluminantInfo> sensorUserIlluminantInfoList);

        /// <summary>
        /// 機器に登録されているユーザー照明系列データを取得する(取得:1系列)
        /// 対象機種:CR-(2x0/3x0/4x0)/CM-(25c-/25e-/25d-)G/CM-M6/DT-100
        /// </summary>
        /// <returns>DT-100から取得した(M6の)ユーザー照明系列の値</returns>
        SensorUserIlluminantData GetUserIlluminant();

        /// <summary>
        /// 機器に登録されているユーザー照明系列データを取得する(取得:n系列)
        /// 対象機種:CR-(2x0/3x0/4x0)/CM-(25c-/25e-/25d-)G/CM-M6/DT-100
        /// </summary>
        /// <returns>DT-100から取得した(M6の)ユーザー照明系列の値</returns>
        SensorUserIlluminantMultiData GetUserIlluminantMulti(int num);

        /// <summary>
        /// ユーザー指定のキャリブレーションデータ書込み
        /// </summary>
        /// <param name="condition">ユーザー校正条件</param>
        /// <param name="userCalId">ユーザー校正ID</param>
        /// <param name="data">校正データ</param>
        void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data);

        /// <summary>
        /// ユーザー指定のキャリブレーションデータ読み込み
        /// </summary>
        /// <param name="condition">入力条件</param>
        /// <param name="userCalId">出力：ユーザー校正ID</param>
        /// <param name="data">出力：校正データ</param>
        void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId, out double[] data);

        /// <summary>
        /// User Calibration Enable設定及び取得
        /// </summary>
        /// <param name="calEnable">ユーザー校正設定 </param>
        void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable);

        /// <summary>
        /// This returns the user calibration setting together with the measurement mode it applies
        /// to.
        /// </summary>
        void GetUserCalibrationEnable(out SensorEnableOnOffEnum calEnable, out SensorMeasModeEnum measMode);

        /// <summary>
        /// Jobの情報を取得
        /// </summary>
        /// <param name="jobInfoCount">Jobの個数</param>
        void GetJobInfoCount(out int jobInfoCount);

        /// <summary>
        /// GetJobInfoByNumber
        /// Jobの編集・開始に必要な情報を取得する。
        /// </summary>
        /// <param name="jobNum">Job番号</param>
        /// <param name="jobInfo">Job情報</param>
        void ReadJobInfo(in int jobNum, out JobInfo jobInfo);

        /// <summary>
        /// Job内容を削除する。
        /// </summary>
        /// <param name="jobNum">Job番号</param>
        void ClearJobInfo(in int jobNum);

        /// <summary>
        /// Jobを書き込む。 組み合わせ時、先にこちらを書き込む。個別作業条件(sample/target/condition/wait times/observer/Light/color)を書き込む
        /// [対象機種]CM-25cG/CM-25dG/CM-25eG/JD7-NEO/CM-M6/CR400/CR300/CR200/CR100
        /// </summary>
        /// <param name="jobInfo">Jobの情報</param>
        void WriteJobHeader(in JobInfo jobInfo);

        /// <summary>
        /// Jobのステップを書き込む
        /// </summary>
        /// <param name="jobNum">Job番号</param>
        /// <param name="step">ステップの設定</param>
        void WriteJobStep(int jobNum, in IJobStep step);

        /// <summary>
        /// Jobの画像を書き込む
        /// </summary>
        /// <param name="jobNum">Job番号</param>
        /// <param name="image">Imageインスタンス</param>
        void WriteJobImage(int jobNum, in JobImage image);

        /// <summary>
        /// Job機能で使ういくつかのデフォルト値を取得する
        /// </summary>
        /// <param name="defaultMeasurementCondition">測定条件</param>
        /// <param name="defaultPrimaryObserverIlluminantCondition">第一観察光源</param>
        /// <param name="defaultSecondaryObserverIlluminantCondition">第二観察光源</param>
        void GetDefaultJobSettings(out IMeasurementCondition defaultMeasurementCondition, out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition, out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition);

        /// <summary>
        /// Jobで使う機種性能情報を取得する。
        /// </summary>
        /// <param name="capability">Jobで使用する機種性能</param>
        void GetJobSettingSensorCapability(out JobCapability capability);

        /// <summary>
        /// Targetナンバーとして有効な値かを判定する
        /// </summary>
        /// <param name="targetNumber">targetナンバー</param>
        /// <returns>
        /// 有効:true 
        /// targetナンバー＝0:false 
        /// targetナンバー＝n/a or blank:false
        /// Plug-In対応機種以外のtargetナンバー=1:false
        /// </returns>
        bool IsJobTargetNumber(int targetNumber);

        /// <summary>
        /// 測定データを機器画面(CR300/CR310のみ)に表示
        /// </summary>
        /// <param name="screenData">Trigger測定結果</param>
        /// <param name="evaluation">測定データ + Evaluationデータ</param>
        void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, Evaluation evaluation);

        /// <summary>
        /// 画面に表示しているカラーデータをクリアする。
        /// </summary>
        void DisplayClear();

        /// <summary>
        /// UserIndex設定を読みこむ
        /// </summary>
        /// <param name="userIndexData">Indexデータ</param>
        void LoadUserIndex(out Dictionary<int, SensorUserIndexData> userIndexData);

        /// <summary>
        /// UserIndex設定を保存
        /// </summary>
        /// <param name="sensorUserIndexData">Indexデータ</param>
        void SetUserIndex(SensorUserIndexData sensorUserIndexData);

        /// <summary>
        /// 試料温度データを取得登録する設定に使用
        /// </summary>
        /// <param name="isUseSaveSampleTemperature">試料温度取得オプションの有効無効</param>
        void IsUseSaveSampleTemperature(bool isUseSaveSampleTemperature);

        /// <summary>
        /// 機種毎に設定可能な照明系列リストを取得する
        /// </summary>
        /// <returns>可能な照明系列リストを取得する</returns>
        IEnumerable<IlluminantEnum> GetAvailableIlluminantList();
    }
}
