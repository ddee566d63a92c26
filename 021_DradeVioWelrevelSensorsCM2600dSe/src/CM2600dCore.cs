/*
 * Connects to a color-measuring device over a serial port and adapts the shared series base class
 * to this one model. Connect opens the port and wraps it in a command runner. It then builds the
 * instance through the private constructor and runs setup, calibration-plate loading, the UV
 * availability scan and the firmware check in that order, retrying once on a sensor error. The
 * protected overrides give the base class fixed lists of supported types, areas, geometries and UV
 * conditions. The static Has and GetAvailable members describe capabilities without a connection.
 * One scan rebuilds the UV availability and GanzGrieser parameter dictionaries together, and later
 * calls read them lazily.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2600dを表す機能を提供します
    /// </summary>
    /// <example>
    ///	@startuml
    /// participant user
    /// database CM2600dCore
    /// database AbstractCM2600dSeries
    /// user -> CM2600dCore: Connect
    /// user <-- CM2600dCore: CM2600dCore
    /// user -> CM2600dCore: ReadMeasurementCondition
    /// CM2600dCore -> AbstractCM2600dSeries: Write
    /// CM2600dCore <-- AbstractCM2600dSeries
    /// user <-- CM2600dCore: measurementCondition
    /// @enduml
    /// </example>
    public class CM2600dCore : AbstractCM2600dSeries, ICM2600dCore
    {
        /// <summary>
        /// UV校正の測定条件が利用可能かどうかのリスト
        /// </summary>
        private Dictionary<(CM2600dConst.CM2600dMeasurementAreaEnum, CM2600dConst.CM2600dSpecularComponentEnum), bool> _availaibleUvMeasurementConditionList = null;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="serialCommandRunner">デバイスコマンドの実行制御を行うクラス</param>
        private CM2600dCore(DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.SerialCommandRunner serialCommandRunner) : base(serialCommandRunner)
        {
        }

        /// <summary>
        /// デバイスに接続する
        /// </summary>
        /// <param name="port">デバイスが接続されたポートの名称</param>
        /// <returns>接続されたデバイスの制御クラス</returns>
        /// <exception cref="WelrevelSensorException">デバイスの設定に失敗した場合</exception>
        /// <exception cref="System.IO.IOException">指定されたポートを開けない場合</exception>
        /// <exception cref="System.ArgumentException">指定された文字列が形式と一致しない場合</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">指定されたポートが見つからない場合</exception>
        /// <exception cref="System.IO.IOException">指定されたポートでエラーが生じた場合</exception>
        public static CM2600dCore Connect(string port)
        {
            TheLogger.AnalyseDebug("");

            // The short overload fixes the link at 9600 baud, no parity, 8 data bits, one stop
            // bit, RequestToSend handshake and the default receive timeout. Retry stays on through
            // the optional parameter's default of true.
            return Connect(port, 9600,
                Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity.None,
                8,
                Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits.One,
                Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake.RequestToSend,
                DEFAULT_RECEIVE_TIMEOUT_MSEC);
        }

        /// <summary>
        /// デバイスに接続する
        /// </summary>
        /// <param name="port">デバイスが接続されたポートの名称</param>
        /// <param name="baudrate">ポートの通信速度</param>
        /// <param name="parity">パリティ方式</param>
        /// <param name="dataBits">データビット長</param>
        /// <param name="stopBits">ストップビット長</param>
        /// <param name="handshake">フロー制御方式</param>
        /// <param name="receiveTimeoutMsec">受信タイムアウト時間[ms]</param>
        /// <param name="retryFlg">リトライ可否[true:リトライあり,false:なし]</param>
        /// <returns>接続されたデバイスの制御クラス</returns>
        /// <exception cref="WelrevelSensorException">デバイスの設定に失敗した場合</exception>
        /// <exception cref="System.IO.IOException">指定されたポートを開けない場合</exception>
        /// <exception cref="System.ArgumentException">指定された文字列が形式と一致しない場合</exception>
        /// <exception cref="System.ArgumentOutOfRangeException">指定されたポートが見つからない場合</exception>
        /// <exception cref="System.IO.IOException">指定されたポートでエラーが生じた場合</exception>
        public static CM2600dCore Connect(string port, int baudrate,
            Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Parity parity, int dataBits, Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.StopBits stopBits, Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial.Handshake handshake, int receiveTimeoutMsec = DEFAULT_RECEIVE_TIMEOUT_MSEC, bool retryFlg = true) //Connectできるまでのリトライ
        {
            TheLogger.AnalyseDebug("");

            // A zero or negative timeout is rejected before any port is created or opened.
            WelrevelAssert.Assert(receiveTimeoutMsec > 0);

            // Both locals start as null so the catch block can pass whatever exists so far to
            // CallDispose. If the port constructor or Open throws, cm2600dCore is still null
            // there.
            CM2600dCore cm2600dCore = null;
            Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial serial = null;
            try
            {
                bool autoUpdateSerialName = true; //機能影響が出ない場合に自動変更する
                serial = new Welrevel.Libs.Sensor.SerialCommandRunner.Platforms.Windows.Serial(port, baudrate, parity, dataBits, stopBits, handshake, autoUpdateSerialName);
                // The port is opened before the command runner is built around it, so SetUp and
                // the later steps work on an open link.
                serial.Open();

                TheLogger.AnalyseDebug("");

                cm2600dCore = new CM2600dCore(
                    new DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner.SerialCommandRunner(serial, receiveTimeoutMsec)
                    );

                // Setup runs first, and the plate loading, UV scan and firmware check below act on
                // the set-up instance. A WelrevelSensorException from any of these four calls
                // leads to the catch block and its single retry.
                cm2600dCore.SetUp();

                cm2600dCore.SetPropertyWhiteCalibrationPlateIdAndData();
                // Filling the UV availability and GG parameter dictionaries here means
                // GetAvailableUvMeasurementCondition normally finds them ready instead of scanning
                // on its first call.
                cm2600dCore.RefreshAvalaibleUvMeasurementCondition();

                // The boolean result is not used here; only an exception thrown by this call stops
                // the connection from being returned.
                cm2600dCore.IsPassedFirmwareVersion();

                return cm2600dCore;
            }
            catch (WelrevelSensorException)
            {
                // Releases the partly built instance and the port before retrying or rethrowing,
                // so the retry starts by opening the port anew. Either argument may still be null,
                // depending on where the failure happened.
                AbstractCM2600dSeries.CallDispose(cm2600dCore, serial);

                // Only one retry is made: the nested call passes retryFlg false, so a second
                // WelrevelSensorException is rethrown to the caller. Exceptions of other types are
                // not caught here and are not retried.
                if (retryFlg)
                {
                    return Connect(port, baudrate, parity, dataBits, stopBits, handshake, receiveTimeoutMsec, false);
                }

                throw;
            }
        }

        /// <summary>
        /// 利用可能な正反射成分を取得する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<SpecularComponent> GetAvailableSpecularComponents()
        {
            // Fixed array built on each call; being static, it needs no connected device, unlike
            // the protected Usable lists.
            return new SpecularComponent[] { Libs.Core.Property.SpecularComponent.SCI, Libs.Core.Property.SpecularComponent.SCE };
        }

        /// <summary>
        /// 利用可能なUV光源条件を取得する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<UvCondition> GetAvailableUvConditions()
        {
            // Three conditions are advertised here, while GetUsableUvConditions also yields Cut;
            // the two lists are independent.
            return new UvCondition[] { Libs.Core.Property.UvCondition.Full, Libs.Core.Property.UvCondition.Cut400, Libs.Core.Property.UvCondition.Adjust };
        }

        /// <summary>
        /// 利用可能な幾何を取得する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<Geometry> GetAvailableGeometries()
        {
            // Returns an empty sequence, although GetUsableGeometries yields two geometries for
            // the connected instance.
            return Enumerable.Empty<Geometry>();
        }

        /// <summary>
        /// 利用可能なOpacity背景条件を取得する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<OpacityBacking> GetAvailableOpacityBackings()
        {
            // Both backings are offered; a new array is returned on each call.
            return new OpacityBacking[] { OpacityBacking.BlackBack, OpacityBacking.WhiteBack };
        }

        /// <summary>
        /// 利用可能なHaze背景条件を取得する
        /// </summary>
        /// <returns></returns>
        public static IEnumerable<HazeBacking> GetAvailableHazeBackings()
        {
            // Returns an empty sequence, so no haze backing is offered.
            return Enumerable.Empty<HazeBacking>();
        }

        /// <summary>
        /// サポートされている測定モードのリストを取得する
        /// </summary>
        /// <returns>サポートされている測定モードのリスト</returns>
        protected override IEnumerable<MeasuredType> GetUsableMeasuredTypes()
        {
            // Iterator method: Reflectance is the only type yielded, and the sequence is produced
            // afresh on each enumeration.
            yield return MeasuredType.Reflectance;
        }

        /// <summary>
        /// サポートされている測定エリアのリストを取得する
        /// </summary>
        /// <returns>サポートされている測定エリアのリスト</returns>
        protected override IEnumerable<MeasurementArea> GetUsableMeasurementAreas()
        {
            // Two areas are yielded; GetGeometry below maps exactly these two to the Mav and Sav
            // results.
            yield return Libs.Core.Property.MeasurementArea.MAV_8mm;
            yield return Libs.Core.Property.MeasurementArea.SAV_3mm;
        }

        /// <summary>
        /// サポートされている測定幾何条件のリストを取得する
        /// </summary>
        /// <returns>サポートされている測定幾何のリスト</returns>
        protected override IEnumerable<Geometry> GetUsableGeometries()
        {
            // Two geometries are yielded, matching the two specular components used elsewhere in
            // this class.
            yield return Geometry.Geo_di8;
            yield return Geometry.Geo_de8;
        }

        /// <summary>
        /// サポートされている測定UV条件のリストを取得する
        /// </summary>
        /// <returns>サポートされている測定UV条件のリスト</returns>
        protected override IEnumerable<UvCondition> GetUsableUvConditions()
        {
            // Four conditions are yielded, including Cut, which the static
            // GetAvailableUvConditions does not list.
            yield return Libs.Core.Property.UvCondition.Full;
            yield return Libs.Core.Property.UvCondition.Cut400;
            yield return Libs.Core.Property.UvCondition.Adjust;
            yield return Libs.Core.Property.UvCondition.Cut;
        }

        /// <summary>
        /// サポートされているGloss測定条件のリストを取得する
        /// </summary>
        /// <returns>サポートされているGloss測定条件のリスト</returns>
        protected override bool IsUsableGross()
        {
            // Gloss usability is not fixed here; it delegates to HasGloss, so it follows whatever
            // that reports.
            return HasGloss();
        }

        /// <summary>
        /// 白色校正モードを取得するメソッド
        /// </summary>
        /// <returns></returns>
        protected override int CalEnabledOn()
        {
            // Returned as a constant bit pattern on every call; nothing in this class computes or
            // alters it.
            return 0b_0100_0101_0111;
        }

        /// <summary>
        /// 測定条件を取得するメソッド
        /// </summary>
        /// <param name="measuredData"></param>
        /// <returns></returns>
        protected override IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
        {
            // Condition extraction from measured data is delegated to the analyzer singleton; this
            // class adds no parsing of its own.
            return CM2600dSensorAnalyzer.Instance.GetMeasurementCondition(measuredData);
        }

        /// <summary>
        /// 標準面利用可否を取得する
        /// </summary>
        /// <returns></returns>
        public static bool HasUserCalibration()
        {
            // Constant answer; no device query is made.
            return true;
        }

        /// <summary>
        /// 標準面プレート識別利用可否を取得する
        /// </summary>
        /// <returns></returns>
        public static bool HasUserCalibrationPlateID()
        {
            // Constant answer; no device query is made.
            return false;
        }

        /// <summary>
        /// Bluetooth通信利用可否を取得する
        /// </summary>
        /// <returns></returns>
        public static bool HasBlutoothConnect()
        {
            // Constant answer; no device query is made.
            return false;
        }

        /// <summary>
        /// デバイスの測定条件を設定する
        /// 受け取った測定条件をdeviceSetに値がセットする
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <exception cref="WelrevelException">測定条件取得に失敗した場合</exception>
        /// <exception cref="ConnectFailedWelrevelException">不正な値が設定された場合</exception>
        /// <exception cref="UnknowSensorException">不明な値が設定された場合</exception>
        public override void SetMeasurementCondition(IMeasurementCondition measurementCondition)
        {
            // The as-cast yields null for any other IMeasurementCondition implementation, and the
            // assert fails on that before any field is read.
            CM2600dMeasurementCondition cm2600dMeasurementCondition = measurementCondition as CM2600dMeasurementCondition;

            WelrevelAssert.Assert(cm2600dMeasurementCondition != null);

            // The five condition fields are passed to the shared routine in this fixed order:
            // area, specular component, UV condition, UV cut, mode.
            SetMeasurementConditionMain(cm2600dMeasurementCondition.MeasurementArea,
                cm2600dMeasurementCondition.SpecularComponent, cm2600dMeasurementCondition.UvCondition,
                cm2600dMeasurementCondition.UvCut, cm2600dMeasurementCondition.MeasCondMode);

        }

        /// <summary>
        /// 機種コードを取得する
        /// </summary>
        /// <returns>機種コード</returns>
        public override CM2600dConst.CM2600dInstrumentCodeEnum GetInstrumentCode()
        {
            // Fixed code, returned without querying the device.
            return CM2600dConst.CM2600dInstrumentCodeEnum.CM2600d;
        }

        /// <summary>
        /// センサ標準カテゴリの一覧を取得する。
        /// CM2600系全機種 ： d/d8
        /// </summary>
        /// <returns>センサ標準カテゴリの一覧</returns>
        public static IEnumerable<SensorCategory> GetSensorCategories()
        {
            // A new list with the single d8 category is built on each call, so a caller that
            // changes it does not affect later results.
            List<SensorCategory> list = new List<SensorCategory>()
            {
                SensorCategory.SensorCategory_d8,
            };
            return list;
        }

        /// <summary>
        /// 利用可能なファームウェアバージョンを取得する
        /// </summary>
        /// <param name="deviceFirmwareVersion">センサに保存されているファームウェアバージョン</param>
        /// <returns></returns>
        protected override bool UsableByFirmwareVersion(DeviceFirmwareVersion deviceFirmwareVersion)
        {
            // Versions below 1.42.0 are unusable. For example, 1.41.9 compares lower and gives
            // false, while 1.42.0 itself and 2.0.0 give true.
            if (deviceFirmwareVersion.CompareTo(new DeviceFirmwareVersion(1, 42, 0)) < 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// デバイスの名称(型式)を取得する
        /// </summary>
        /// <param name="idrCommand">装置ステータス取得コマンド</param>
        /// <returns>デバイスの名称</returns>
        internal override DeviceModel GetDeviceName(IDR_Command idrCommand)
        {
            // Any product code in the status reply other than 3 raises
            // ConnectFailedSensorException with a localized message, so no model name is returned
            // for it.
            if (idrCommand.Recv_ProductName.Value != 3) 
            {
                throw new ConnectFailedSensorException(TheGlobalization.Default.T("E_PRODUCTNAME"));
            }
            // A fixed model name is returned once the product code check passes.
            return new DeviceModel("CM-2600d");
        }

        /// <summary>
        /// センサの性能を決める
        /// </summary>
        /// <returns></returns>
        protected override SensorCapability DecideCapability()
        {
            // Only the capabilities this device supports are set to true; members not named here
            // keep whatever default SensorCapability gives them.
            return new SensorCapability
            {
                DarkCalibration = true,
                WhiteCalibration = true,
                BothWhiteAndUserCalibration = true,
                MeasureReflectance = true,
                RemoteMeasurement = true,
                MeasurementCondition = true,
                ReadTarget = true,
                WriteTarget = true,
                DeleteTargetAll = true,
                ReadSample = true,
                UvAdjustment = true,
                UserCalibration = true,
                PeriodicalCalibrationSetting = true,
                CanOperateInTriggerMode = true,
            };
        }

        /// <summary>
        /// MeasurementCondition依存機能のSensorCapabilityを作成する
        /// </summary>
        /// <returns></returns>
        protected override ISensorCapabilityOnDeviceCondition CreateSensorCapabilityOnDeviceCondition()
        {
            // A fresh instance is created on each call; nothing is cached or shared between calls.
            return new SensorCapabilityOnDeviceCondition();
        }

        /// <summary>
        /// デバイスの測定条件取得する
        /// 
        /// </summary>
        /// <returns>測定条件</returns>
        /// <exception cref="WelrevelException">測定条件取得に失敗した場合</exception>
        /// <exception cref="ConnectFailedWelrevelException">不正な値が検出された場合</exception>
        /// <exception cref="UnknowSensorException">不明な値が検出された場合</exception>
        public override IMeasurementCondition ReadAndGetMeasurementCondition()
        {
            // The result is built from the instance's current properties only after the device
            // read and the status update have run, so the order of these three steps matters.
            ReadMeasurementConditionFromSensor();

            UpdateSensorStatus();

            return new CM2600dMeasurementCondition(MeasurementArea, SpecularComponent, UvCondition, UvCut, MeasCondMode);
        }

        /// <summary>
        /// デバイスに測定条件を設定値した場合に、
        /// 本体画面の表示の同期も取るために鼓動させるなどのメソッド用
        /// </summary>
        /// <param name="measurementCondition"></param>
        public override void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
            // Same cast-and-assert guard as SetMeasurementCondition: any other condition type
            // fails the assert.
            CM2600dMeasurementCondition cm2600dMeasurementCondition = measurementCondition as CM2600dMeasurementCondition;

            WelrevelAssert.Assert(cm2600dMeasurementCondition != null);

            // Only the property-side update is called here; unlike SetMeasurementCondition, this
            // does not go through SetMeasurementConditionMain.
            UpdateMeasurementConditionDataProperty(cm2600dMeasurementCondition.MeasurementArea, cm2600dMeasurementCondition.SpecularComponent, cm2600dMeasurementCondition.UvCondition, cm2600dMeasurementCondition.UvCut, cm2600dMeasurementCondition.MeasCondMode);
        }

        /// <summary>
        /// UV校正の測定条件が利用可能かどうかのリストを取得する
        /// </summary>
        /// <returns></returns>
        public Dictionary<(CM2600dConst.CM2600dMeasurementAreaEnum, CM2600dConst.CM2600dSpecularComponentEnum), bool> GetAvailableUvMeasurementCondition()
        {
            // Lazy fill: a null field triggers a full scan of the device, which Connect normally
            // has already run.
            if (_availaibleUvMeasurementConditionList == null)
            {
                RefreshAvalaibleUvMeasurementCondition();
            }

            // The cached dictionary itself is returned, so a caller that changes it alters what
            // later calls see until the next refresh replaces it.
            return _availaibleUvMeasurementConditionList;
        }

        /// <summary>
        /// 必要に応じて、引数で受け取った測定データを変更し、新しく作成して返す
        /// </summary>
        /// <param name="data">測定データ</param>
        /// <returns>測定エリアが異なる場合は、変更後の値を格納した新しい測定データを返す</returns>
        public override MeasuredData ModifyMeasuredDataIfNeed(MeasuredData data)
        {
            // The rebuilder wraps the incoming data. When no property change is registered below,
            // Build is still called and its result is returned.
            PropertyModifyMeasuredDataRebuilder propertyModifyDataRebuilder =
                new PropertyModifyMeasuredDataRebuilder(data, DataAttribute.Measured);

            if (data.HasSpectrumData())
            {
                // Only the first spectrum's measurement-area property is inspected; the
                // replacement below is then applied to spectrum and color data together.
                if (data.Spectrums.First().Properties.TryGetValue(PropertyCode.MeasurementArea, out IProperty wantData))
                {
                    if (wantData is MeasurementArea myMAV_SAV)
                    {
                        // The expected area is derived from this instance's MeasurementArea and
                        // sensor info. For example, data tagged SAV_3mm while the derived area is
                        // MAV_8mm gets MAV_8mm written in; equal values leave the data unchanged.
                        if (myMAV_SAV.Value != CM2600dDataPropertyCreator.GetMeasurementArea(this.MeasurementArea, Info as SensorInfo).Value)
                        {
                            propertyModifyDataRebuilder.SetModifyPropertyForSpectrumAndColorData(wantData, CM2600dDataPropertyCreator.GetMeasurementArea(this.MeasurementArea, Info as SensorInfo));
                        }
                    }
                }
            }

            return propertyModifyDataRebuilder.Build();
        }


        /// <summary>
        /// UV校正の測定条件が利用可能かどうかのリストを再作成する
        /// </summary>
        public void RefreshAvalaibleUvMeasurementCondition()
        {
            TheLogger.AnalyseDebug("");

            // Both dictionaries are replaced, not cleared, so a reference obtained earlier from
            // GetAvailableUvMeasurementCondition keeps its old contents.
            _availaibleUvMeasurementConditionList = new Dictionary<(CM2600dConst.CM2600dMeasurementAreaEnum, CM2600dConst.CM2600dSpecularComponentEnum), bool>();

            _ggParameterConditionList = new Dictionary<(CM2600dConst.CM2600dSpecularComponentEnum, CM2600dConst.CM2600dMeasurementAreaEnum), IGGOutputParameter>();

            IGGOutputParameter nullOutput = NullGGOutputParameter.GetNullGGOutput;

            foreach (CM2600dConst.CM2600dSpecularComponentEnum cm2600dSpecularComponent in Enum.GetValues(typeof(CM2600dConst.CM2600dSpecularComponentEnum)))
            {
                // SCI_SCE is skipped, so every key pairs an area with a single specular component.
                // Each remaining component is tried with every area enum value.
                if (cm2600dSpecularComponent != CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
                {
                    foreach (CM2600dConst.CM2600dMeasurementAreaEnum cm2600dMeasurementArea in Enum.GetValues(typeof(CM2600dConst.CM2600dMeasurementAreaEnum)))
                    {
                        try
                        {
                            // Only the adjustment mode is used; both arrays are discarded. A
                            // NoDataSensorException here skips the Add and marks the pair
                            // unavailable in the catch block.
                            GetUvAdjustData(cm2600dMeasurementArea, cm2600dSpecularComponent, out CM2600dConst.CM2600dUvAdjustmentModeEnum cm2600dUvAdjustmentMode, out double[] _, out double[] _);
                            _availaibleUvMeasurementConditionList.Add((cm2600dMeasurementArea, cm2600dSpecularComponent), true);

                            // Only GanzGrieser mode stores real parameters. Any other mode stores
                            // the null GG output, so every scanned pair still gets a GG entry.
                            if (cm2600dUvAdjustmentMode == CM2600dConst.CM2600dUvAdjustmentModeEnum.GanzGrieser)
                            {
                                GetGanzGrieserParameter(cm2600dMeasurementArea, cm2600dSpecularComponent, out double[] ggParameter);

                                // Elements 0 to 6 of the returned array are passed in order as the
                                // seven GG parameters.
                                nullOutput = new GGOutputParameter(ggParameter[0], ggParameter[1], ggParameter[2], ggParameter[3], ggParameter[4], ggParameter[5], ggParameter[6]);
                                _ggParameterConditionList.Add((cm2600dSpecularComponent, cm2600dMeasurementArea), nullOutput);
                            }
                            else
                            {
                                _ggParameterConditionList.Add((cm2600dSpecularComponent, cm2600dMeasurementArea), (IGGOutputParameter)NullGGOutputParameter.GetNullGGOutput);
                            }
                        }
                        catch (NoDataSensorException)
                        {
                            // The indexer is used instead of Add because the pair may already hold
                            // true: GetUvAdjustData can succeed and GetGanzGrieserParameter then
                            // raise NoDataSensorException. In that case the GG entry was never
                            // added, so the Add on the next line cannot collide.
                            _availaibleUvMeasurementConditionList[(cm2600dMeasurementArea, cm2600dSpecularComponent)] = false;
                            _ggParameterConditionList.Add((cm2600dSpecularComponent, cm2600dMeasurementArea), (IGGOutputParameter)NullGGOutputParameter.GetNullGGOutput);
                            continue;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// ListItemコードのリストを作成
        /// </summary>
        /// <returns>ListItemコードのリスト</returns>
        public override List<ListItemCode> GetListItemCodes(EnvironmentCondition_ColorSpaceEnum colorSpace)
        {
            // Color spaces not matched by either switch return an empty list.
            List<ListItemCode> list = new List<ListItemCode>();

            // The first switch picks the value columns for the color space; the second appends
            // TargetName afterwards, so it always comes last.
            switch (colorSpace)
            {
                // Lab_E
                case EnvironmentCondition_ColorSpaceEnum.Lab_E:
                    list.Add(ListItemCode.Lab_L);
                    list.Add(ListItemCode.Lab_a);
                    list.Add(ListItemCode.Lab_b);
                    list.Add(ListItemCode.Delta_E1976);
                    break;
                // LCh_E
                case EnvironmentCondition_ColorSpaceEnum.LCh_E:
                    list.Add(ListItemCode.Lab_L);
                    list.Add(ListItemCode.LCh_C);
                    list.Add(ListItemCode.LCh_h);
                    list.Add(ListItemCode.Delta_E1976);
                    break;
                // LCh_CMC1:1_1
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1:
                // Both CMC ratios share one list, ending in CMC_lc.
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1:
                    list.Add(ListItemCode.Lab_L);
                    list.Add(ListItemCode.LCh_C);
                    list.Add(ListItemCode.LCh_h);
                    list.Add(ListItemCode.CMC_lc);
                    break;
                // XYZ
                case EnvironmentCondition_ColorSpaceEnum.XYZ:
                    list.Add(ListItemCode.XYZ_X);
                    list.Add(ListItemCode.XYZ_Y);
                    list.Add(ListItemCode.XYZ_Z);
                    break;
                // LCh_CIE94
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
                    list.Add(ListItemCode.Lab_L);
                    list.Add(ListItemCode.LCh_C);
                    list.Add(ListItemCode.LCh_h);
                    list.Add(ListItemCode.Delta_E94);
                    break;
                // HunterLab
                case EnvironmentCondition_ColorSpaceEnum.HunterLab:
                    list.Add(ListItemCode.LabHunter_L);
                    list.Add(ListItemCode.LabHunter_a);
                    list.Add(ListItemCode.LabHunter_b);
                    list.Add(ListItemCode.Delta_EHunter);
                    break;
                // Yxy
                case EnvironmentCondition_ColorSpaceEnum.Yxy:
                    list.Add(ListItemCode.XYZ_Y);
                    list.Add(ListItemCode.xy_x);
                    list.Add(ListItemCode.xy_y);
                    break;
                // WI_ASTM_E313	
                case EnvironmentCondition_ColorSpaceEnum.WI_ASTM_E313:
                    list.Add(ListItemCode.WI_ASTM_E313_73);
                    break;
                // WI_CIE	
                case EnvironmentCondition_ColorSpaceEnum.WI_CIE:
                    list.Add(ListItemCode.WI_CIE1982);
                    break;
                // YI_ASTM_E313
                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_E313:
                    list.Add(ListItemCode.YI_ASTM_E313_73);
                    break;
                // YI_ASTM_D1925
                case EnvironmentCondition_ColorSpaceEnum.YI_ASTM_D1925:
                    list.Add(ListItemCode.YI_ASTM_D1925);
                    break;
                // B_ISO_2470	
                case EnvironmentCondition_ColorSpaceEnum.B_ISO_2470:
                    list.Add(ListItemCode.Brightness_ISO_2470);
                    break;
                // WG_TVGG
                case EnvironmentCondition_ColorSpaceEnum.WG_TVGG:
                    // This space combines the CIE whiteness and E313 yellowness items, in that
                    // order.
                    list.Add(ListItemCode.WI_CIE1982);
                    list.Add(ListItemCode.YI_ASTM_E313_73);
                    break;
                // WI_Tint_CIE
                case EnvironmentCondition_ColorSpaceEnum.WI_Tint_CIE:
                    list.Add(ListItemCode.WI_CIE1982);
                    list.Add(ListItemCode.Tint_CIE);
                    break;
                // Lab_CIE00
                case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
                    list.Add(ListItemCode.Lab_L);
                    list.Add(ListItemCode.Lab_a);
                    list.Add(ListItemCode.Lab_b);
                    list.Add(ListItemCode.Delta_E00);
                    break;
                // LCh_CIE00
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
                    list.Add(ListItemCode.Lab_L);
                    list.Add(ListItemCode.LCh_C);
                    list.Add(ListItemCode.LCh_h);
                    list.Add(ListItemCode.Delta_E00);
                    break;
            }

            // TargetName is appended only for these seven spaces. HunterLab, although it lists
            // Delta_EHunter, gets none, and neither do XYZ, Yxy or the index spaces.
            switch (colorSpace)
            {
                case EnvironmentCondition_ColorSpaceEnum.Lab_E:
                case EnvironmentCondition_ColorSpaceEnum.LCh_E:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC1_1:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CMC2_1:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE94:
                case EnvironmentCondition_ColorSpaceEnum.Lab_CIE00:
                case EnvironmentCondition_ColorSpaceEnum.LCh_CIE00:
                    list.Add(ListItemCode.TargetName);
                    break;
            }

            return list;
        }

        /// <summary>
        /// 指定測定条件から幾何を取得
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <returns>幾何</returns>
        internal override TDS_SpecularComponentEnum GetGeometry(MeasuredData measuredData)
        {
            CM2600dSensorAnalyzer cM2600DSensorAnalyzer = CM2600dSensorAnalyzer.Instance;

            // MavSci is the fallback when no area is found, when the area is neither SAV_3mm nor
            // MAV_8mm, or when neither SCI nor SCE appears.
            TDS_SpecularComponentEnum tdsSpecularComponent = TDS_SpecularComponentEnum.MavSci;

            bool bMav = false;
            bool bSav = false;
            bool bSci = false;
            bool bSce = false;

            IEnumerable<MeasurementAreaEnum> measurementAreas =
                cM2600DSensorAnalyzer.GetProperties<MeasurementArea>(
                    measuredData, PropertyCode.MeasurementArea
                ).Select(x => x.Value);

            if (measurementAreas.Any())
            {
                // With several areas present, only the one with the largest enum value is used, so
                // at most one of bMav and bSav becomes true.
                MeasurementAreaEnum measurementArea = measurementAreas.Max();

                switch (measurementArea)
                {
                    case MeasurementAreaEnum.SAV_3mm:
                        bSav = true;
                        break;
                    case MeasurementAreaEnum.MAV_8mm:
                        bMav = true;
                        break;
                    default:
                        break;
                }
            }

            // Every specular component in the data is scanned, so data holding both SCI and SCE
            // sets both flags.
            foreach (SpecularComponentEnum specularComponent in
                cM2600DSensorAnalyzer.GetProperties<SpecularComponent>(
                    measuredData, PropertyCode.SpecularComponent
                ).Select(x => x.Value)
                )
            {
                switch (specularComponent)
                {
                    case SpecularComponentEnum.SCI:
                        bSci = true;
                        break;
                    case SpecularComponentEnum.SCE:
                        bSce = true;
                        break;
                    default:
                        break;
                }
            }

            // For example, areas {MAV_8mm} with components {SCI, SCE} give MavSciSce, and
            // {SAV_3mm} with only SCE gives SavSce. SAV_3mm with no component matches no branch
            // and keeps MavSci.
            if (bMav)
            {
                if (bSci && bSce)
                {
                    tdsSpecularComponent = TDS_SpecularComponentEnum.MavSciSce;
                }
                else if (bSci && !bSce)
                {
                    tdsSpecularComponent = TDS_SpecularComponentEnum.MavSci;
                }
                else if (!bSci && bSce)
                {
                    tdsSpecularComponent = TDS_SpecularComponentEnum.MavSce;
                }
            }
            else if (bSav)
            {
                if (bSci && bSce)
                {
                    tdsSpecularComponent = TDS_SpecularComponentEnum.SavSciSce;
                }
                else if (bSci && !bSce)
                {
                    tdsSpecularComponent = TDS_SpecularComponentEnum.SavSci;
                }
                else if (!bSci && bSce)
                {
                    tdsSpecularComponent = TDS_SpecularComponentEnum.SavSce;
                }
            }
            return tdsSpecularComponent;
        }

        /// <summary>
        /// 指定測定条件からUV条件を取得
        /// </summary>
        /// <param name="measuredData">測定データ</param>
        /// <returns>UV条件</returns>
        internal override TDS_MeasUVEnum GetUvCondition(MeasuredData measuredData)
        {
            CM2600dSensorAnalyzer cM2600DSensorAnalyzer = CM2600dSensorAnalyzer.Instance;

            TDS_MeasUVEnum tdsUvCondition = TDS_MeasUVEnum.Normal;

            // Values are read under PropertyCode.UvCut but typed as UvCondition, so the cut
            // setting decides the result.
            IEnumerable<UvConditionEnum> uvConditions = cM2600DSensorAnalyzer.GetProperties<UvCondition>
                (measuredData, PropertyCode.UvCut).Select(x => x.Value);

            // Adjust takes precedence over any cut: {Cut400, Adjust} gives Adjust, {Full, Cut}
            // gives Cut, and an empty or Full-only set gives Normal.
            if (uvConditions.Contains(UvConditionEnum.Adjust))
            {
                tdsUvCondition = TDS_MeasUVEnum.Adjust;
            }
            else if (uvConditions.Any(p => new UvConditionEnum[] { UvConditionEnum.Cut400, UvConditionEnum.Cut }.Contains(p)))
            {
                tdsUvCondition = TDS_MeasUVEnum.Cut;
            }
            else
            {
                tdsUvCondition = TDS_MeasUVEnum.Normal;
            }
            return tdsUvCondition;
        }

        #region センサ固有関数押し付け追加
        /// <summary>
        /// These explicit ISensor members forward to the same-named members of this class or its
        /// base. The in modifiers pass arguments read-only by reference and add no logic of their
        /// own.
        /// </summary>
        void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data) { SetWhiteCalibrationData(condition, whiteCalId, data); }
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data) { SetUserCalibrationData(condition, userCalId, data); }
        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo) { ReadJobInfo(jobNum, out jobInfo); }
        void ISensor.ClearJobInfo(in int jobNum) { ClearJobInfo(jobNum); }
        void ISensor.WriteJobHeader(in JobInfo jobInfo) { WriteJobHeader(jobInfo); }
        void ISensor.WriteJobStep(int jobNum, in IJobStep step) { WriteJobStep(jobNum, step); }
        void ISensor.WriteJobImage(int jobNum, in JobImage image) { WriteJobImage(jobNum, image); }
        #endregion
    }
}
