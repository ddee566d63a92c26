/*
 * Turns evaluation results into the text and colours shown on the instrument screen, and maps the
 * current measurement area and mode into a CalibrationHistory. It also checks lamp intensity with
 * two serial commands, forwards explicit ISensor job and calibration members to same-named
 * members, and runs a cancellable loop that polls for measurements triggered on the instrument.
 * GetMeasuredValueString hands its row and result through out parameters to GetDisplayColor, which
 * picks the judgement for each item kind the same way, so text and colour match. Serial work goes
 * through the shared _serialCommandRunner. The polling loop reads its cancellation token from
 * _remoteCts and reports to the _onRemoteMeasured and _onRemoteMeasuredError handlers.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Threading;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        /// <summary>
        /// 測定器画面に表示する測定値文字列を取得する
        /// </summary>
        /// <param name="evaluation">評価</param>
        /// <param name="specularMode">正反射光処理モード</param>
        /// <param name="listItem">表示項目</param>
        /// <param name="evalRow">表示行</param>
        /// <param name="evalResult">評価結果</param>
        /// <returns>表示文字列</returns>
        private string GetMeasuredValueString(Evaluation evaluation, InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum specularMode, IListItem listItem, out int evalRow, out IEvaluationResult evalResult)
        {
            // evalResult starts as null so the out parameter is assigned on every path; the
            // bank-scope judge branch leaves it null, and GetDisplayColor handles that item kind
            // without reading it.
            evalResult = null;
            string text;
            // When GetDisplayRow finds no row for this specular mode, the item is still evaluated
            // without a row, so the caller's colour lookup has a result, and fixed text is
            // returned.
            if (!GetDisplayRow(specularMode, evaluation, out evalRow))
            {
                evalResult = evaluation.GetOrCalculateResult(listItem);
                text = string.Format("", "");
                return text;
            }

            // Any exception thrown below, from evaluation, the cast, parsing or trimming, goes to
            // the catch at the end, which replaces the text with the fixed fallback text.
            try
            {
                // Bank-scope items are evaluated once for the whole evaluation rather than for a
                // row, except item 9003, which takes the row-specific result.
                if (listItem.Scope == ListItemScope.EachBank)
                {
                    if (listItem.Id == 9003)
                    {
                        evalResult = evaluation.GetOrCalculateResult(evalRow, listItem);
                        text = GetJudgementStringForInstrumentScreen(evalResult.Judgement);
                    }
                    else if (listItem is JudgeListItem)
                    {
                        // Other bank-scope judge items show the evaluation's total judgement and
                        // leave evalResult null.
                        text = GetJudgementStringForInstrumentScreen(evaluation.TotalJudgement);
                    }
                    else
                    {
                        // The display object is cast to string, so a bank-scope value item whose
                        // display object is not a string throws InvalidCastException, which the
                        // catch turns into the fallback text.
                        evalResult = evaluation.GetOrCalculateResult(listItem);
                        text = string.Format("", (string)evalResult.ToDispObject());
                    }
                }
                else if (listItem is JudgeListItem)
                {
                    // Data-level judge items show the judgement of the result for the display row.
                    evalResult = evaluation.GetOrCalculateResult(evalRow, listItem);
                    text = GetJudgementStringForInstrumentScreen(evalResult.Judgement);
                }
                else if (listItem is SignalColorListItem)
                {
                    evalResult = evaluation.GetOrCalculateResult(evalRow, listItem);
                    // For signal colour items the text is chosen only from the judgement (NG, OK
                    // or any other value), never from the measured value.
                    switch (evalResult.Judgement)
                    {
                        case Judgement.NG:
                            text = "";
                            break;
                        case Judgement.OK:
                            text = "";
                            break;
                        default:
                            text = string.Format("", "");
                            break;
                    }
                }
                else
                {
                    evalResult = evaluation.GetOrCalculateResult(evalRow, listItem);
                    // Results with no license or with an error get the fallback text without their
                    // display value being read.
                    if (evalResult is NoLicenseEvaluationResult || evalResult is ErrorEvaluationResult)
                    {
                        text = string.Format("", "");
                    }
                    else
                    {
                        string dispText = evalResult.ToDispObject().ToString();
                        // String results are shown as they are; only a null or empty display text
                        // is replaced by the fallback text.
                        if (evalResult is StringEvaluationResult)
                        {
                            text = string.IsNullOrEmpty(dispText) ? string.Format("", "") : dispText;
                        }
                        else if (!double.TryParse(dispText, out double parsedValue) && !double.TryParse(dispText.Replace("", ""), out parsedValue))
                        {
                            text = string.Format("", "");
                        }
                        else
                        {
                            // The display object is read a second time here, and this second text
                            // is the one that gets aligned.
                            string valueText = evalResult.ToDispObject().ToString();
                            // A value containing the infinity sign parses as a double but is shown
                            // as fixed text instead of an aligned number.
                            if (valueText.Contains('∞'))
                            {
                                text = string.Format("", "");
                            }
                            else
                            {
                                // 小数点の位置を揃える
                                int dotIndex = valueText.IndexOf('.');
                                // Without a dot, the dot position is taken as the end of the text,
                                // so "123" is aligned as if its dot were at index 3.
                                if (dotIndex == -1)
                                {
                                    dotIndex = valueText.Length;
                                    valueText += "";
                                }
                                else
                                {
                                    valueText += "";
                                }

                                // Spaces are added so the dot lands at index 5. For example,
                                // "12.34" has its dot at index 2, so padding is 3 and the dot
                                // moves to index 5. "123456.7" has its dot at index 6, so padding
                                // is -1 and the text is left unpadded.
                                int padding = 5 - dotIndex;
                                if (padding < 0)
                                {
                                    text = valueText;
                                }
                                else
                                {
                                    text = new string(' ', padding) + valueText;
                                }
                                // Only the first ten characters are kept; Substring throws when
                                // the text is shorter than ten, and the catch then gives the
                                // fallback text.
                                text = text.Substring(0, 10);
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
                text = string.Format("", "");
            }

            return text;
        }

        /// <summary>
        /// 測定器画面に表示する文字色と背景色を取得する
        /// </summary>
        /// <returns>文字色と背景色</returns>
        private (Color fontColor, Color backgroundColor) GetDisplayColor(InstrumentScreenDisplayColorRule okColors, InstrumentScreenDisplayColorRule ngColors, InstrumentScreenDisplayColorRule warnColors, InstrumentScreenDisplayColorRule defaultColors, Evaluation evaluation, int evalRow, IEvaluationResult evalResult, IListItem listItem)
        {
            Judgement judgement;
            // The judgement source follows the same item-kind branches as GetMeasuredValueString,
            // so the colour agrees with the text that was built for the item.
            if (listItem.Scope == ListItemScope.EachBank && listItem is JudgeListItem)
            {
                if (listItem.Id == 9003)
                {
                    // Item 9003 reads the result for its row again instead of using the result
                    // passed in.
                    evalResult = evaluation.GetOrCalculateResult(evalRow, listItem);
                    judgement = evalResult.Judgement;
                }
                else
                {
                    // Other bank-scope judge items use the total judgement, matching their text;
                    // this is why a null evalResult from that branch is never read.
                    judgement = evaluation.TotalJudgement;
                }
            }
            else if (listItem.Scope == ListItemScope.Data && listItem is JudgeListItem
                || listItem.Scope == ListItemScope.Data && listItem is SignalColorListItem)
            {
                // Data-scope judge and signal colour items also recompute the row result here
                // rather than using the evalResult parameter.
                judgement = evaluation.GetOrCalculateResult(evalRow, listItem).Judgement;
            }
            else
            {
                // All remaining items use the result passed in, so that parameter must not be null
                // for them.
                judgement = evalResult.Judgement;
            }

            Color fontColor;
            Color backColor;
            // NG, OK and Warning each pick their own colour rule; every other judgement value uses
            // the default rule.
            switch (judgement)
            {
                case Judgement.NG:
                    fontColor = ngColors.FontColor;
                    backColor = ngColors.BackColor;
                    break;
                case Judgement.OK:
                    fontColor = okColors.FontColor;
                    backColor = okColors.BackColor;
                    break;
                case Judgement.Warning:
                    fontColor = warnColors.FontColor;
                    backColor = warnColors.BackColor;
                    break;
                default:
                    fontColor = defaultColors.FontColor;
                    backColor = defaultColors.BackColor;
                    break;
            }

            return (fontColor, backColor);
        }

        /// <summary>
        /// 校正期限タイマーインターバル値を読み取る
        /// </summary>
        public int ReadCalibrationInterval()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 校正期限タイマーインターバル値を書き込む
        /// </summary>
        /// <param name="interval">校正期限タイマー間隔</param>
        public void WriteCalibrationInterval(int interval)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 設定されている校正条件を取得する
        /// </summary>
        /// <returns>測定条件</returns>
        public CalibrationHistory GetMeasurementInt()
        {
            // 戻り値を生成
            CalibrationHistory calHist = new CalibrationHistory();
            // The area enum maps to a fixed area code; any value outside the three named cases
            // gets the same code as MAV.
            switch (MeasurementArea)
            {
                case CM700dConst.CM700dMeasurementAreaEnum.SAV:
                    calHist.MeasurementArea = 13;
                    break;
                case CM700dConst.CM700dMeasurementAreaEnum.MAV:
                    calHist.MeasurementArea = 17;
                    break;
                case CM700dConst.CM700dMeasurementAreaEnum.USAV:
                    calHist.MeasurementArea = 12;
                    break;
                default:
                    // 未定義値
                    calHist.MeasurementArea = 17;
                    break;
            }

            // The measurement type is always set to 0 here.
            calHist.MeasurementType = 0;

            // SCI, SCE and SCI_SCE map to 1, 2 and 101; any other mode leaves SpecularComponent at
            // the value the CalibrationHistory constructor gives it.
            switch (MeasurementMode)
            {
                case CM700dConst.CM700dMeasurementModeEnum.SCI:
                    calHist.SpecularComponent = 1;
                    break;
                case CM700dConst.CM700dMeasurementModeEnum.SCE:
                    calHist.SpecularComponent = 2;
                    break;
                case CM700dConst.CM700dMeasurementModeEnum.SCI_SCE:
                    calHist.SpecularComponent = 101;
                    break;
            }

            return calHist;
        }

        /// <summary>
        /// 使用者任意設定イルミナント(ユーザー校正用)を取得する
        /// </summary>
        /// <param name="num">イルミナントのインデックス</param>
        /// <returns>ユーザー校正用</returns>
        public SensorUserIlluminantMultiData GetUserIlluminantMulti(int num)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 使用者任意設定イルミナントを設定する
        /// </summary>
        /// <param name="userIlluminantData">使用者定義イルミナント情報</param>
        /// <param name="inNum">校正用イルミナント番号</param>
        public void SetUserIlluminantMulti(SensorUserIlluminantData userIlluminantData, int inNum)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// シャットダウン禁止を設定する
        /// </summary>
        public void SetShutDownDisable()
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ユーザーインデックスを読み込む
        /// </summary>
        /// <param name="userIndexData">ユーザーインデックス情報</param>
        public void LoadUserIndex(out Dictionary<int, SensorUserIndexData> userIndexData)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 色ごとのランプ光量を確認する
        /// </summary>
        /// <returns>光量比の最小値</returns>
        public IEnumerable<float> CheckLampIntensityForColor()
        {
            // Measures with the mes command first, using specular component value 3, then runs zcr
            // with value 1; both replies are compared below.
            mes_Command mesCommand = new mes_Command();
            mesCommand.Send_SpecularComponent.Value = 3;
            _serialCommandRunner.Execute(mesCommand);
            // Each response code is passed to CommandResponseValidate right after its command,
            // before that command's data is used.
            CommandResponseValidate(mesCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Blocks between the two commands, so zcr is sent only after this wait returns.
            WaitUntilCommandAvailable();

            zcr_Command zcrCommand = new zcr_Command();
            zcrCommand.Send_SpecularComponent.Value = 1;
            _serialCommandRunner.Execute(zcrCommand);
            CommandResponseValidate(zcrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            PoweredFloatCommandParameter[] mesValues = new PoweredFloatCommandParameter[36];
            PoweredFloatCommandParameter[] zcrValues = new PoweredFloatCommandParameter[36];
            // Copies 36 entries starting at index 36 from each reply, so each Recv_Ref must hold
            // at least 72 entries or Array.Copy throws ArgumentException.
            Array.Copy(mesCommand.Recv_Ref, 36, mesValues, 0, 36);
            Array.Copy(zcrCommand.Recv_Ref, 36, zcrValues, 0, 36);

            // Divides the mes value by the zcr value at three positions and keeps the smallest
            // ratio; for example, ratios 0.95, 0.90 and 0.97 give 0.90.
            double ratio20 = mesValues[20].Value / zcrValues[20].Value;
            double ratio27 = mesValues[27].Value / zcrValues[27].Value;
            double ratio34 = mesValues[34].Value / zcrValues[34].Value;
            float minRatio = (float)Math.Min(ratio20, Math.Min(ratio27, ratio34));

            // The enumerable always holds exactly this one value.
            return new List<float> { minRatio };
        }

        /// <summary>
        /// 試料温度の保存を使用するか設定する
        /// </summary>
        /// <param name="isUseSaveSampleTemperature">使用する場合true</param>
        public void IsUseSaveSampleTemperature(bool isUseSaveSampleTemperature)
        {
        }

        /// <summary>
        /// ポインターの有効状態を設定する
        /// </summary>
        /// <param name="enable">ポインター有効</param>
        /// <param name="frameEnable">フレーム有効</param>
        public void SetPointerEnable(bool enable, bool frameEnable)
        {
        }

        /// <summary>
        /// 校正時の環境情報を取得する
        /// </summary>
        /// <param name="environmentTemperature">環境温度</param>
        /// <param name="environmentHumidity">環境湿度</param>
        public void SetCalibEnvironmentInfomation(out string environmentTemperature, out string environmentHumidity)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// 白校正データの設定
        /// </summary>
        /// <param name="condition">扱う白校正の測定条件</param>
        /// <param name="whiteCalId">白校正プレートID</param>
        /// <param name="data">白校正値情報</param>
        void ISensor.SetWhiteCalibrationData(WhiteCalibrationCondition condition,int whiteCalId, in double[] data)
        {
            // Each explicit ISensor member below forwards its arguments unchanged to the class
            // member of the same name.
            SetWhiteCalibrationData(condition, whiteCalId, in data);
        }

        /// <summary>
        /// ユーザー校正データの設定
        /// </summary>
        /// <param name="condition">ユーザー校正の測定条件</param>
        /// <param name="userCalId">ユーザー校正プレートID</param>
        /// <param name="data">ユーザー校正値情報</param>
        void ISensor.SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            SetUserCalibrationData(condition, userCalId, in data);
        }

        /// <summary>
        /// ジョブ情報の読込
        /// 測定機内に保持しているジョブ情報を取得します。
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="jobInfo">ジョブ情報</param>
        void ISensor.ReadJobInfo(in int jobNum, out JobInfo jobInfo)
        {
            ReadJobInfo(in jobNum, out jobInfo);
        }

        /// <summary>
        /// ジョブ情報の削除
        /// 測定機内に保持しているジョブを削除します。
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        void ISensor.ClearJobInfo(in int jobNum)
        {
            ClearJobInfo(in jobNum);
        }

        /// <summary>
        /// ジョブヘッダの書込
        /// 測定機にジョブ内容を送信します。
        /// </summary>
        /// <param name="jobInfo"></param>
        void ISensor.WriteJobHeader(in JobInfo jobInfo)
        {
            WriteJobHeader(in jobInfo);
        }

        /// <summary>
        /// ジョブステップの書込
        /// 測定機にジョブ内容を送信します。
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="step">ジョブステップ</param>
        void ISensor.WriteJobStep(int jobNum, in IJobStep step)
        {
            WriteJobStep(jobNum, in step);
        }

        /// <summary>
        /// ジョブ画像情報の書込
        /// </summary>
        /// <param name="jobNum">ジョブ番号</param>
        /// <param name="image">ジョブ画像情報</param>
        void ISensor.WriteJobImage(int jobNum, in JobImage image)
        {
            WriteJobImage(jobNum, in image);
        }

        /// <summary>
        /// リモート測定タスクを実行する
        /// </summary>
        private void RunRemoteMeasureTask()
        {
            // Runs the polling loop on the calling thread with the token of whatever _remoteCts
            // holds at the time of the call; RemoteThread below does the same.
            RemoteMeasureTask(_remoteCts.Token);
        }

        /// <summary>
        /// Milliseconds between two polls of the instrument for a measurement taken on it.
        /// </summary>
        private const int REMOTE_POLLING_INTERVAL_MSEC = 500;

        /// <summary>
        /// The remote measurement task started by StartSensorTriggerMeasurementMode.
        /// </summary>
        private void RemoteThread()
        {
            RemoteMeasureTask(_remoteCts.Token);
        }

        /// <summary>
        /// Polls the instrument until cancelled. Each measurement taken on the instrument is read,
        /// remote mode is set again (as StartSensorTriggerMeasurementMode does for stored data) and
        /// the data goes to the measured handler; a failure goes to the error handler and polling
        /// goes on.
        /// </summary>
        private void RemoteMeasureTask(CancellationToken token)
        {
            // Cancellation is checked before each poll, so a cancel during a read takes effect
            // only after that read, its handler and the wait have finished.
            while (!token.IsCancellationRequested)
            {
                try
                {
                    // The instrument is read only when it reports trigger data; otherwise this
                    // pass only waits.
                    if (IsTriggerDataExist())
                    {
                        var data = GetRemoteMeasuredData();
                        // Remote mode is switched on after the read and before the handler runs;
                        // the handler runs on the thread that runs this loop.
                        ExecuteSWS(SWS_RemoteStatusEnum.ON);
                        _onRemoteMeasured?.Invoke(data);
                    }
                }
                catch (WelrevelRuntimeException ex)
                {
                    _onRemoteMeasuredError?.Invoke(ex);
                }
                // Waiting on the token's wait handle returns as soon as the token is cancelled, so
                // a cancel does not sit out the full 500 ms as Thread.Sleep would.
                token.WaitHandle.WaitOne(REMOTE_POLLING_INTERVAL_MSEC);
            }
        }

        /// <summary>
        /// 輝度測定が可能になるまでSTR命令を再試行する
        /// </summary>
        /// <param name="command">STR命令</param>
        /// <param name="maxRetryCount">最大再試行回数</param>
        /// <param name="retryPeriodMsec">再試行間隔(ミリ秒)</param>
        private void ExecuteStrCommandWithRetry(SerialCommandBase command, int maxRetryCount, int retryPeriodMsec)
        {
            // Makes up to maxRetryCount + 1 attempts; with a maxRetryCount of 0 the command runs
            // exactly once.
            for (int retryCount = 0; retryCount <= maxRetryCount; retryCount++)
            {
                // Only attempts after the first wait retryPeriodMsec and log the retry count.
                if (retryCount != 0)
                {
                    Thread.Sleep(retryPeriodMsec);
                    TheLogger.Info(string.Format("", retryCount));
                }

                _serialCommandRunner.Execute(command);

                STR_LuminanceExistenceEnum luminanceExistence = STR_LuminanceExistenceEnum.Impossible;
                // The older command type is tested first, so an object that matches both types is
                // read through its older fields.
                if (command is STR_Command_BeforeV1_10 strCommandBeforeV110)
                {
                    CommandResponseValidate(strCommandBeforeV110.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                    luminanceExistence = strCommandBeforeV110.Recv_LuminanceExistence.Value;
                    TheLogger.Warning(string.Format("",
                        strCommandBeforeV110.Recv_LuminanceExistence.Value,
                        strCommandBeforeV110.Recv_VoltageState.Value,
                        strCommandBeforeV110.Recv_WhiteCalibrationExistence.Value));
                }
                else if (command is STR_Command strCommand)
                {
                    CommandResponseValidate(strCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                    luminanceExistence = strCommand.Recv_LuminanceExistence.Value;
                    TheLogger.Warning(string.Format("",
                        strCommand.Recv_LuminanceExistence.Value,
                        strCommand.Recv_VoltageState.Value,
                        strCommand.Recv_WhiteCalibrationExistence.Value));
                }
                else
                {
                    // A command of any other type runs once, with no response check and no retry.
                    break;
                }

                // The loop stops as soon as luminance is Possible; if it never is, the loop ends
                // after the last attempt and the method returns without an error.
                if (luminanceExistence == STR_LuminanceExistenceEnum.Possible)
                {
                    break;
                }

                TheLogger.Warning(string.Format("", retryCount, luminanceExistence));
            }
        }

        /// <summary>
        /// 許容差の基本情報
        /// </summary>
        private class ToleranceBaseData
        {
            /// <summary>
            /// The parameterless constructor leaves ObsIll at 0, ToleranceKind at its default and
            /// TtrCommand null, for filling by property setters.
            /// </summary>
            public ToleranceBaseData()
            {
            }

            /// <summary>
            /// Groups an ObsIll value, a tolerance kind and the TTR_Command that goes with them
            /// into one record.
            /// </summary>
            public ToleranceBaseData(int obsIll, ToleranceKindEnum toleranceKind, TTR_Command ttrCommand)
            {
                ObsIll = obsIll;
                ToleranceKind = toleranceKind;
                TtrCommand = ttrCommand;
            }

            public int ObsIll { get; set; }

            public ToleranceKindEnum ToleranceKind { get; set; }

            public TTR_Command TtrCommand { get; set; }
        }
    }
}
