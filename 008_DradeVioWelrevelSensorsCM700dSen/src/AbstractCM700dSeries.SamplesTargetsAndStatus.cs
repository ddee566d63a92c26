/*
 * Handles the CM-700d series' sample and target storage, status and calibration queries, device
 * identification and response-code handling. Device operations typically build a command object,
 * fill its Send_ fields, run it synchronously through _serialCommandRunner, then pass the ASCII
 * response code to CommandResponseValidate. That method first runs any warning action mapped to
 * the code and then throws a located copy of any exception mapped to it. Reads loop over counts
 * held in fields such as _measurementDataCount, _standardDataCount and _maximumSaveDataLimit after
 * a status refresh. Finder, user-illuminant and instrument-initialization members throw
 * NotSupportedException for this series.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.Resources;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// CM-700d/CM-700d-S/CM-720dセンサ共用基底クラス.
    /// </summary>
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        /// <summary>
        /// ターゲットを削除する
        /// </summary>
        /// <param name="targetNumber">削除対象ターゲット番号</param>
        [Execute]
        public void DeleteTarget(int targetNumber)
        {
            // The target number goes into the TDD command before Execute, because the runner sends
            // the command's Send_ values and fills its Recv_ values in place.
            var command = new TDD_Command();
            command.Send_TargetNo.Value = targetNumber;
            _serialCommandRunner.Execute(command);
            if (command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) ==
                CM700dConst.RES_OK) return;
            // Any warning flag mapped to this response code is set first, and an exception is
            // thrown if the code is in the error table, so _targetTable is touched only when no
            // exception was raised.
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            //以下削除できたら実行
            _targetTable.Remove(targetNumber);
        }

        /// <summary>
        /// 取得可能なサンプル番号のシーケンスを取得する
        /// </summary>
        /// <returns></returns>
        public IEnumerable<int> GetSampleNumbers()
        {
            // The refresh comes first so the range below uses the current count. With a count of 3
            // the result is 1, 2, 3, and with 0 it is empty.
            StatusUpdate();

            //サンプル数の取得
            return Enumerable.Range(1, _measurementDataCount);
        }

        /// <summary>
        /// サンプルを読み込む
        /// </summary>
        /// <param name="sampleNumber">対象サンプル番号</param>
        /// <param name="readSampleParameter"></param>
        /// <param name="relationTargetNumber"></param>
        /// <param name="sensorErrorCode"></param>
        /// <returns>Sample</returns>
        public Sample ReadSample(int sampleNumber, ReadSampleParameter readSampleParameter,
            out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            // Out parameters must be assigned on every path. sensorErrorCode stays None, and
            // ReadSampleMain overwrites relationTargetNumber.
            relationTargetNumber = -1;
            sensorErrorCode = SensorErrorCodeEnum.None;
            return ReadSampleMain(sampleNumber, out relationTargetNumber);
        }

        /// <summary>
        /// サンプルを読み込む
        /// </summary>
        [Execute]
        public IEnumerable<Sample> ReadSamples()
        {
            // Status is refreshed before the loop so that _measurementDataCount is current.
            // Samples are then read one by one from 1 up to that count, and a count of 0 returns
            // an empty list.
            StatusUpdateMain();

            var _ = new SampleInfo();
            //サンプルを配列に格納
            var sampleArray = new List<Sample>();

            //サンプルを格納するカウンタの初期化
            for (int count = 1; count <= _measurementDataCount; count++)
            {
                //サンプルの取得
                var sample = ReadSampleMain(count, out var _);

                //取得したサンプルを配列に格納
                sampleArray.Add(sample);
            }

            //取得したサンプル一式を格納した配列の返却
            return sampleArray;
        }

        /// <summary>
        /// ターゲットを読み込む
        /// </summary>
        /// <returns>ターゲット</returns>
        [Execute]
        public IEnumerable<Target> ReadTargets()
        {
            // The refresh precedes the slot scan because the loop bounds come from
            // _maximumSaveDataLimit and _standardDataCount.
            StatusUpdateMain();

            var targetInfo = new TargetInfo();
            var targetArray = new List<Target>();
            //分光情報カウンタの初期化
            int readCount = 0;
            // Slots are scanned from 1 upward until _standardDataCount targets have been read.
            // Example: limit 10, count 2, targets in slots 3 and 7. Slots 1–2 and 4–6 are skipped,
            // 3 and 7 are read, and the loop breaks at slot 8.
            for (int index = 1; index <= _maximumSaveDataLimit; index++)
            {
                if (readCount >= _standardDataCount)
                {
                    break;
                }

                // targetInfo is reused across iterations. Only its Id is used, as the slot number
                // sent in each command.
                targetInfo.Id = index;
                var readcmd = new TPR_Command();
                readcmd.Send_TargetNo.Value = targetInfo.Id;
                _serialCommandRunner.Execute(readcmd);
                // This response code marks an empty slot. It is skipped without raising readCount,
                // so empty slots do not count toward _standardDataCount.
                if (readcmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) ==
                    CM700dConst.ERR_ERROR_20) continue;
                CommandResponseValidate(readcmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                Target target = null;
                if (readcmd.Recv_DataAttr.Value == TPR_DataAttrEnum.REFLECTIVITY)
                {
                    // 取得コマンドのデータアトリビュートが測定データの場合(RD_SPECTROの場合)
                    var measCondCommandList = new List<TDR_Command>();
                    // For a spectral target, one TDR command is sent for each measurement mode
                    // that the target's measurement-condition mode maps to. Each response is
                    // validated before the next is sent, so one failing mode aborts the whole
                    // read.
                    foreach (var measMode in
                             _measCondModeToMeasModeList[readcmd.Recv_MeasCondMode.Value])
                    {
                        //測定モードを設定して分光反射率を取得
                        var spsmcommand = new TDR_Command();
                        spsmcommand.Send_TargetNo.Value = targetInfo.Id;
                        spsmcommand.Send_MeasCondMode.Value = measMode;
                        _serialCommandRunner.Execute(spsmcommand);
                        CommandResponseValidate(spsmcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                        measCondCommandList.Add(spsmcommand);
                    }

                    // The TPR header and the per-mode TDR results, in mapping order, are combined
                    // into one Target.
                    target = BuildTargetForReadTargetSpectrum(readcmd, measCondCommandList);
                }
                else if (readcmd.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC)
                {
                    // 取得コマンドのデータアトリビュートが色域の場合(RD_COLORの場合)
                    var measCondCommandList =
                        new List<TDR_1_Command>();
                    // Colorimetric targets follow the same per-mode pattern but use TDR_1
                    // commands.
                    foreach (var measMode in
                             _measCondModeToMeasModeList[readcmd.Recv_MeasCondMode.Value])
                    {
                        var spsmcommand = new TDR_1_Command();
                        spsmcommand.Send_TargetNo.Value = targetInfo.Id;
                        spsmcommand.Send_MeasCondMode.Value = measMode;
                        _serialCommandRunner.Execute(spsmcommand);
                        CommandResponseValidate(spsmcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                        measCondCommandList.Add(spsmcommand);
                    }

                    target = BuildTargetForReadTargetColorimetricWithoutCalculateInvert(readcmd, measCondCommandList);
                }
                else
                {
                    WelrevelAssert.Assert2(false, "there is not meas");
                }

                // The target name is the TPR comment bytes decoded as ASCII.
                target.Name = new DataName(System.Text.Encoding.ASCII.GetString(readcmd.Recv_Comment.Value));
                targetArray.Add(target);
                // The count rises only after a target has been built and added.
                readCount++;
            }

            return targetArray;
        }

        /// <summary>
        /// ゼロ校正をスキップ可能かを取得する
        /// </summary>
        /// <returns>ゼロ校正をスキップ可能な場合はtrue,スキップ不可能な場合はfalseを返却する</returns>
        public bool IsSkipZeroCalibration()
        {
            // Reads the cached Status without contacting the device. It is true for either of the
            // two skipped-zero-calibration states.
            return ((Status.CalibrationStatus == SensorCalibrationStatus.ZeroCalibrationWasSkipped)
                    || (Status.CalibrationStatus == SensorCalibrationStatus.AnnualCalibrationAndZeroCalibrationWasSkipped));
        }

        /// <summary>
        /// フラッシュ回数を読み出す
        /// </summary>
        [Execute]
        public int ReadFlashCount()
        {
            //ジグコマンド許可
            JigCommandEnable();
            //フラッシュ回数取得
            var getFlashCountCommand = new fcr_Command();
            // The flash count is read right after jig commands are enabled. The response is
            // validated before the value is returned, so an error code throws instead of yielding
            // a count.
            _serialCommandRunner.Execute(getFlashCountCommand);
            CommandResponseValidate(getFlashCountCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            return getFlashCountCommand.Recv_FlashCount.Value;
        }

        /// <summary>
        /// 定期校正機能の設定を取得する
        /// </summary>
        /// <param name="enable">定期校正機能が有効か</param>
        [Execute]
        public void GetPeriodicCalibrationInfo(out bool enable, out int interval, out int startYear,
            out int startMonth, out int startDay)
        {
            //ジグコマンド許可
            JigCommandEnable();
            //定期校正設定の取得
            GetPeriodicCalibrationServiceInfo(out var PeriodicCalibrationEnable, out interval);
            // Only the ON value maps to true, and any other enum value reads as disabled.
            enable = PeriodicCalibrationEnable == gcs_PeriodicCalibrationEnable.ON;
            //定期校正開始日設定の取得
            GetPeriodicCalibrationStartDate(out startYear, out startMonth, out startDay);
        }

        /// <summary>
        /// センサが補正光を照射可能かを取得する
        /// </summary>
        /// <returns>補正光を照射可能な場合はtrue</returns>
        [Execute]
        public bool CanEmitLight()
        {
            // The status is refreshed first, so the returned flag reflects the device rather than
            // an older cached value.
            StatusUpdate();

            return _status.EmitLightStatus;
        }

        /// <summary>
        /// SDKを使用できるか判定する
        /// </summary>
        /// <returns>SDKを使用するか</returns>
        public bool IsUseSdk()
        {
            return IsUseSdkStatic();
        }

        /// <summary>
        /// ViewFinderを使用できるか判定する
        /// </summary>
        /// <returns>ViewFinderを使用するか</returns>
        public bool IsUseViewFinder()
        {
            return IsUseViewFinderStatic();
        }

        /// <summary>
        /// haze/backing指定
        ///
        /// ReadSampleでSpectDataCalculationをする時のパラメータとして使う
        /// </summary>
        public HazeBackingEnum HazeBackingType
        {
            // This is plain storage with no validation or change notification.
            get { return _hazeBacking; }
            set { _hazeBacking = value; }
        }

        /// <summary>
        /// センサの状態を取得する
        /// </summary>
        [Execute]
        public void UpdateSensorStatus()
        {
            StatusUpdate();
        }

        /// <summary>
        /// ファインダを開く
        /// </summary>
        public void OpenFinder()
        {
            //サンプルタイプ専用コマンド。ターゲット測定設定機種の場合に発生する。
            throw new NotSupportedException();
        }

        /// <summary>
        /// ファインダを閉じる
        /// </summary>
        public void CloseFinder()
        {
            //サンプルタイプ専用コマンド。ターゲット測定設定機種の場合に発生する。
            throw new NotSupportedException();
        }

        /// <summary>
        /// ファインダから画像を取得する
        /// </summary>
        public void GetFinderImage()
        {
            //サンプルタイプ専用コマンド。ターゲット測定設定機種の場合に発生する。
            throw new NotSupportedException();
        }

        /// <summary>
        /// ユーザー照明体を設定する
        /// </summary>
        /// <param name="userIlluminantData">ユーザー照明体データ</param>
        public void SetUserIlluminant(SensorUserIlluminantData userIlluminantData)
        {
            // These members always throw NotSupportedException for this series. Callers have to
            // avoid them or catch the exception.
            throw new NotSupportedException();
        }

        /// <summary>
        /// ユーザー照明体を取得する
        /// </summary>
        /// <returns>ユーザー照明体データ</returns>
        public SensorUserIlluminantData GetUserIlluminant()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// サンプルを削除する
        /// </summary>
        /// <param name="sampleNumber">対象サンプル番号</param>
        [Execute]
        public void DeleteSapmle(int sampleNumber)
        {
            // The SDD command carries the 1-based sample number to delete.
            var command = new SDD_Command();
            command.Send_SampleNo.Value = sampleNumber;
            _serialCommandRunner.Execute(command);
            if (command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) ==
                CM700dConst.RES_OK) return;
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            //以下削除できたら実行
            //サンプルテーブルを更新
            var temp = new Dictionary<int, SPR_Command>();
            // The surviving entries are renumbered contiguously from 1 in ascending key order.
            // Example: keys 1–4 with sample 2 deleted gives old 1→1, 3→2 and 4→3.
            var frontfillnumber = 1;
            foreach (var measurementnumber in _sampleTable.Keys.OrderBy(x => x))
            {
                if (measurementnumber != sampleNumber)
                {
                    temp.Add(frontfillnumber, _sampleTable[measurementnumber]);
                    frontfillnumber++;
                }
            }

            // The whole table is replaced by the rebuilt dictionary rather than edited in place.
            _sampleTable = temp;
        }

        /// <summary>
        /// 機器を初期化する
        /// </summary>
        [Execute]
        public void InstrumentInitialization()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 年校正情報を取得
        /// </summary>
        public void ReadPeriodicCalibrationInfo()
        {
            TheLogger.AnalyseDebug("");
            // Gets the enable flag, interval and start date from the device. This goes through
            // GetPeriodicCalibrationInfo, so jig commands are enabled first.
            GetPeriodicCalibrationInfo(out bool isActive, out int interval, out int startYear, out int startMonth,
                out int startDay);
            _isActiveAnnualCalibrationInvoke = isActive;
            // The DateTime constructor throws ArgumentOutOfRangeException if the device returns an
            // impossible year, month or day.
            var start = new DateTime(startYear, startMonth, startDay);
            _status.LastAnnualCalibrationDate = start;
            // The interval is counted in months. AddMonths clamps to the month's last day, so a
            // start on day 31 with interval 1 lands on the last day of a shorter following month.
            _status.NextAnnualCalibrationDate = start.AddMonths(interval);
            // The comparison is against today's date only. A due date of today gives NoWarning,
            // and only a date already past raises the warning.
            if (_status.NextAnnualCalibrationDate < DateTime.Now.Date)
            {
                // The warning is updated only when Warnings is a SensorWarningStatus. Otherwise
                // nothing changes.
                if (Warnings is SensorWarningStatus ws)
                    ws.AnnualCalibrationIsRequired = SensorWarning.Warning;
            }
            else
            {
                if (Warnings is SensorWarningStatus ws)
                    ws.AnnualCalibrationIsRequired = SensorWarning.NoWarning;
            }
        }

        /// <summary>
        /// 校正日時テーブルを設定します。
        /// </summary>
        protected void SetCalibrationDateTable()
        {
            TheLogger.AnalyseDebug("");
            // A new table replaces any earlier one on every call. It is set up from the current
            // measurement mode, measurement area and user-calibration flag.
            _calibrationDateTable = new CM700dCalibrationDateTable();
            _calibrationDateTable.SetConditions(MeasurementMode, MeasurementArea, _status.IsUserCalibrationMode);
        }

        /// <summary>
        /// SendResponse が成功しているか確認する
        /// </summary>
        /// <param name="commandResponse">SendResponse の結果</param>
        private void CommandResponseValidate(string commandResponse)
        {
            //エラーを含むレスポンスコードに応じて値を更新し、必要なら例外を投げる
            CommandResponseStatusUpdate(commandResponse);
            // Warnings are applied before the exception check, so a code that has both a warning
            // and an exception still records the warning before throwing.
            CommandResponseExceptionNotify(commandResponse);
        }

        /// <summary>
        /// SendResponce の内容に応じて Status を更新する
        /// </summary>
        /// <param name="commandResponse">SendResponse の結果で包含された Status のキー</param>
        private void CommandResponseStatusUpdate(string commandResponse)
        {
            // Codes missing from the table are ignored, which includes the plain OK code unless it
            // is mapped.
            if (_responseCodeToWarningTable.TryGetValue(commandResponse, out Action value))
            {
                value();
            }
        }

        /// <summary>
        /// SendResponce の内容に応じて 例外の処理 を行う
        /// </summary>
        /// <param name="commandResponse">SendResponce の結果で包含された 例外情報 のキー</param>
        /// <param name="callerMemberName">例外が発生したメンバーの名称</param>
        /// <param name="callerFilePath">例外が発生したファイルのパス</param>
        /// <param name="callerLineNumber">例外が発生した行</param>
#pragma warning disable IDE1006 // Naming Styles
        private void CommandResponseExceptionNotify(string commandResponse,
#pragma warning restore IDE1006 // Naming Styles
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            // The stored exception serves only as a template. A new instance of its runtime type
            // is built with the message plus file path, member name and line number, formatted in
            // that order. It therefore needs a public constructor taking message, MessageId and
            // ErrorCode, or Activator throws.
            if (_errorCodeTable.TryGetValue(commandResponse, out WelrevelSensorException he))
            {
                //WelrevelSensorException を継承した型を指定して新たに生成して再送
                throw (WelrevelSensorException)Activator.CreateInstance(he.GetType(),
                    he.Message + string.Format(Param_e_1_2_of_3, callerFilePath, callerMemberName, callerLineNumber),
                    he.MessageId, he.ErrorCode);
            }
        }

        /// <summary>
        /// 全警告クリア
        /// </summary>
        private void ClearWarning()
        {
            // Only flags not already at Warning are reset to NoWarning, so a raised battery or
            // lamp warning stays raised through this call.
            if (_warnings.BatteryLow != SensorWarning.Warning)
            {
                _warnings.BatteryLow = SensorWarning.NoWarning;
            }

            if (_warnings.LampPowerForColorIsLow != SensorWarning.Warning)
            {
                _warnings.LampPowerForColorIsLow = SensorWarning.NoWarning;
            }
        }

        /// <summary>
        /// 照度不足警告
        /// </summary>
        private void SetWarningOk02()
        {
            // アラーム出力中４，５の優先度が一番高いので書き換え不可に。
            if (_warnings.LampPowerForColorIsLow != SensorWarning.Warning)
            {
                // This only raises the flag. Nothing in these setters lowers it again.
                _warnings.LampPowerForColorIsLow = SensorWarning.Warning;
            }
        }

        /// <summary>
        /// 電池切れ警告
        /// </summary>
        private void SetWarningOk03()
        {
            // アラーム出力中４，５の優先度が一番高いので書き換え不可に。
            if (_warnings.BatteryLow != SensorWarning.Warning)
            {
                _warnings.BatteryLow = SensorWarning.Warning;
            }
        }

        /// <summary>
        /// OK02と03用
        /// </summary>
        private void SetWarningOk04()
        {
            // Raises both the lamp-power and battery warnings by reusing the two single-flag
            // setters.
            SetWarningOk02();
            SetWarningOk03();
        }


        /// <summary>
        /// 指定反射率範囲外　（仕様にそった処理（上限値下限値算出部分））
        /// </summary>
        private void SetWarningOk09()
        {
            if (_warnings.SpecifiedReflectanceOver != SensorWarning.Warning)
            {
                // Sets the reflectance-range warning, leaving it unchanged if it is already
                // raised.
                this._warnings.SpecifiedReflectanceOver = SensorWarning.Warning;
            }
        }

        /// <summary>
        /// 電池切れ警告
        /// </summary>
        private void SetWarningEr02()
        {
            // アラーム出力中４，５の優先度が一番高いので書き換え不可に。
            if (_warnings.BatteryLow != SensorWarning.Warning)
            {
                // Has the same effect as SetWarningOk03, raising the battery-low flag.
                _warnings.BatteryLow = SensorWarning.Warning;
            }
        }

        /// <summary>
        /// センサ情報取得.
        /// </summary>
        internal void GetSensorIdentification()
        {
            TheLogger.AnalyseDebug();
            var idrcommand = new IDR_Command();
            _serialCommandRunner.Execute(idrcommand);
            // The response is validated before SetSensorInfo runs, so an error response throws and
            // leaves _info unchanged.
            CommandResponseValidate(idrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // センサ情報を設定
            SetSensorInfo(idrcommand);
        }

        /// <summary>
        /// IDR レスポンスからセンサー情報を更新
        /// </summary>
        private void SetSensorInfo(IDR_Command idrcommand)
        {
            // The product name string becomes the variation, and the sensor name is derived from
            // it.
            var variation = new DeviceVariation($"{idrcommand.Recv_ProductName.Value}");
            _info.Name = GetSensorName(variation);
            _info.Variation = variation;
            _info.Serial = new DeviceSerial($"{idrcommand.Recv_SerialNo.Value}");
            // The ROM version integer is split by decimal digits. For example, 1020003 gives
            // 1020003/1000000 = 1, (1020003/10000)%100 = 2 and 1020003%10000 = 3, which is version
            // 1, 2, 3.
            _info.FirmwareVersion = new DeviceFirmwareVersion(
                idrcommand.Recv_ROMVersion.Value / 1000000, // Z:バージョン
                idrcommand.Recv_ROMVersion.Value / 10000 % 100, // X:サブバージョン
                idrcommand.Recv_ROMVersion.Value % 10000, // Y:マイナーバージョン
                "CM-700dシリーズ用FW: Ver.Z.XX.YYYY"
            );
            _info.WavelengthFrom = new SensorWavelengthFrom(idrcommand.Recv_WavelengthLower.Value);
            _info.WavelengthTo = new SensorWavelengthTo(idrcommand.Recv_WavelengthUpper.Value);
            _info.WavelengthPitch = new SensorWavelengthPitch(idrcommand.Recv_WavelengthPitch.Value);
            // The spectral size comes from a constant rather than from the IDR response, unlike
            // the wavelength range and pitch above.
            _info.WavelengthSize = new SensorWavelengthSize(CM700dVariables.SpectrumDataCount); //固定値
        }

        /// <summary>
        /// ユーザー校正モード更新
        /// </summary>
        /// <param name="userCalibrationMode">ユーザー校正モード ON / OFF</param>
        private void UserCalibrationModeUpdate(bool userCalibrationMode)
        {
            // アプリ側でユーザー校正モードが変更されるため、アプリ側へ問い合わせない
            _status.IsUserCalibrationMode = userCalibrationMode;
        }

        /// <summary>
        /// Logs and then runs the shared status refresh. This is the path used by the public query
        /// methods.
        /// </summary>
        protected void StatusUpdate()
        {
            TheLogger.AnalyseDebug();
            StatusUpdateMain();
        }

        /// <summary>
        /// 定期処理用の状態更新
        /// </summary>
        [Execute(Priority = ExecuteAttribute.PriorityEnum.Middle)]
        private void StatusUpdateForFixedTermProcess()
        {
            // Runs the same refresh without logging, and is scheduled through the Execute
            // attribute at Middle priority.
            StatusUpdateMain();
        }
    }
}
