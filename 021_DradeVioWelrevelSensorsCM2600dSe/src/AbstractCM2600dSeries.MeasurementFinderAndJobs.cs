/*
 * Part of the sensor class for a CM-2600d series instrument. It reads and writes environment
 * condition records (ECR/ECS), takes measurements with the MES command and packages the results,
 * and starts and stops sensor trigger measurement mode. It also reads flash counts and UV
 * adjustment data, and many interface members simply throw NotSupportedException. The methods
 * share _status, _measurementMode, _info and _serialCommandRunner, and the trigger-mode pair
 * shares _remoteMeasureCommand and _onRemoteMeasured. StartSensorTriggerMeasurementMode needs
 * calibration to have been executed first, and EndSensorTriggerMeasurementMode undoes its
 * sequence.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2600dシリーズ向けのSensor定義抽象クラス。
    /// </summary>
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        /// <summary>
        /// 環境条件 フィルター、シャッター状態、 および反射特性を取得する。
        /// </summary>
        /// <param name="envCondDatas">環境条件リスト</param>
        /// <returns>環境条件数</returns>
        [Execute]
        public int GetEnvironmentConditionCondAll(out List<CM2600dEnvironmentConditionData> envCondDatas)
        {
            CM2600dEnvironmentConditionData envCondData;

            envCondDatas = new List<CM2600dEnvironmentConditionData>();
            // Record numbers 1 to 6 are queried in turn and every result is added unfiltered, so a
            // successful call returns 6. An exception from GetEnvironmentConditionMain leaves the
            // loop and the method at once.
            for (int ecrValue = 1; ecrValue <= 6; ecrValue++)
            {
                envCondData = GetEnvironmentConditionMain(ecrValue);

                // ECR取得設定時に例外が発生しなければリストに追加
                envCondDatas.Add(envCondData);
            }

            return envCondDatas.Count;
        }

        /// <summary>
        /// ECRを指定し、環境条件（MeasFilter/静電気対策/MeasMirroReflection/MeasTime/Res/LensMode）を設定する。
        /// </summary>
        /// <param name="updateEcData">変更内容を格納したECRデータおよびECRのデータ番号（0始まり）</param>
        /// <returns>エラー文字列:正常(NNNNNNNN)以外</returns>
        [Execute]
        public string SetEnvironmentCondition(CM2600dEnvironmentConditionData updateEcData)
        {
            string hostStatus = string.Empty;

            // The data is checked against _standardDataCount before anything is sent. Invalid data
            // throws ArgumentOutOfRangeException with no message, and no ECS command goes out.
            if (updateEcData.IsValidData(_standardDataCount) == false)
            {
                throw new ArgumentOutOfRangeException();
            }

            // The ECS command is built from the caller's record together with the instrument info
            // in _info.
            var ecscommand = updateEcData.GetECS_Command(_info);

            // The lambda gives the retry helper a way to read the response code after each
            // attempt.
            ExecuteCommandWithRetry(
                ecscommand,
                () => ecscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII)
            );

            // The code is read again once retries are done. It is both validated and returned as
            // the raw ASCII string.
            hostStatus = ecscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII);

            CommandResponseValidate(hostStatus);

            return hostStatus;
        }

        /// <summary>
        /// 登録されているターゲット情報リストを返す。
        /// </summary>
        /// <returns>インスタント情報リスト</returns>
        [Execute]
        public IEnumerable<TargetInfo> GetTargetsInfo()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ターゲット情報を削除する
        /// </summary>
        /// <param name="targetNumber">ターゲットナンバー001～100</param>
        [Execute]
        public void DeleteTarget(int targetNumber)
        {
            // The target number is copied into the TAD command as given. The 001 to 100 range is
            // not checked here.
            var tadcommand = new TAD_Command();
            tadcommand.Send_TargetNo.Value = targetNumber;

            ExecuteCommandWithRetry(tadcommand, () => 
                tadcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII)
            );
            CommandResponseValidate(tadcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// 現在の計測条件で測定し、測定データを返す。
        /// </summary>
        /// <returns>測定データ</returns>
        [Execute]
        public MeasuredData MeasureByCurrentMeasurementCondition()
        {
            var dataPropertyCreator = new CM2600dDataPropertyCreator();
            // The MES command is sized by MeasurementDataCount for the current _measurementMode,
            // which sets how many responses one measurement is expected to return.
            var mescommand = new MES_Command(dataPropertyCreator.MeasurementDataCount(_measurementMode));

            ExecuteCommandWithRetry(mescommand, () => mescommand.Recv_ResponseCode.GetValueAsString(0));
            var measuredDataList = new List<DataPropertyDataMeasured>();

            // Each response is processed in order. Its code is validated before its data is read,
            // so an error code throws before any MeasuredData is built.
            for(int loopcount = 0; loopcount < mescommand.ResponseCount; loopcount++)
            {
                // 返ってきた件数分レスポンスをチェック
                CommandResponseValidate(mescommand.Recv_ResponseCode.GetValueAsString(loopcount));

                // Exactly 39 values are copied per response. Value i comes from the array
                // parameter at Recv_Ref[i], taken at position loopcount, so Recv_Ref must hold at
                // least 39 double array parameters.
                var dataArray = new double[39];
                for (int dataIndex = 0; dataIndex < dataArray.Length; dataIndex++)
                {
                    dataArray[dataIndex] = ((SerialCommandArrayParameter<double>)mescommand.Recv_Ref[dataIndex]).Value(loopcount);
                }

                // 測定値が正常値以外の場合、Over feature は true
                bool measurementOverRange = false;
                // The response code is looked up in MeasurementOutOfRangeCodes. A match only sets
                // a flag on the entry; it does not drop the entry.
                if (MeasurementOutOfRangeCodes.Contains(
                    mescommand.Recv_ResponseCode.GetValueAsString(loopcount)
                ))
                {
                    measurementOverRange = true;
                }

                // Each entry is stamped with the current SpecularComponent, UvCondition and UvCut
                // properties, not with values read back from the response.
                measuredDataList.Add(new DataPropertyDataMeasured(
                    SpecularComponent,
                    UvCondition,
                    UvCut,
                    dataArray,
                    measurementOverRange
                ));
            }

            // グロス光沢センサ
            var ggOutputParameterList = new List<IGGOutputParameter>()
            {
                NullGGOutputParameter.GetNullGGOutput,
                NullGGOutputParameter.GetNullGGOutput
            };
          
            // Slot 0 holds the SCI gloss output and slot 1 the SCE output, both looked up by
            // (component, MeasurementArea). Without a CM2600dCore instance or a loaded
            // _ggParameterConditionList, both slots keep the null placeholder. With SCI only, slot
            // 1 keeps the placeholder, and with SCE only, slot 0 does.
            if(this is CM2600dCore && _ggParameterConditionList != null)
            { 
                // SCI + SCEの場合測定条件配列にSCI:0、SCE:1、SCI+SCE:2のため先頭にSCIの情報、末尾にSCEの情報をセットする
                if (this.SpecularComponent == CM2600dSpecularComponentEnum.SCI_SCE)
                {
                    ggOutputParameterList[0] = _ggParameterConditionList[(CM2600dSpecularComponentEnum.SCI, this.MeasurementArea)];
                    ggOutputParameterList[1] = _ggParameterConditionList[(CM2600dSpecularComponentEnum.SCE, this.MeasurementArea)];
                }
                else if(SpecularComponent == CM2600dSpecularComponentEnum.SCI)
                {
                    ggOutputParameterList[0] = _ggParameterConditionList[(this.SpecularComponent, this.MeasurementArea)];
                }
                else if(SpecularComponent == CM2600dSpecularComponentEnum.SCE)
                {
                    ggOutputParameterList[1] = _ggParameterConditionList[(this.SpecularComponent, this.MeasurementArea)];
                }
            }

            // Date is taken when the result is assembled, after all responses have been received
            // and checked.
            return dataPropertyCreator.CreateMeasuredDataForMeasure(_info, _status, _warnings, new MeasuredDataProperty()
            {
                MeasurementArea = MeasurementArea,
                MeasurementMode = _measurementMode,
                Date = DateTimeOffset.Now
            }, measuredDataList, ggOutputParameterList);

        }

        /// <summary>
        /// 測定を行って結果を取得する（UV機差調整用）。
        /// </summary>
        /// <returns>UV機差調整用データのリスト</returns>
        [Execute]
        public List<CM2600dUvAdjustMeasuredData> MeasureForUvAdjustment()
        {
            var dataPropertyCreator = new CM2600dDataPropertyCreator();
            // This uses the same MES sizing and retry flow as
            // MeasureByCurrentMeasurementCondition, but the raw responses go to the UV adjustment
            // builder instead.
            var mescommand = new MES_Command(dataPropertyCreator.MeasurementDataCount(_measurementMode));

            ExecuteCommandWithRetry(mescommand, () => mescommand.Recv_ResponseCode.GetValueAsString(0));

            // 測定取得に成功した場合のみ返す
            var receiveDataList = new List<CM2600dMeasurementReceiveData>();

            for (int loopcount = 0; loopcount < mescommand.ResponseCount; loopcount++)
            {
                // The first failing code throws, so the builder only ever receives a list in which
                // every response passed validation.
                CommandResponseValidate(mescommand.Recv_ResponseCode.GetValueAsString(loopcount));
                receiveDataList.Add(BuildMeasurementReceiveData(
                    mescommand.Recv_ResponseCode.GetValueAsString(loopcount),
                    mescommand.Recv_Ref,
                    loopcount
                ));
            }

            // All per-response records are combined in a single call, which produces the UV
            // adjustment data list.
            return CM2600dUvAdjustMeasuredData.BuildUvAdjustMeasuredData(receiveDataList);
        }

        /// <summary>
        /// トリガー測定モードを開始する。
        /// </summary>
        /// <param name="onMeasured">センサトリガー測定時に呼び出されるイベント</param>
        /// <param name="onMeasuredError">センサデータ受信時エラー時に呼び出されるイベント</param>
        [Execute]
        public void StartSensorTriggerMeasurementMode(Action<MeasuredData> onMeasured, Action<WelrevelRuntimeException> onMeasuredError)
        {
            // The check runs before any state change. An uncalibrated sensor therefore leaves
            // IsRemoteTriggerMode untouched.
            if (_status.CalibrationStatus != SensorCalibrationStatus.CalibrationExecuted)
            {
                // キャリブレーション未実施の場合、トリガーモードは始動できない。
                throw new WelrevelCalibrationUnexecutedInTriggerModeException(string.Empty);
            }

            // コマンドを送信せずにモードだけを切り替える
            _status.IsRemoteTriggerMode = true;

            var dataPropertyCreator = new CM2600dDataPropertyCreator();

            var swecommand = new SWE_Command();

            try
            {
                // The SWE command runs after IsRemoteTriggerMode has already been set to true.
                // Both failure paths below reset the flag so that the status does not keep
                // claiming trigger mode.
                ExecuteCommandWithRetry(swecommand, () => swecommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                // An error response only clears the flag here. The code still goes through
                // CommandResponseValidate below.
                if (swecommand.Recv_ResponseCode.IsError)
                {
                    _status.IsRemoteTriggerMode = false;
                }
            }
            catch (WelrevelSensorException)
            {
                // 通信例外発生時はリモートコマンド実行モードを切る
                _status.IsRemoteTriggerMode = false;
                // A bare throw keeps the original sensor exception and its stack for the caller.
                throw;
            }

            CommandResponseValidate(swecommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // SWEコマンドを送ったあとの測定結果を受け取るMESコマンドを接続後に作っておく
            var remoteMeasureCommand = new MES_Command(dataPropertyCreator.MeasurementDataCount(_measurementMode));

            // These fields are kept for RemoteMeasuredComplete, which is passed to the runner
            // below as the completion handler.
            _remoteMeasureCommand = remoteMeasureCommand;
            _onRemoteMeasured = onMeasured;

            // The runner is started on a sequence that waits for MES responses without sending a
            // command. onMeasuredError receives the errors raised while data is being received.
            _serialCommandRunner.ExecuteNoCommandSequenceStart(remoteMeasureCommand, RemoteMeasuredComplete, onMeasuredError);
        }

        /// <summary>
        /// トリガー測定モードを終了する。
        /// </summary>
        /// <exception cref="WelrevelTriggerDataConflictException">Trigger Data Conflict</exception>
        /// <exception cref="WelrevelTriggerNoMeasurementModeException">No trigger measurement mode</exception>
        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void EndSensorTriggerMeasurementMode()
        {
            // Infrastractureに投げる前にキャプチャ
            ReceivedDataEndFuncSensorException lastReceivedTriggerEnd = null;

            try
            {
                var swdcommand = new SWD_Command();
                // The no-command sequence is ended before SWD is sent, so the runner stops waiting
                // for triggered data first. Both catch blocks revert this step.
                _serialCommandRunner.ExecuteNoCommandSequenceEnd();
                // The retry helper's return value is kept. A non-null value is checked after the
                // try block.
                lastReceivedTriggerEnd = ExecuteCommandWithRetry(swdcommand, () => swdcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                CommandResponseValidate(swdcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                // The flag is cleared only after the SWD response has been validated.
                _status.IsRemoteTriggerMode = false;
            }
            // EndTriggerよりも先に測定データ受け取りが行われた場合、SerialPortExceptionになってしまう
            catch (SerialPortSensorException)
            {
                // 送信できたようにする
                _serialCommandRunner.RevertNoCommandSequenceEnd();
                // After the revert, the serial exception is passed on unchanged.
                throw;
            }
            catch (WelrevelRuntimeException)
            {
                // Any other runtime failure is turned into WelrevelTriggerDataConflictException
                // once the sequence end has been reverted.
                _serialCommandRunner.RevertNoCommandSequenceEnd();
                throw new WelrevelTriggerDataConflictException();
            }

            // A received-data exception returned by the helper means trigger data arrived around
            // the end request. Trigger mode has already been cleared, but the caller still gets a
            // conflict exception.
            if (lastReceivedTriggerEnd != null)
            {
                // つながるまでに実施した測定があっても１つ目のみ拾えるため別途エラーを拾う
                throw new WelrevelTriggerDataConflictException();
            }
        }
        
        /// <summary>
        /// ゼロ校正を省略が可能かを判定する。
        /// </summary>
        /// <returns>ゼロ校正を省略が可能ならばとtrue</returns>
        public bool IsSkipZeroCalibration()
            => Status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted
            || Status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted;

        /// <summary>
        /// This is a read-modify-write of environment record 1. The enum cast needs
        /// AutoAverageTimesEnum and ECR_MeasAutoAveTimesEnum to share numeric values.
        /// AutoAverageTimes is updated only if SetEnvironmentCondition returns without throwing.
        /// </summary>
        private void SetAutoAverageTimes(AutoAverageTimesEnum autoAverageTimes)
        {
            // 現在の ECR を取得する
            CM2600dEnvironmentConditionData envCondData = GetEnvironmentCondition(1);

            // ECR を書き換える
            envCondData.SetMeasAutoAveTimesECR((ECR_MeasAutoAveTimesEnum)autoAverageTimes);

            // ECR を設定する
            SetEnvironmentCondition(envCondData);

            // プロパティを設定
            AutoAverageTimes = autoAverageTimes;
        }

        /// <summary>
        /// 指定した環境条件の平均測定回数を取得する
        /// </summary>
        /// <returns>平均測定回数</returns>
        private AutoAverageTimesEnum GetAutoAverageTimes()
        {
            TheLogger.AnalyseDebug("");

            // This reads record 1, the same record that SetAutoAverageTimes writes, and casts its
            // stored count back to AutoAverageTimesEnum.
            CM2600dEnvironmentConditionData envCondData = GetEnvironmentCondition(1);

            return (AutoAverageTimesEnum)envCondData.MeasAutoAveTimes;
        }

        /// <summary>
        /// フラッシュ積算回数を取得する。
        /// </summary>
        /// <param name="lightCountColor1">色1のフラッシュ積算回数</param>
        /// <param name="lightCountColor2">色2のフラッシュ積算回数</param>
        /// <param name="lightCountColor3">色3のフラッシュ積算回数</param>
        [Execute]
        public void ReadFlashCount(out int lightCountColor1, out int lightCountColor2, out int lightCountColor3)
        {
            var fcrcommand = new fcr_Command();

            // The jig commands are enabled before fcr is sent. The command then runs through
            // _serialCommandRunner.Execute, with no retry.
            JigCommandEnable();

            _serialCommandRunner.Execute(fcrcommand);

            // レスポンスをチェック
            CommandResponseValidate(fcrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The three counters are read only after the response code has passed validation.
            lightCountColor1 = fcrcommand.Recv_FlashCountXe1.Value;
            lightCountColor2 = fcrcommand.Recv_FlashCountXe2.Value;
            lightCountColor3 = fcrcommand.Recv_FlashCountXe3.Value;
        }

        /// <summary>
        /// 測定可能かを判定する。
        /// </summary>
        /// <returns>測定可能であればtrue</returns>
        [Execute]
        public bool CanEmitLight()
        {
            // 状態を更新
            StatusUpdate();

            // StatusUpdate refreshes _status first, so the returned flag reflects the latest
            // status query.
            return _status.EmitLightStatus;
        }

        public bool IsUseSdk() => IsUseSdkStatic();
        public bool IsUseViewFinder() => IsUseViewFinderStatic();

        /// <summary>
        /// This is plain get/set access to _hazeBacking, with no command sent to the sensor.
        /// </summary>
        public HazeBackingEnum HazeBackingType { get => _hazeBacking; set => _hazeBacking = value; }

        /// <summary>
        /// センサのステータス状況を更新する
        /// </summary>
        [Execute]
        public void UpdateSensorStatus()
        {
            // This triggers the same refresh that CanEmitLight performs, without returning a
            // value.
            StatusUpdate();
        }

        public void OpenFinder() => throw new NotSupportedException();
        public void CloseFinder() => throw new NotSupportedException();
        public void GetFinderImage() => throw new NotSupportedException();
        public void SetUserIlluminant(SensorUserIlluminantData userIlluminantData) => throw new NotSupportedException();
        public SensorUserIlluminantData GetUserIlluminant() => throw new NotSupportedException();
        /// <summary>
        /// This always reports false, and the finder and user-illuminant members above always throw
        /// NotSupportedException.
        /// </summary>
        public bool IsActiveAnnualCalibrationInvoke() => false;

        [Execute]
        public void DeleteSapmle(int sampleNumber)
        {
            // Sample deletion, instrument initialization and the job-info members below are not
            // supported here and always throw NotSupportedException.
            throw new NotSupportedException();
        }

        [Execute]
        public void InstrumentInitialization()
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void GetJobInfoCount(out int jobInfoCount)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }

        [Execute]
        public void ClearJobInfo(in int jobNum)
        {
            throw new NotSupportedException();
        }

        public void GetDefaultJobSettings(
            out IMeasurementCondition defaultMeasurementCondition,
            out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition,
            out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition
        )
        {
            // Default job settings and job capability are likewise unsupported, so none of the out
            // parameters is ever assigned.
            throw new NotSupportedException();
        }

        public void GetJobSettingSensorCapability(out JobCapability capability)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// UV調整データの取得を行う。
        /// </summary>
        /// <param name="measCondArea">測定時の測定条件エリア</param>
        /// <param name="specularComponent">測定時の正反射光モード</param>
        /// <param name="uvAdjustmentMode">UV機差調整モード</param>
        /// <param name="fluorescentCoefficientArray">蛍光係数配列</param>
        /// <param name="fluorescentReflectingRateCorrectionArray">蛍光反射率補正値配列</param>
        [Execute]
        public void GetUvAdjustData(
            CM2600dMeasurementAreaEnum measCondArea,
            CM2600dSpecularComponentEnum specularComponent,
            out CM2600dUvAdjustmentModeEnum uvAdjustmentMode,
            out double[] fluorescentCoefficientArray,
            out double[] fluorescentReflectingRateCorrectionArray)
        {
            // The counter i is reused as the write index for both output arrays.
            int i = 0;

            // CM-2600d:正反射光SCI+SCEをサポートしていないためアサートを入れる
            WelrevelAssert.Assert(CM2600dDeviceVariationUtils.IsCM2600d(this._info));
            // Both asserts must pass: the device info must identify a CM-2600d, and the combined
            // SCI_SCE component is rejected.
            WelrevelAssert.Assert(specularComponent != CM2600dSpecularComponentEnum.SCI_SCE);

            var ukrcommand = new UKR_Command();

            // The enum casts need the CM2600d enums and the UKR enums to share numeric values.
            ukrcommand.Send_MeasCondArea.Value = (UKR_MeasCondAreaEnum)measCondArea;
            ukrcommand.Send_SpecularComponent.Value = (UKR_SpecularComponentEnum)specularComponent;

            // This variant of the retry helper lets ResponseCount vary, and the loop below relies
            // on that count.
            ExecuteForVariableResponseCountCommandWithRetry(ukrcommand, () => ukrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // 返ってきた件数分レスポンスをチェック
            for (int loopcount = 0; loopcount < ukrcommand.ResponseCount; loopcount++)
            {
                CommandResponseValidate(ukrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }

            // The mode is read only after the response check.
            uvAdjustmentMode = (CM2600dUvAdjustmentModeEnum)(ukrcommand.Recv_UvAdjustmentMode.Value);

            // Each output array is sized to the number of parameters received and filled in the
            // same order.
            fluorescentCoefficientArray = new double[ukrcommand.Recv_FluorescentCoefficientArray.Length];
            i = 0;
            foreach (var param in ukrcommand.Recv_FluorescentCoefficientArray)
            {
                fluorescentCoefficientArray[i] = param.Value;
                ++i;
            }

            fluorescentReflectingRateCorrectionArray = new double[ukrcommand.Recv_FluorescentReflectingRateCorrectionArray.Length];
            i = 0;
            foreach (var param in ukrcommand.Recv_FluorescentReflectingRateCorrectionArray)
            {
                fluorescentReflectingRateCorrectionArray[i] = param.Value;
                ++i;
            }
        }

    }
}
