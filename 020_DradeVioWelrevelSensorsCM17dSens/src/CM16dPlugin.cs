/*
 * Adapts one instrument model to the host's ISensorPlugin contract. It reports fixed capabilities,
 * connects over a serial COM port or in demo mode, checks whether a target can be written to the
 * device, reshapes measured data to a chosen measurement condition, and hands job file loading and
 * saving to dedicated import and export classes. Most capability flags and lists are read once in
 * the constructor from static queries on AbstractCM17dSeries and CM16dCore, while a few getters
 * query those classes on every read. A lazily created CM16dSensorWindowFactory is shared by
 * CalibrationHistoryDate, EditMeasuredData and GetEditMeasurementConditionControlViewModel, which
 * convert condition enums through it. The constructor also registers this model's DTO converter
 * under the instrument name, so the registration exists once any instance has been built.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Drawing;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;

using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Builder;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM16d;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF
{

    /// <summary>
    /// CM16dPluginクラス
    /// </summary>
    [SuppressMessage("Globalization", "CA1303:リテラルは、ローカライズされたパラメーターとして渡してはなりません", Justification = "Excluded in the preprocessor.")]
    public class CM16dPlugin : ISensorPlugin
    {
        #region readonly private member variable
        /// <summary>
        /// CanWriteTarget compares the target's illuminants against this value and rejects it only
        /// when the connected sensor reports no user-illuminant capability.
        /// </summary>
        private const IlluminantEnum UserIlluminantValue = (IlluminantEnum)40;  //! ユーザー照明に対応する照明光源の値
        /// <summary>
        /// Backing field for WindowFactory; it stays null until that getter is first read and is
        /// assigned nowhere else.
        /// </summary>
        private ISensorWindowFactory sensorWindowFactory;              //! ダイアログのインスタンスを生成するインターフェース
        /// <summary>
        /// Connect assigns this before it calls the core connection, so it keeps the last argument
        /// even when that connection attempt throws.
        /// </summary>
        private ISensorArg currentSensorArg;                                    //! 現在の接続用引数情報
        /// <summary>
        /// Created once in the constructor and only handed out through PluginMessageWindowRequest;
        /// the same instance is returned on every read.
        /// </summary>
        private readonly WelrevelInteractionRequest<MessageWindowRequest> messageWindowRequest; //! メッセージダイアログに関する
        /// <summary>
        /// These readonly flags are snapshots taken in the constructor, so later changes in the
        /// static sources are not seen through their getters, unlike InstrumentType,
        /// HasWhiteCalibrationForCR400 and the UV, opacity and haze backing lists, which query on
        /// each read.
        /// </summary>
        private readonly bool isUseSdk;                                         //! SDKの使用フラグ
        private readonly bool isUseViewFinder;                                  //! ビューファインダの使用フラグ
        private readonly bool isDiagnosisApplyingInstrument;                    //! 診断データ適用機器の判定
        private readonly bool isCmsa2SupportInstrument;                         //! CMSA2での読み込みへの対応可否
        private readonly bool canUseDemoMode;                                   //! デモモード利用可否
        private readonly bool hasReflectance;                                   //! 測定モードで反射を持つかどうか
        private readonly bool hasTransmittance;                                 //! 測定モードで透過を持つかどうか
        private readonly bool hasGloss;                                         //! 測定モードで光沢を持つかどうか
        private readonly bool hasOpacity;                                       //! 測定モードで隠蔽を持つかどうか
        private readonly bool hasHaze;                                          //! 測定モードでヘイズが使用可能かどうか
        private readonly bool hasUserCalibration;                               //! ユーザーキャリブレーションが使用可能かどうか
        private readonly bool hasUserCalibrationPlateID;                        //! ユーザーキャリブレーションプレートIDが使用可能かどうか
        private readonly bool hasBlutoothConnect;                               //! Bluetooth接続できるかどうか
        /// <summary>
        /// Holds the sequence object returned at construction; AvailableSpecularComponents hands
        /// out this same object on every read.
        /// </summary>
        private readonly IEnumerable<SpecularComponent> availableSpecularComponents;                                        //!  利用可能な正反射光コンポーネント情報
        /// <summary>
        /// Filled the same way as availableSpecularComponents and returned as is by
        /// AvailableGeometries.
        /// </summary>
        private readonly IEnumerable<Geometry> availableGeometries;                                                         //! 利用可能な照明受光機構情報
    #endregion

        /// <summary>
        /// Runs the capability queries first, then creates the message request, and registers the
        /// DTO converter last; nothing here opens a device connection.
        /// </summary>
        public CM16dPlugin()
        {
            this.isUseSdk = AbstractCM17dSeries.IsUseSdkStatic();
            this.isUseViewFinder = CM16dCore.HasViewFinder();
            // Fixed to true here instead of being queried like the neighbouring flags.
            this.isDiagnosisApplyingInstrument = true;
            // Also fixed to true rather than taken from a static query.
            this.isCmsa2SupportInstrument = true;
            this.canUseDemoMode = AbstractCM17dSeries.CanUseDemoMode();
            this.hasReflectance = AbstractCM17dSeries.HasReflectance();
            this.hasTransmittance = AbstractCM17dSeries.HasTransmittance();
            this.hasGloss= AbstractCM17dSeries.HasGloss();
            this.hasOpacity = AbstractCM17dSeries.HasOpacity();
            this.hasHaze = CM16dCore.HasHaze();
            this.hasUserCalibration = CM16dCore.HasUserCalibration();
            this.hasUserCalibrationPlateID = CM16dCore.HasUserCalibrationPlateID();
            this.hasBlutoothConnect = CM16dCore.HasBlutoothConnect();
            this.availableSpecularComponents = CM16dCore.GetAvailableSpecularComponents();
            this.availableGeometries = CM16dCore.GetAvailableGeometries();

            // The window factory is made on first use (WindowFactory): its WPF views can't load where WPF is missing, as under Mono.
            this.messageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            // The registration key is the InstrumentName text as translated by TheGlobalization at
            // construction time, and FromDTO is the converter stored under it.
            MeasurementConditionDTOFactory.Register(this.InstrumentName, CM16dMeasurementCondition.FromDTO);
        }

        #region ISensorPlugin 
        #region ISensorPlugin プロパティ 
        /// <summary>
        /// センサーのシリーズ
        /// </summary>
        public string SensorSeries => TheGlobalization.Default.T((IDString)$"{Properties.Resources.CM17D}");

        /// <summary>
        /// ウィンドウファクトリ
        /// </summary>
        public ISensorWindowFactory WindowFactory
        {
            // Builds the factory on the first read and reuses it afterwards; because it is the
            // only assignment to the field, the casts to CM16dSensorWindowFactory elsewhere in
            // this class always see this concrete type.
            get { return this.sensorWindowFactory ?? (this.sensorWindowFactory = new CM16dSensorWindowFactory()); }
        }

        /// <summary>
        /// デバイスのバリエーション 
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public IReadOnlyCollection<string> DeviceVariations { get { throw new NotImplementedException(); } }

        /// <summary>
        /// 現在の接続用引数情報
        /// </summary>
        public ISensorArg CurrentSensorArg
        {
            get
            {
                return this.currentSensorArg;
            }
            // Accepts any value without checks; Connect also writes through this setter.
            set
            {
                this.currentSensorArg = value;
            }
        }

        /// <summary>
        /// プラグイン用メッセージダイアログ要求
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> PluginMessageWindowRequest
        {
            get
            {
                return this.messageWindowRequest;
            }
        }

        /// <summary>
        /// 機器名称
        /// </summary>
        public string InstrumentName { get { return TheGlobalization.Default.T("@Concerto8DLL-3E29-489C-87FD-F26847301731 CM-16d");  } }

        /// <summary>
        /// 機器の画像
        /// </summary>
        public Bitmap InstrumentImage { get { return DradeVio.Welrevel.Sensors.CM17dSensor.CM17dPlugin.WPF.Properties.Resources.Instrument_CM16d; } }

        /// <summary>
        ///  SDKの使用フラグ
        /// </summary>
        public bool IsUseSdk
        {
            get
            {
                return this.isUseSdk;
            }
        }

        /// <summary>
        /// ビューファインダの使用フラグ
        /// </summary>
        public bool IsUseViewFinder { get { return this.isUseViewFinder; } }

        /// <summary>
        /// 複数同時に接続してよいかどうかの判定
        /// </summary>
        public bool CanMultiConnect { get { return false; } }

        /// <summary>
        /// 自動検知対応機器の判定
        /// </summary>
        public bool IsAutomaticDetectionSensor { get { return true; } }
       
        /// <summary>
        /// 診断データ適用機器の判定
        /// </summary>
        public bool IsDiagnosisApplyingInstrument { get { return this.isDiagnosisApplyingInstrument; } }

        /// <summary>
        /// 保存データにCMSA2で読み込む設定ができるかの判定
        /// </summary>
        public bool IsCMSA2SupportInstrument { get { return this.isCmsa2SupportInstrument; } }

        /// <summary>
        /// デモモード利用可否
        /// </summary>
        public bool CanUseDemoMode { get { return this.canUseDemoMode; } }

        /// <summary>
        /// 機器タイプ
        /// </summary>
        public InstrumentTypeEnum InstrumentType { get { return AbstractCM17dSeries.InstrumentType(); } }

        /// <summary>
        /// 測定モードで反射を持つかどうか
        /// </summary>
        public bool HasReflectance { get { return this.hasReflectance; } }

        /// <summary>
        /// 測定モードで透過を持つかどうか
        /// </summary>
        public bool HasTransmittance { get { return this.hasTransmittance; } }

        /// <summary>
        /// 測定モードで光沢を持つかどうか
        /// </summary>
        public bool HasGloss { get { return this.hasGloss; } }


        /// <summary>
        /// 測定モードで隠蔽を持つかどうか
        /// </summary>
        public bool HasOpacity { get { return this.hasOpacity; } }

        /// <summary>
        /// 測定モードでヘイズが使用可能かどうか
        /// </summary>
        public bool HasHaze { get { return this.hasHaze; } }

        /// <summary>
        ///  ユーザーキャリブレーションが使用可能かどうか
        /// </summary>
        public bool HasUserCalibration { get { return this.hasUserCalibration; } }

        /// <summary>
        /// ユーザーキャリブレーションプレートIDが使用可能かどうか
        /// </summary>
        public bool HasUserCalibrationPlateID { get { return this.hasUserCalibrationPlateID; } }

        /// <summary>
        /// ホワイトキャリブレーション(CR-400用)が使用可能かどうか
        /// </summary>
        public bool HasWhiteCalibrationForCR400 { get { return AbstractCM17dSeries.HasWhiteCalibrationForCR400(); } }

        /// <summary>
        /// Bluetooth接続できるかどうか
        /// </summary>
        public bool HasBlutoothConnect { get { return this.hasBlutoothConnect; } }

        /// <summary>
        /// 波長ごとの近似係数保持の可否
        /// </summary>
        public bool HasParametricCoefficientForEachData { get { return true; } }

        #region ヘイズ用
        /// <summary>
        /// ヘイズホワイトの手順説明
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        [SuppressMessage("Globalization", "CA1303:リテラルは、ローカライズされたパラメーターとして渡してはなりません", Justification = "Excluded in the preprocessor.")]
        public string HazeWhiteDescription { get { throw new NotSupportedException(); } }

        /// <summary>
        /// ヘイズホワイトの手順の図
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public Bitmap HazeWhiteImage { get { throw new NotSupportedException(); } }

        /// <summary>
        /// ヘイズホワイトの判定手順説明
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        [SuppressMessage("Globalization", "CA1303:リテラルは、ローカライズされたパラメーターとして渡してはなりません", Justification = "Excluded in the preprocessor.")]
        public string HazeWhiteCriteriaDescription { get { throw new NotSupportedException(); } }

        /// <summary>
        /// ヘイズホワイトの判定手順の図
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public Bitmap HazeWhiteCriteriaImage { get { throw new NotSupportedException(); } }

        /// <summary>
        /// ヘイズブラックの手順説明
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        [SuppressMessage("Globalization", "CA1303:リテラルは、ローカライズされたパラメーターとして渡してはなりません", Justification = "Excluded in the preprocessor.")]
        public string HazeBlackDescription { get { throw new NotSupportedException(); } }

        /// <summary>
        /// ヘイズブラックの手順の図
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public Bitmap HazeBlackImage { get { throw new NotSupportedException(); } }

        /// <summary>
        /// ヘイズブラックの判定手順説明
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        [SuppressMessage("Globalization", "CA1303:リテラルは、ローカライズされたパラメーターとして渡してはなりません", Justification = "Excluded in the preprocessor.")]
        public string HazeBlackCriteriaDescription { get { throw new NotSupportedException(); } }

        /// <summary>
        /// ヘイズブラックの判定手順の図
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public Bitmap HazeBlackCriteriaImage { get { throw new NotSupportedException(); } }
        #endregion

        /// <summary>
        /// 番号記録先機能についての説明文
        /// </summary>
        public string TargetNumberWriteDetinationDescription
        {
            get
            {
                // Returns the key with its {0} placeholder unfilled and, unlike InstrumentName,
                // does not pass it through TheGlobalization here.
                return ("@Concerto49AA4392-7E51-430C-BB70-BA9397E70F2F {0} に対し、ターゲット編集画面上で入力した番号を記録できます。");
            }
        }

        /// <summary>
        /// 番号記録先機能を使用可能かどうか
        /// </summary>
        public bool IsUseTargetNumberWriteDestination { get { return true; } }

        /// <summary>
        /// ターゲットリスト上での個別削除が可能か
        /// </summary>
        public bool IsIndividualDeleteTarget { get { return true; } }

        /// <summary>
        /// ターゲットの書き込みで番号を空で書き込むことを許可するかどうか
        /// </summary>
        public bool IsAllowTargetWriteEmptyNumber { get { return true; } }

        /// <summary>
        /// 利用可能な正反射光コンポーネント情報
        /// </summary>
        public IEnumerable<SpecularComponent> AvailableSpecularComponents
        {
            // Returns the cached sequence from the constructor rather than querying CM16dCore
            // again.
            get
            {
                return this.availableSpecularComponents;
            }
        }

        /// <summary>
        /// 利用可能な紫外線条件情報
        /// </summary>
        public IEnumerable<UvCondition> AvailableUvConditions { get { return CM16dCore.GetAvailableUvConditions(); } }

        /// <summary>
        /// 利用可能な照明受光機構情報
        /// </summary>
        public IEnumerable<Geometry> AvailableGeometries { get { return this.availableGeometries; } }

        /// <summary>
        /// 利用可能な不透明度下地情報
        /// </summary>
        public IEnumerable<OpacityBacking> AvailableOpacityBacking
        {
            // Queries CM16dCore on every read, so each call may return a new sequence.
            get
            {
                return CM16dCore.GetAvailableOpacityBackings();
            }
        }

        /// <summary>
        /// 利用可能なヘイズ下地情報
        /// </summary>
        public IEnumerable<HazeBacking> AvailableHazeBacking { get { return CM16dCore.GetAvailableHazeBackings(); } }

        /// <summary>
        /// センサカテゴリ
        /// </summary>
        public IEnumerable<SensorCategory> SensorCategories { get { return AbstractCM17dSeries.GetSensorCategories(); } }

        /// <summary>
        /// 測定モードのリスト
        /// </summary>
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public List<SensorMeasModeEnum> MeasModes
        {
            get
            {
                // A new list is built on every read, so a caller that changes the returned list
                // does not affect later reads; it contains one entry, None.
                return new List<SensorMeasModeEnum>()
                {
                    SensorMeasModeEnum.None,
                };
            }
        }

        /// <summary>
        /// 測定領域のリスト
        /// </summary>
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public List<SensorMeasAreaEnum> MeasAreas
        {
            get
            {
                // Built fresh per read like MeasModes; the only area offered is MAV.
                return new List<SensorMeasAreaEnum>()
                {
                    SensorMeasAreaEnum.MAV,
                };
            }
        }

        /// <summary>
        /// 正反射データのリスト
        /// </summary>
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public List<SensorSpecularComponentEnum> SpecularComponents
        {
            get
            {
                // Built fresh per read; offers both SCI and SCE, in that order.
                return new List<SensorSpecularComponentEnum>()
                {
                    SensorSpecularComponentEnum.SCI,
                    SensorSpecularComponentEnum.SCE
                };
            }
        }

        /// <summary>
        /// ホワイトキャリブレーションの設定で使用する測定モードのリスト
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public List<SensorMeasModeEnumForWhiteCalibrationSetting> MeasModesForWhiteCalibrationSetting { get { throw new NotImplementedException(); } }

        /// <summary>
        /// ホワイトキャリブレーションの設定で使用する測定領域のリスト
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public List<SensorMeasAreaEnum> MeasAreasForWhiteCalibrationSetting { get { throw new NotImplementedException(); } }

        /// <summary>
        /// ホワイトキャリブレーションの設定で使用する正反射レンズのリスト
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public List<SensorSpecularComponentEnum> SpecularComponentsForWhiteCalibrationSetting { get { throw new NotImplementedException(); } }

        /// <summary>
        /// 使用可能なホワイトキャリブレーションデータファイルのリストを取得します。
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public List<string> CanUseWhiteCalibrationDataFileExt { get { throw new NotImplementedException(); } }

        /// <summary>
        /// 校正灯用調整最小値を取得
        /// </summary>
        public double CaliblationMinValue { get { return 50.00; } }

        /// <summary>
        /// 校正灯用調整最大値を取得
        /// </summary>
        public double CaliblationMaxValue { get { return 150.00; } }

        /// <summary>
        /// 校正灯用調整初期値を取得
        /// </summary>
        public double CalibrationInitValue { get { return 100.00; } }

        /// <summary>
        /// 校正灯用調整値のマスクを取得
        /// </summary>
        public string CaliblationValueMask { get { return "0.0"; } }

        /// <summary>
        /// 校正灯用調整値はこの値刻みで調整する。
        /// </summary>
        public double CaliblationValueIncrement { get { return 0.001; } }

        /// <summary>
        /// 本体表示位置を取得
        /// </summary>
        public int DisplayOrder { get { return 12; } }
        /// <summary>
        /// 表示するかどうか
        /// </summary>
        public bool IsDisplay { get { return true; } }
        /// <summary>
        /// 警告モード切り替え
        /// </summary>
        public bool IsWarningLevelLegacyDisplay { get { return false; } }

        /// <summary>
        /// 接続可能なプラグインを制限するためのセンサ有無を取得
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public int PermissionConnectSensors { get { throw new NotImplementedException(); } }

        /// <summary>
        /// データ解析
        /// </summary>
        public ISensorAnalyzer SensorAnalyzer { get { return CM16dSensorAnalyzer.Instance; } }

        /// <summary>
        /// id
        /// </summary>
        public int PluginId { get { return SensorPluginId.CM16d; } }

        /// <summary>
        /// センサ名
        /// </summary>
        public string PluginName { get { return TheGlobalization.Default.T("@Concerto8DLL-3E29-489C-87FD-F26847301731 CM-16d"); } }

        /// <summary>
        /// 認証情報
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public bool Available
        {
            // Always throws NotImplementedException, so hosts must not read this property for this
            // plugin.
            get
            {
                // Read by no shown code path of this class; every read ends here with the
                // exception.
                throw new NotImplementedException();
            }
        }

        /// <summary>
        /// ライセンスサービス
        /// </summary>
        public ILicenseService LicenceService { private get; set; }

        /// <summary>
        /// ホワイトキャリブレーション完了までのミリ秒時間を返す
        /// </summary>
        public int WhiteCalibrationMsec { get { return 5000; } }

        /// <summary>
        /// 分光AAの場合のホワイトキャリブレーション完了までのミリ秒時間を返す
        /// </summary>
        public int WhiteCalibrationWavelengthAAMsec { get { return 5000; } }

        /// <summary>
        /// ホワイト UVキャリブレーション(2bank波長校正)完了までのミリ秒時間を返す
        /// </summary>
        public int WhiteCalibrationUV2BankMsec { get { return 19500; } }

        /// <summary>
        /// ホワイト 透過キャリブレーション完了までのミリ秒時間を返す
        /// </summary>
        public int WhiteCalibrationTransmittanceMsec { get { return 4300; } }

        /// <summary>
        /// WiFi接続かどうかを取得する
        /// </summary>
        /// <value>
        ///     <c>true</c> if this instance is wifi connect; otherwise, <c>false</c>.
        /// </value>
        public bool IsWifiConnect { get { return true; } }

        #endregion

        #region ISensorPlugin 公開メソッド
        /// <summary>
        /// 最後にキャリブレーションを行った日時を取得する。
        /// 自動キャリブレーション機能を持つ機種の場合は、最後に自動キャリブレーションを行った日時となる。
        /// </summary>
        /// <param name="histories">校正履歴Dataファイル</param>
        /// <param name="sensorName">センサ名</param>
        /// <param name="serialNumber">シリアルナンバー</param>
        /// <param name="measurementCondition">測定条件</param>
        /// <returns>
        /// 最終キャリブレーション日時。自動キャリブレーションの場合は、最終自動キャリブレーション日時を返す。
        /// </returns>
        public LastCalibrationDate CalibrationHistoryDate(ICalibrationHistories histories, string sensorName, string serialNumber, IMeasurementCondition measurementCondition)
        {
            // The condition must be a CM16dMeasurementCondition; any other type leaves measCond
            // null, and the member access two lines down then throws NullReferenceException.
            var measCond = measurementCondition as CM16dMeasurementCondition;

            // Reading WindowFactory creates the factory if needed, and the cast cannot yield null
            // because that getter only ever stores a CM16dSensorWindowFactory.
            var factory = this.WindowFactory as CM16dSensorWindowFactory;

            // Turns the model's area enum into the property value whose numeric Value is passed to
            // the history lookup.
            var measArea = factory.ConvertMeasurementArea(measCond.MeasurementArea);
            // Turns the model's specular enum into the component sequence passed to the history
            // lookup unchanged.
            var components = factory.ConvertSpecularComponent(measCond.SpecularComponent);

            // The answer comes entirely from the history store; this method only supplies the
            // sensor identity and the converted area and components.
            return histories.LastCalibrationHistoryDateForSingle(sensorName, serialNumber, -1, (int)measArea.Value, components, 0);
        }

        /// <summary>
        /// 自動調整での測定条件変更が可能かどうかを取得する
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <param name="editItems">測定条件画面の操作可否設定(紫外線調整、反射/透過、照明/光源モード)</param>
        /// <returns>
        /// 自動調整での測定条件の変更が可能ならTrue
        /// </returns>
        public bool CanAutoEditMeasurementCondition(MeasuredData measuredData, out bool[] editItems)
        {
            // Three slots, all false to begin with; only index 1 is ever set to true in this
            // method, so indices 0 and 2 always come back false.
            editItems = new bool[3];
            // Starts as true and turns false only when the specular check below fails.
            var canAutoEdit = true;

            // Read before the analyzer is built, for the two-bank test further down.
            var groupTraitType = measuredData.Traits.Type;
            // Wraps the measured data so its properties can be queried by code.
            var comProp = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);

            // 正反射
            var specularComponents = comProp.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            // Fails when there are no specular entries at all or none of them is SCI or SCE; for
            // example [SCE] passes, while [] fails and sets editItems[1].
            if (!specularComponents.Any() || !(specularComponents.Any(p => new SpecularComponent[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(p))))
            {
                canAutoEdit = false;
                // Marks the reflectance/transmittance item, the second of the three listed in the
                // editItems documentation, as needing manual editing.
                editItems[1] = true;
            }

            // With a valid specular component the answer is true and every editItems slot stays
            // false.
            if (canAutoEdit)
            {
                return true;
            }

            // 透過のパスレングスを考慮
            if (groupTraitType == GroupTraitType.SpecularComponents && comProp.GetBankCount() == 2 && !canAutoEdit)
            {
                // Reached only after the specular check failed: a SpecularComponents group with
                // exactly two banks still allows auto editing, and editItems[1] is returned as
                // true alongside it.
                return true;
            }

            // The specular check failed and the data is not a two-bank SpecularComponents group,
            // so auto editing is refused.
            return false;
        }

        /// <summary>
        /// UV2バンク用のキャリブレーションボードで校正中に、ホストと校正ボードのファームウェアバージョンが整合していないことを判定する処理
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <param name="firmwareVersion">ファームウェアのバージョン</param>
        public void CanWirteUV2BankFirmwareVersion(MeasuredData measuredData, DeviceFirmwareVersion firmwareVersion)
        {
        }

        /// <summary>
        /// 書込みが可能かどうかを取得する
        /// </summary>
        /// <param name="target">ターゲット</param>
        /// <param name="sensor">センサー</param>
        /// <returns>書き込みの可否</returns>
        [SuppressMessage("ワーニングの原因ソースとつづくソース", "1502:複雑すぎるステートメントを回避")]
        [SuppressMessage("Design", "CA1062:パブリック メソッドの引数は Null 以外であることを検証します", MessageId = "sensor")]
        public bool CanWriteTarget(Target target, ISensor sensor)
        {
            // Collects translated labels of the failing items; it is shared by both checking
            // stages below.
            List<string> cannotWriteItems = new List<string>();
            // The analyzer reads target.Data, so a target without data fails here before any check
            // runs.
            var comProp = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(target.Data);

            var groupTraitType = target.Data.Traits.Type;
            // Only the None, UvSettings and SpecularComponents group types are writable; any other
            // type adds the measurement-type label.
            switch (groupTraitType)
            {
                case GroupTraitType.None:
                case GroupTraitType.UvSettings:
                case GroupTraitType.SpecularComponents:
                    break;
                default:
                    cannotWriteItems.Add(TheGlobalization.Default.T("@Concerto025F98DB-B2FE-40D9-8CD5-CE5E1BF8FED8 測定タイプ"));
                    break;
            }

            // 測定モードが数値外の場合はCannotWriteTargetExceptionをスロー
            var measuredTypes = comProp.GetProperties<MeasuredType>(PropertyCode.MeasurementType);
            // Requires at least one Reflectance entry, so data with no measurement-type property
            // at all also fails.
            if (!(measuredTypes.Any(p => MeasuredType.Reflectance == p)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T("@Concerto2ECE29C2-43C4-4205-81D7-3BC98A6EEE34 測定モード"));
            }

            // sensor must be non-null because its Info is read here; CheckSpectrumValue receives
            // the firmware version but does not use it.
            if (!CheckSpectrumValue(target.Data.Spectrums, sensor.Info.FirmwareVersion))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T("@Concerto39C059A0-720B-4CBF-B25C-9CB12066FE5E 分光データ"));
            }

            // These are the illuminants of the XYZ data; an empty set passes both tests below.
            var illuminants = comProp.GetColorXYZIlluminants();
            // Fails when any illuminant is missing from the sensor's available list, or when the
            // user-illuminant value appears on a sensor whose Capability.UserIlluminant is false.
            if ((illuminants.Any() && illuminants.Any(x => !sensor.GetAvailableIlluminantList().Contains(x))) ||
                (!sensor.Capability.UserIlluminant && illuminants.Any(x => x == UserIlluminantValue)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T("@ConcertoE166E9FE-049C-47C0-99EC-428A70B30BDE 照明光源"));
            }

            // First stage: trait type, measurement mode, spectrum and illuminant problems are
            // thrown with CanModifiedCause false, and the later checks do not run, so this
            // exception lists only first-stage items.
            if (cannotWriteItems.Any())
            {
                CannotWriteTargetException cannotWriteTargetException =
                    new CannotWriteTargetException(string.Empty) { CanModifiedCause = false };
                // Passes all labels collected so far, so one exception can report several items at
                // once.
                cannotWriteTargetException.AddCannotWriteItems(cannotWriteItems);
                throw cannotWriteTargetException;
            }

            // Second stage, reached only when the first stage found nothing, so the list is empty
            // at this point.
            var measurementAreas = comProp.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            // 測定領域が数値外の場合はCannotWriteTargetExceptionをスロー
            if (!(measurementAreas.Any(p => new MeasurementArea[] { MeasurementArea.MAV_8mm }.Contains(p))))
            {
                // Only MAV_8mm is accepted; data with no area property also fails.
                cannotWriteItems.Add(TheGlobalization.Default.T("@Concerto20646ABD-5E8C-4376-990A-F7A88E11D877 測定領域"));
            }

            // 正反射が数値外の場合はCannotWriteTargetExceptionをスロー
            var specularComponents = comProp.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent);
            // At least one entry must be SCI or SCE; an empty property list fails.
            if (!(specularComponents.Any(p => new SpecularComponent[] { SpecularComponent.SCI, SpecularComponent.SCE }.Contains(p))))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T("@Concerto29128C33-A250-4031-8E34-8A3D3E732DFA 正反射"));
            }

            // 紫外線強調が数値外の場合はCannotWriteTargetExceptionをスロー
            var uvCondition = comProp.GetProperties<UvCondition>(PropertyCode.UVCondition);
            // Passes when there is no UV property or every entry is None; a single other value
            // adds the UV label.
            if ((uvCondition.Any()) && (!uvCondition.All(p => p == UvCondition.None)))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T("@Concerto0AB5594F-99DD-433C-A30A-A2EEB1CEFB16 UV a*b* Brightness"));
            }

            // Calls SetSensor on the shared CM16dSensorAnalyzer.Instance returned by
            // SensorAnalyzer before it checks the target name.
            if (!SensorAnalyzer.SetSensor(sensor).IsValidText(target.Name.Value))
            {
                cannotWriteItems.Add(TheGlobalization.Default.T("@ConcertoC57B9BA9-D93A-4869-83E8-E22EA0D49CBA ターゲット名"));
            }

            // Second-stage problems are thrown with CanModifiedCause true, in contrast to the
            // first stage.
            if (cannotWriteItems.Any())
            {
                CannotWriteTargetException cannotWriteTargetException =
                    new CannotWriteTargetException(string.Empty) { CanModifiedCause = true };
                cannotWriteTargetException.AddCannotWriteItems(cannotWriteItems);
                throw cannotWriteTargetException;
            }

            // The method never returns false; a target that cannot be written is always reported
            // through CannotWriteTargetException.
            return true;
        }

        /// <summary>
        /// 分光データが取りえる値かいなか
        /// </summary>
        /// <param name="spectrums"></param>
        /// <param name="firmwareVersion"></param>
        /// <returns></returns>
        private bool CheckSpectrumValue(SpectrumCollection spectrums, DeviceFirmwareVersion firmwareVersion)
        {
            // A data set without spectra counts as acceptable.
            if (spectrums.Count == 0)
            {
                return true;
            }

            // The flag ends up true for a spectrum only if it holds at least one nonzero value and
            // every value lies between -10 and 250 inclusive; it is reset for each spectrum in
            // turn.
            var allValueIsZero = false;
            foreach (var spectrum in spectrums)
            {
                // Reset per spectrum, so a spectrum with Count 0 leaves it false and makes the
                // whole method return false.
                allValueIsZero = false;
                for (int i = 0; i < spectrum.Count; ++i)
                {
                    // Any nonzero value sets the flag; an all-zero spectrum such as [0, 0, 0]
                    // keeps it false and fails.
                    if (spectrum[i] != 0.00)
                    {
                        allValueIsZero = true;
                    }
                }

                // すべての値が0ではないケースで 各波長毎のスペクトルで -10% から 250% の間にない場合はエラー
                if (allValueIsZero)
                {
                    // The range pass runs only for spectra with a nonzero value; for example [5,
                    // 300] fails because 300 is above 250.
                    for (int i = 0; i < spectrum.Count; ++i)
                    {
                        // Both bounds are inclusive: -10.00 and 250.00 themselves pass.
                        if ((spectrum[i] < -10.00 || 250.00 < spectrum[i]))
                        {
                            allValueIsZero = false;
                            break;
                        }
                    }
                }

                // Stops at the first spectrum that fails, so the loop's final value is the result.
                if (!allValueIsZero)
                {
                    break;
                }
            }

            // True only when every spectrum passed; for example [5, 100] followed by [0, 20] gives
            // true.
            return allValueIsZero;
        }

        /// <summary>
        /// シャッターを閉じる
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public void CloseShutter(ISensor sensor)
        {
            // Always throws; this plugin offers no shutter control.
            throw new NotImplementedException();
        }
        
        /// <summary>
        /// 指定されたセンサー引数情報で機器に接続する
        /// </summary>
        /// <param name="arg">接続するための情報</param>
        /// <returns>設定されたセンサー情報</returns>
        public ISensor Connect(ISensorArg arg)
        {
            // Only WelrevelSensorException is caught and logged; every other exception leaves this
            // method unlogged.
            try
            {
                // Only SerialSensorArg is supported; any other argument type leaves sensorParam
                // null.
                var sensorParam = arg as SerialSensorArg;
                WelrevelAssert.Assert(sensorParam != null);

                // A null or empty COM port is rejected with ArgumentNullException. This is not a
                // WelrevelSensorException, so it passes through without being logged.
                if (string.IsNullOrEmpty(sensorParam.ComPort))
                {
                    throw new ArgumentNullException();
                }

                // Stored before the connection is attempted, so CurrentSensorArg reflects this
                // port even when the core call throws.
                this.CurrentSensorArg = sensorParam;
                // The full name selects the CM16dCore in the CM17d namespace; it receives only the
                // COM port string.
                var result = DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM16dCore.Connect(sensorParam.ComPort);

                return result;
            }
            catch (WelrevelSensorException ex)
            {
                // Only the message text is logged, not the stack trace.
                TheLogger.Error(ex.Message);
                // A bare rethrow keeps the original exception and its stack trace for the caller.
                throw;
            }
        }


        /// <summary>
        /// デモモードで接続する
        /// </summary>
        /// <param name="sensorMode">接続デモ用情報</param>
        public ISensor ConnectDemo(ISensorMode sensorMode)
        {
            // Demo connections need a SensorMode; any other ISensorMode leaves sensorParam null.
            SensorMode sensorParam = sensorMode as SensorMode;
            WelrevelAssert.Assert(sensorParam != null);

            // Uses the CM16dCore in the CM17d namespace, like Connect, and does not touch
            // CurrentSensorArg.
            return DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM16dCore.ConnectDemo(sensorParam);
        }

        /// <summary>
        /// センサを切換える場合に呼び出される。
        /// </summary>
        /// <param name="currentMeasurementCondition">現在の測定条件</param>
        public IMeasurementCondition ConvertMeasurementConditionForSensor(IMeasurementCondition currentMeasurementCondition)
        {
            // Switching sensors keeps the condition as the same instance, unchanged.
            return currentMeasurementCondition;
        }

        /// <summary>
        /// 親センサーから子センサーに、測定条件を同期する時に呼び出される。
        /// </summary>
        /// <param name="mainMesCnd">親センサーの測定条件</param>
        /// <param name="subMesCnd">子センサーに現在設定されている測定条件</param>
        /// <param name="outSubMesCond">子センサーに新しく設定する測定条件</param>
        public void ConvertMeasurementConditionForSubSensor(IMeasurementCondition mainMesCnd, IMeasurementCondition subMesCnd, out IMeasurementCondition outSubMesCond)
        {
            // The child gets a deep copy of the parent's condition, so later edits to either one
            // do not reach the other; the child's current condition subMesCnd is ignored.
            outSubMesCond = mainMesCnd.DeepClone();
        }

        /// <summary>
        /// 現在のセンサの測定条件を直前の測定条件に変換する。
        /// </summary>
        /// <param name="currentMeasurementCondition">現在選択されている測定条件</param>
        /// <param name="lastMeasurementCondition">直前の測定条件</param>
        /// <returns>直前の測定条件</returns>
        public IMeasurementCondition ConvertMeasurementConditionWithLastData(IMeasurementCondition currentMeasurementCondition, IMeasurementCondition lastMeasurementCondition)
        {
            // The last condition is ignored and the current instance is returned unchanged.
            return currentMeasurementCondition;
        }


        /// <summary>
        /// CCID初期化時に使用するデフォルトリストを生成
        /// </summary>
        /// <returns>生成したリスト</returns>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public DradeVio.Welrevel.Libs.Core.QC.ListItemCollection DefaultListItems() { throw new NotImplementedException(); }

        /// <summary>
        /// 標準照明を使用時に使用するデフォルトリストインスタンスの取得
        /// </summary>
        /// <param name="sensor">測定センサー</param>
        /// <returns>生成したリスト</returns>
        public DradeVio.Welrevel.Libs.Core.QC.ListItemCollection DefaultListItemsWithCurrentCondition(ISensor sensor)
        {
            // A new, empty collection is returned on every call.
            return new DradeVio.Welrevel.Libs.Core.QC.ListItemCollection();
        }

        /// <summary>
        /// 測定データの一部情報を編集する
        /// </summary>
        /// <param name="measuredData">編集対象の計測データ</param>
        /// <param name="measurementCondition">設定する測定条件</param>
        /// <returns>編集後の測定データ</returns>
        [SuppressMessage("Design", "CA1062:パブリック メソッドの引数は Null 以外であることを検証します", MessageId = "measurementCondition")]
        public MeasuredData EditMeasuredData(MeasuredData measuredData, IMeasurementCondition measurementCondition)
        {
            // 測定データのエディター
            var mesDataEditor = new MeasuredDataEditor();
            // Built before any edits, so measCompSCI below reflects the specular components the
            // data had on entry.
            var comProp = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);
            // Reading WindowFactory may create the factory; the cast always succeeds for the
            // reason given at that getter.
            var factory = this.WindowFactory as CM16dSensorWindowFactory;

            // The condition must be a CM16dMeasurementCondition, otherwise measCond is null and
            // the next line throws NullReferenceException.
            var measCond = measurementCondition as CM16dMeasurementCondition;

            // 測定領域の編集
            var measArea = factory.ConvertMeasurementArea(measCond.MeasurementArea);
            // Replaces the area property of measuredData in place with the converted value.
            mesDataEditor.ReplaceDataProperty(measuredData, measArea);

            // 正反射成分の編集
            var measCompSCI = comProp.GetProperties<SpecularComponent>(PropertyCode.SpecularComponent).ToList();
            // The converted list must hold at least one entry, because index 0 is read in the
            // single-value branch.
            var measSpecularComponents = factory.ConvertSpecularComponent(measCond.SpecularComponent).ToList();

            // With no existing specular entries, or when the condition converts to a single
            // component, the first converted value is written by itself.
            if (measCompSCI.Count == 0 || measSpecularComponents.Count == 1)
            {
                mesDataEditor.ReplaceDataProperty(measuredData, measSpecularComponents[0]);
            }
            else
            {
                for (int i = 0; i < measCompSCI.Count; i++)
                {
                    // Pairs old and new by position, so the converted list must be at least as
                    // long as the existing one; for example existing [SCI, SCE] with converted [X,
                    // Y] replaces SCI with X and SCE with Y.
                    mesDataEditor.ReplaceDataProperty(measuredData, measCompSCI[i], measSpecularComponents[i]);
                }
            }

            // 紫外線条件を削除
            mesDataEditor.RemoveDataProperty(measuredData, PropertyCode.UVCondition);

            // 3次基準を削除
            mesDataEditor.RemoveDataProperty(measuredData, PropertyCode.UvCut);

            // The same instance that was passed in, edited in place, is returned.
            return measuredData;
        }

        /// <summary>
        /// 使用可能なセンサーを取得する
        /// </summary>
        /// <returns>使用可能なセンサー情報リスト</returns>
        public IReadOnlyDictionary<ISensorArg, ISensorInfo> GetAvailableSensors(List<string> portNums)
        {
            // シリアル接続は自動認識しない
            return new Dictionary<ISensorArg, ISensorInfo>();
        }

        /// <summary>
        /// 特定のファームウェアに対応したカスタム指標表示値リストを取る
        /// </summary>
        /// <param name="firmwareVersion">バージョン取得の為のファームウェアを保持するクラス</param>
        [SuppressMessage("Design", "CA1062:パブリック メソッドの引数は Null 以外であることを検証します", MessageId = "firmwareVersion")]
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public List<SensorCustomIndexEnum> GetCustomIndexes(DeviceFirmwareVersion firmwareVersion)
        {
            // The firmware version is passed through unchanged; the list comes entirely from
            // CM16dCore.
            return CM16dCore.GetSensorCustomIndexes(firmwareVersion);
        }

        /// <summary>
        /// 初期の測定条件を作成します
        /// </summary>
        /// <returns>初期の測定条件</returns>
        public IMeasurementCondition GetDefaultMeasurementCondition()
        {
            // CM-16dの場合、8mm、正反射含む、SCIモードがデフォルト
            return new CM16dMeasurementCondition(CM17dConst.CM17dMeasurementAreaEnum.MAV, CM17dConst.CM17dSpecularComponentEnum.SCI_SCE, CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, false);
        }

        /// <summary>
        /// 測定条件編集コントロールの作成
        /// </summary>
        /// <param name="measuredData">編集対象の計測データ</param>
        /// <param name="canUseUvAdjust">UV条件調整が可能であるか</param>
        /// <param name="editItems">測定条件画面の操作可否設定(紫外線調整、反射/透過、照明/光源モード)</param>
        /// <param name="sensor">センサー情報</param>
        /// <param name="isUseOpacityAndHaze">不透明度とヘイズのデータを取得するかどうか</param>
        [SuppressMessage("Design", "CA1062:パブリック メソッドの引数は Null 以外であることを検証します", MessageId = "measuredData")]
        public IMeasurementConditionControlViewModel GetEditMeasurementConditionControlViewModel(
            MeasuredData measuredData, bool canUseUvAdjust, bool[] editItems, ISensor sensor = null, bool isUseOpacityAndHaze = true, DeviceFirmwareVersion firmwareVersion = null)
        {
            // Reading WindowFactory may create the factory; the cast always succeeds for the
            // reason given at that getter.
            var factory = this.WindowFactory as CM16dSensorWindowFactory;
            // measuredData must be non-null, since both the analyzer and the Traits read below use
            // it.
            var comProp = new MeasuredDataAnalyzer(this.SensorAnalyzer).SetMeasuredData(measuredData);
            // The view model starts from the condition stored in the data, not from a default
            // condition.
            var preMeasCnd = comProp.GetMeasurementConditionForEdit();

            // The optional sensor, opacity/haze flag and firmware version are forwarded as
            // received, together with the data's group trait type.
            return factory.CreateMeasurementConditionViewModel(preMeasCnd, comProp, editItems, canUseUvAdjust,
                sensor, isUseOpacityAndHaze, measuredData.Traits.Type, firmwareVersion);
        }

        /// <summary>
        /// カスタム指標の表示文字列取得
        /// </summary>
        /// <param name="sensorCustomIndex">カスタム指標情報</param>
        /// <param name="illuminant">照明光源名</param>
        public string GetSensorCustomIndexDispString(SensorCustomIndexEnum sensorCustomIndex, IlluminantEnum illuminant)
        {
            // The illuminant argument is ignored; the text depends only on the custom index.
            return sensorCustomIndex.DispString();
        }

        /// <summary>
        /// センサー公差データ生成処理IFを取得
        /// </summary>
        /// <returns>センサー公差データ生成処理IF</returns>
        [SuppressMessage("Design", "CA1024:プロパティはメソッドとして使用してはならないので対応")]
        public ISensorToleranceDataCreator GetSensorToleranceDataCreator()
        {
            // This plugin supplies no tolerance data creator, so callers receive null.
            return null;
        }

        /// <summary>
        /// testXMLファイルで使用されるNull文字列を複写せず、データが何もないものとして扱う文字列を配列で取得する
        /// </summary>
        /// <returns>Null値を含む配列で表した文字列のリスト</returns>
        [SuppressMessage("Design", "CA1002:Forms.Generic.List<T>ではなくIReadOnlyList等を使用する")]
        public string[] GetTreatAsEmptyStrings()
        {
            // An empty array, so no string is treated as empty data.
            return new string[] { };
        }

        /// <summary>
        /// 本体表示間隔の項目が存在するかどうか
        /// </summary>
        /// <returns>
        /// 存在するならTrue
        /// 存在しないならFalse
        /// </returns>
        public bool HasInstrumentDisplayInteval()
        {
            // Fixed answer: this plugin has no display interval item.
            return false;
        }

        /// <summary>
        /// 公差リストごとに点数制限を行うかどうか
        /// </summary>
        /// <param name="deviceFirmwareVersion">センサーのファームウェアバージョン</param>
        public bool HasUpperLimitListItemCountForTolerance(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            // Fixed answer for every firmware version; the argument is not read.
            return true;
        }

        /// <summary>
        /// 従属色用の下地差判定として遵守するホワイトキャリブレの設定が、測定条件と同一測定領域でなくても良いかどうか
        /// </summary>
        /// <param name="whiteMeasCond">ホワイトキャリブレの設定</param>
        /// <param name="currentMeasCond">測定条件</param>
        public bool IsSameMeasurementAreaForOpacity(IMeasurementCondition whiteMeasCond, IMeasurementCondition currentMeasCond)
        {
            // Fixed answer; neither condition argument is read.
            return true;
        }

        /// <summary>
        /// ジョブファイルを読み込む
        /// </summary>
        /// <param name="filePath">ジョブファイルのパス</param>
        /// <param name="info">ジョブファイルを読み込むセンサー情報</param>
        /// <param name="sensorObserverIlluminants">ジョブファイルを読み込むセンサーの使用可能観察照明条件</param>
        /// <param name="usableCharactors">ジョブファイルに表現可能な文字</param>
        /// <param name="userIlluminantInfoDocumentData">CX-3Dから取り込むユーザー照明情報のリスト</param>
        /// <param name="jobInfo">読込んだジョブ情報</param>
        /// <param name="isProtectedTarget">書込み禁止アイテムかどうか</param>
        [SuppressMessage("ワーニングの原因ソースとつづくソース", "1502:複雑すぎるステートメントを回避")]
        public void LoadJobFile(string filePath, ISensorInfo info, IEnumerable<SensorObserverIlluminant> sensorObserverIlluminants, string usableCharactors, List<SensorUserIlluminantInfo> userIlluminantInfoDocumentData, ref JobInfo jobInfo, ref bool isProtectedTarget)
        {
            // A new importer is created for each call; no state carries over between loads.
            AbstractJobFileImport importer = new CM16dJobFileImport();

            // jobInfo and isProtectedTarget are passed by ref, so their values after this call are
            // whatever the importer leaves in them.
            importer.ImportJobFile(filePath, info, sensorObserverIlluminants, usableCharactors, userIlluminantInfoDocumentData, ref jobInfo, ref isProtectedTarget);
        }

        /// <summary>
        /// 紫外線調整機能を持たないセンサーの場合に測定条件を調整する
        /// </summary>
        /// <param name="sensor">対象となるセンサー</param>
        /// <param name="measurementCondition">測定条件</param>
        [SuppressMessage("Globalization", "CA1303:リテラルは、ローカライズされたパラメーターとして渡してはなりません", Justification = "Excluded in the preprocessor.")]
        [SuppressMessage("ワーニングの原因ソースとつづくソース", "CA1801:パラメーター sensor には変数 \"returnsWithInitialAssignments,returnsWithMeaningfulAssignments\" という名前の参照されていない値があります")]
        public void ModifyMeasurementConditionForUvAdjustmentSensor(ISensor sensor, IMeasurementCondition measurementCondition)
        {
        }

        /// <summary>
        /// シャッターを開く
        /// </summary>
        [SuppressMessage("Design", "CA1065:NotImplementedExceptionを発生させるのは意図的")]
        public void OpenShutter(ISensor sensor)
        {
            // Always throws, though with NotSupportedException, whereas CloseShutter throws
            // NotImplementedException.
            throw new NotSupportedException();
        }


        /// <summary>
        /// 試料温度を保存するかどうか
        /// </summary>
        [SuppressMessage("Design", "CA1024:プロパティはメソッドとして使用してはならないので対応")]
        public bool IsUseSaveSampleTemperature { get { return false; } }

        /// <summary>
        /// ポインター画像を出力するかどうか
        /// </summary>
        [SuppressMessage("Design", "CA1024:プロパティはメソッドとして使用してはならないので対応")]
        public bool IsUseSavePointerImage { get { return false; } }


        /// <summary>
        /// Explicit interface implementation that forwards every argument unchanged; inside the
        /// class the call by name resolves to the public SaveJobFile.
        /// </summary>
        void ISensorPlugin.SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // jobInfo is passed on as an in argument, so the public method receives it read-only
            // as well.
            SaveJobFile(filePath, info, jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
        }

        /// <summary>
        /// ジョブファイル保存
        /// </summary>
        /// <param name="filePath">ジョブファイルのパス</param>
        /// <param name="info">ジョブファイルを保存するセンサー情報</param>
        /// <param name="jobInfo">保存するジョブ情報</param>
        /// <param name="isProtectedTarget">ターゲットが書き込み禁止かどうか</param>
        /// <param name="userIlluminantCollection">CX-3dで定義したユーザー定義照明データリスト</param>
        /// <param name="sensorUserIlluminantData">ユーザー定義照明データ</param>
        /// <exception cref="FileIOFailedException">ジョブファイルの保存に失敗しました。</exception>
        [SuppressMessage("Design", "CA1026:デフォルトのインデックスパラメーターは、使用され得る最適なパラメーターを示す必要がある")]
        [SuppressMessage("ワーニングの原因ソースとつづくソース", "CA1801:パラメーター jobInfo には変数 \"readonlyJobInfo\" という名前の参照されていない値があります")]
        public void SaveJobFile(string filePath, ISensorInfo info, in JobInfo jobInfo, bool isProtectedTarget, UserIlluminantCollection userIlluminantCollection, SensorUserIlluminantData sensorUserIlluminantData)
        {
            // A new exporter is created for each save, mirroring LoadJobFile.
            AbstractJobFileExport exporter = new CM16dJobFileExport();

            // All arguments are forwarded unchanged; any failure while writing the file surfaces
            // from the exporter.
            exporter.ExportJobFile(filePath, info, jobInfo, isProtectedTarget, userIlluminantCollection, sensorUserIlluminantData);
        }
        #endregion
        #endregion
    }
}
