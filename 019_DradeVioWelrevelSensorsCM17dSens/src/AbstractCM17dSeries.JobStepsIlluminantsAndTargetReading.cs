/*
 * Reads job steps, targets, samples, user illuminants and observer/illuminant settings from a
 * CM-17d instrument through the `_sdk` adaptor, and turns the raw SDK structs into library objects
 * such as `JobStepOperation`, `Target` and `Sample`. It also writes targets, user illuminants and
 * the target-protect flag. Every SDK call's result code goes through `SetWarningStatus` before its
 * out value is used. Target and sample reads follow a load-then-query order: `LoadTargetInfo`, or
 * `ClearSampleInfo` plus `LoadSampleInfo`, selects a record, and the following property and data
 * calls read from that record. The set of data types fetched for a record comes from
 * `GetDataTypes`, which picks them from the record's measurement mode.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using Dradevio.CMMISDK.API;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    /// <summary>CM-17d Seriesのコード1、2のセンサーを操作する機能を提供します。</summary>
    public abstract partial class AbstractCM17dSeries 
        : BindableBase
            , ISensor
            , IDisposable
            , ISensorWavelengthCorrection
            , ISensorInspection
    {
        #region 内部メソッド

        /// <summary>JobのStep一覧を取得します。</summary>
        /// <param name="jobNum">Job番号。</param>
        /// <param name="stepCount">Step数。LowImage含む。</param>
        /// <param name="imageNumberPairs">画像番号のペアリスト。</param>
        /// <param name="jobInfo">Step一覧を追加するJob情報。</param>
        private void GetJobStepList(int jobNum, int stepCount, in Dictionary<int, int> imageNumberPairs, ref JobInfo jobInfo)
        {
            // Step numbers run from 0 to `stepCount - 1`, and steps are appended to
            // `jobInfo.StepList` in that order, so list position matches step number. A
            // `stepCount` of zero or less leaves the list unchanged.
            for (int stepNum = 0; stepNum < stepCount; stepNum++)
            {
                // `type` starts at its default value and is filled by the SDK call.
                // `SetWarningStatus` runs before `type` is inspected, so a failing result code is
                // handled first.
                _CMMISDK_JobStepType type = default;
                CmmisdkAdaptor.ResultCodeEnum result = _sdk.GetJobStepType(jobNum, stepNum, out type);

                SetWarningStatus(result);

                // Only `JOB_STEPTYPE_OPERATION` is treated as an operation step. Every other step
                // type returned by the SDK is read as a result step through `GetJobStepResult`.
                if (type == _CMMISDK_JobStepType.JOB_STEPTYPE_OPERATION)
                {
                    // `imageNumberPairs` is passed through so that the step's device image number
                    // can be translated to a job image number.
                    GetJobStepOperation(jobNum, stepNum, imageNumberPairs, out JobStepOperation stepOperation);
                    jobInfo.StepList.Add(stepOperation);
                }
                else
                {
                    GetJobStepResult(jobNum, stepNum, out JobStepResult stepResult);
                    jobInfo.StepList.Add(stepResult);
                }

            }


        }

        /// <summary>Step情報(操作)を取得します。</summary>
        /// <param name="jobNum">Job番号。</param>
        /// <param name="stepNum">Job Step番号。</param>
        /// <param name="imageNumberPairs">画像番号のペアリスト。</param>
        /// <param name="stepOperation">Step情報(操作)。</param>
        private void GetJobStepOperation(int jobNum, int stepNum, in Dictionary<int, int> imageNumberPairs, out JobStepOperation stepOperation)
        {
            // The raw operation struct supplies the measurement condition, the related target
            // number, the image number, the comment and name bytes, the averaging counts and the
            // prev/next continuity flags.
            CMMISDK_JobStepOperation jobStepOperation = default;
            CmmisdkAdaptor.ResultCodeEnum result = _sdk.GetJobStepForOperation(jobNum, stepNum, out jobStepOperation);
            SetWarningStatus(result);

            IMeasurementCondition measurementCondition = CreateMeasurementCondition(jobStepOperation);

            // `targetNumber` is kept separately from `relation_target` because the
            // `NoDataSensorException` handler below resets it to 0. The later `targetNumber == 0`
            // argument then reports the step as having no target.
            int targetNumber = jobStepOperation.relation_target;
            Target target = null;
            int[] groupList = null;

            // A `relation_target` of 0 skips the target read entirely, which leaves `target` and
            // `groupList` null and `targetNumber` at 0.
            if (jobStepOperation.relation_target != 0)
            {
                try
                {
                    // Tolerances and the sample-read parameter are passed as null, so only the
                    // target data and its group list are read here. The error code returned by
                    // `ReadTarget` is discarded.
                    target = ReadTarget(
                          jobStepOperation.relation_target
                        , (DefaultToleranceCollection)null           // DIではターゲットの公差は取得しない
                        , (ReadSampleParameter)null  // DIではReadSampleParameterは取得しない
                        , out groupList
                        , out SensorErrorCodeEnum errorCode);
                }
                catch (NoDataSensorException) // DIではNo Dataが帰ってくることがあるため検出して対応する
                {
                    // All three values are reset together, so a step whose target read returned no
                    // data looks the same as a step that never had a related target.
                    targetNumber = 0;
                    target = null;
                    groupList = null;
                }
            }

            int jobImageNumber = default;
            // Pairs map the SDK's `image_num` to a job image number. Example: with pairs {5→1}, an
            // `image_num` of 5 gives 1, while an `image_num` of 7 has no entry and falls back to
            // `JOB_IMAGE_MAX_COUNT`.
            if (imageNumberPairs.ContainsKey(jobStepOperation.image_num))
            {
                imageNumberPairs.TryGetValue(jobStepOperation.image_num, out jobImageNumber);
            }
            else 
            {
                // `JOB_IMAGE_MAX_COUNT` is the value stored when the step's image number has no
                // pairing.
                jobImageNumber = JOB_IMAGE_MAX_COUNT;
            }

            // Comment and name bytes have every `CMMISDK_NULL_MARK` byte removed wherever it
            // appears, not only trailing ones, before ASCII decoding. The prev/next flags are true
            // only when the byte equals `CmmisdkContinuousMeasurementEnum.Enable`.
            stepOperation = new JobStepOperation(
                  stepNum
                , Encoding.ASCII.GetString(jobStepOperation.comment.Where(x => x != CmmisdkConst.CMMISDK_NULL_MARK).ToArray())
                , Encoding.ASCII.GetString(jobStepOperation.name.Where(x => x != CmmisdkConst.CMMISDK_NULL_MARK).ToArray())
                , measurementCondition
                , jobStepOperation.auto_ave_times
                , jobStepOperation.manu_ave_times
                , targetNumber == 0
                , targetNumber
                , target
                , groupList
                , jobImageNumber
                , jobStepOperation.enable_prev == (byte)CmmisdkConst.CmmisdkContinuousMeasurementEnum.Enable
                , jobStepOperation.enable_next == (byte)CmmisdkConst.CmmisdkContinuousMeasurementEnum.Enable
                );
        }

        /// <summary>Step情報(結果)を取得する。</summary>
        /// <param name="jobNum">Job 番号。</param>
        /// <param name="stepNum">Job Step番号。</param>
        /// <param name="stepResult">Step情報(結果)。</param>
        private void GetJobStepResult(int jobNum, int stepNum, out JobStepResult stepResult)
        {
            // The result-step struct supplies the measurement condition, two observer/illuminant
            // pairs, the list of index codes and the prev/next continuity flags.
            CMMISDK_JobStepResult jobStepResult = default;
            CmmisdkAdaptor.ResultCodeEnum result = _sdk.GetJobStepForResult(jobNum, stepNum, out jobStepResult);
            SetWarningStatus(result);

            IMeasurementCondition measurementCondition = CreateMeasurementCondition(jobStepResult);

            var indexes = new List<SensorCustomIndexEnum>();
            // Each raw index value is cast to `SensorCustomIndexEnum` one for one. Order and
            // duplicates from the SDK array are kept.
            foreach (var index in jobStepResult.index)
            {
                indexes.Add((SensorCustomIndexEnum)index);
            }
            // When the secondary illuminant `ill2` is 0, the secondary observer is forced to enum
            // value 1 instead of taking `obs2`. Example: `ill2 = 0` with `obs2 = 0` yields
            // observer value 1. When `ill2` is nonzero, `obs2` is used as given.
            var obs2 = (SensorObserverEnum)(jobStepResult.ill2 == 0 ? 1 : jobStepResult.obs2);

            // The primary pair is built from `obs1`/`ill1` unchanged. The secondary pair always
            // exists, even when its illuminant is 0.
            stepResult = new JobStepResult(
                  stepNum
                , measurementCondition
                , new SensorObserverIlluminant(
                      ObservationCondition.Primary
                    , (SensorObserverEnum)jobStepResult.obs1
                    , (SensorIlluminantEnum)jobStepResult.ill1
                    )
                , new SensorObserverIlluminant(
                      ObservationCondition.Secondary
                    , obs2
                    , (SensorIlluminantEnum)jobStepResult.ill2
                    )
                , indexes
                , jobStepResult.enable_prev == (byte)CmmisdkConst.CmmisdkContinuousMeasurementEnum.Enable
                , jobStepResult.enable_next == (byte)CmmisdkConst.CmmisdkContinuousMeasurementEnum.Enable
                );
        }

        /// <summary>文字列からbyteの配列を生成する。</summary>
        /// <param name="str">文字列。</param>
        /// <param name="size">byte配列長</param>
        /// <returns>byteの配列。</returns>
        protected byte[] ConvertByteArray(string str, int size)
        {
            // The output always has exactly `size` bytes. A string longer than `size` is
            // truncated, and a shorter one is padded with zero bytes. Example: "AB" with size 4
            // gives {0x41, 0x42, 0, 0}.
            byte[] data = new byte[size];
            // A null string is treated as empty, which produces an all-zero array of length
            // `size`. A negative `size` makes the array allocation above throw.
            byte[] nameByte = Encoding.ASCII.GetBytes(str ?? string.Empty);
            for (int index = 0; index < data.Length; index++)
            {
                if (index < nameByte.Length)
                {
                    data[index] = nameByte[index];
                }
                else
                {
                    // Zero padding fills the rest of the fixed-length field after the string's
                    // bytes.
                    data[index] = 0;
                }
            }
            return data;
        }

        #endregion 内部メソッド

        #region ISensor実装

        /// <summary>サンプルを測定し、結果を返します。測定範囲は指定できません。</summary>
        /// <param name="number">番地。</param>
        /// <param name="readSampleParameter">サンプル読み出しパラメータ。</param>
        /// <param name="relationTargetNumber">関連ターゲット番地。</param>
        /// <param name="sensorErrorCode">エラー判定の結果。</param>
        /// <returns>測定結果</returns>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException">指定した番地は、測定値を書き込めない番地です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidConditionSensorException">指定した測定条件を満たすセンサーが存在しません。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InstrumentErrorSensorException">
        ///     測色データ精度異常です。データを採用できません。
        ///     測色データ周囲温度異常です。データを採用できません。 データを採用してください。
        ///     測色データ周囲温度異常です。温度補正は可能ですが測定精度が保証されません。 データを採用してください。
        /// </exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.TargetNotFoundSensorException">
        ///     指定したターゲットが見つかりません。
        /// </exception>
        public Sample ReadSample(int number, ReadSampleParameter readSampleParameter, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            // `readSampleParameter` is not passed on. The sample is read by address alone, and
            // `relationTargetNumber` is assigned by `ReadSampleMain` from the sample's properties.
            relationTargetNumber = -1; // 引数でパラメータがないため　Noとわかる値を設定しておく
            return ReadSampleMain(number, out relationTargetNumber, out sensorErrorCode);
        }

        /// <summary>ユーザー光源を設定します。</summary>
        /// <param name="data">ユーザー光源データ。</param>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException">指定したプロパティの設定が正しくありません。またはファイルパスがインストールされていません。</exception>
        public void SetUserIlluminant(SensorUserIlluminantData data)
        {
            // `name` receives the raw ASCII bytes of `data.Name` at their natural length. Unlike
            // `ConvertByteArray`, no padding or truncation to a fixed size happens here.
            CMMISDK_UserIlluminant value = new CMMISDK_UserIlluminant();
            value.name = Encoding.ASCII.GetBytes(data.Name);
            value.data = data.Data;
            SetWarningStatus(_sdk.SetUserIlluminant(value));
        }

        /// <summary>ユーザー光源を設定します。(DIモデル用)</summary>
        /// <param name="data">ユーザー光源データ。</param>
        /// <param name="inNum">ユーザー光源番号。</param>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException">指定したプロパティの設定が正しくありません。またはファイルパスがインストールされていません。</exception>
        public void SetUserIlluminantMulti(SensorUserIlluminantData data, int inNum)
        {
            // Same conversion as `SetUserIlluminant`, but the SDK call also receives `inNum` to
            // select which user illuminant slot is written.
            CMMISDK_UserIlluminant value = new CMMISDK_UserIlluminant();
            value.name = Encoding.ASCII.GetBytes(data.Name);
            value.data = data.Data;
            SetWarningStatus(_sdk.SetUserIlluminantMulti(value, inNum));
        }

        /// <summary>ユーザー光源情報を取得します。</summary>
        /// <returns>ユーザー光源。</returns>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException">指定したプロパティの設定が正しくありません。またはファイルパスがインストールされていません。</exception>
        public SensorUserIlluminantData GetUserIlluminant()
        {
            CMMISDK_UserIlluminant value = new CMMISDK_UserIlluminant();
            // The whole name byte array is decoded below, including any zero bytes. This differs
            // from the sample and target name handling, which strips 0x00 bytes before decoding.
            SetWarningStatus(_sdk.GetUserIlluminant(out value));
            return new SensorUserIlluminantData(Encoding.ASCII.GetString(value.name), value.data);
        }

        /// <summary>ユーザー光源情報を取得します。(DIモデル用)</summary>
        /// <returns>ユーザー光源。</returns>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException">指定したプロパティの設定が正しくありません。またはファイルパスがインストールされていません。</exception>
        public SensorUserIlluminantMultiData GetUserIlluminantMulti(int inNum)
        {
            CMMISDK_UserIlluminant value = new CMMISDK_UserIlluminant();
            // `inNum` selects the slot to read and is stored in the returned object alongside the
            // name and spectral data.
            SetWarningStatus(_sdk.GetUserIlluminantMulti(inNum, out value));
            return new SensorUserIlluminantMultiData(Encoding.ASCII.GetString(value.name), value.data, inNum);
        }

        #endregion

        #region ISensorInspection実装

        /// <summary>ターゲットを書き込みます。</summary>
        /// <param name="target">ターゲットデータ。</param>
        /// <param name="targetNumber">ターゲット番地。</param>
        /// <param name="groupList">グループリスト。</param>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException">指定した番地は、測定値を書き込めない番地です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException">指定した測定モードを満たすセンサーが存在しません。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.TargetUuidSensorException">
        ///     指定した番地には違うターゲットが設定されています。
        ///     指定した番地のターゲットは最新ではありません。
        ///     該当するターゲットはセンサーテーブルに存在しません。
        ///     指定した番地のターゲットはセンサーテーブルと異なるデータです。
        /// </exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.NoFreeTargetAreaSensorException">ターゲットの登録ができない、または空き領域がありません。</exception>
        [Execute]
        public virtual void WriteTargetForJob(Target target, int targetNumber, int[] groupList = null)
        {
            // The address is checked by `IsJobTargetNumber` before anything reaches the
            // instrument. A rejected number throws `InvalidParameterSensorException` without
            // calling `WriteTargetMain`.
            if (!IsJobTargetNumber(targetNumber))
            {
                throw new InvalidParameterSensorException(Resources.SensorError, Resources.InvalidTargetNumber, Resources.InvalidTargetNumberFor17d);
            }

            WriteTargetMain(target, targetNumber, groupList);
        }

        /// <summary>ターゲットを書き込みます。</summary>
        /// <param name="targetNumber">ターゲット番地。</param>
        /// <param name="target">ターゲットデータ。</param>
        /// <param name="sensorToleranceDataList">センサー公差情報コレクション。</param>
        /// <param name="parametricCoefficientCollection">パラメトリック係数コレクション。</param>
        public void WriteTargetLegacy(
            int targetNumber,
            Target target,
            ISensorToleranceData[] sensorToleranceDataList,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            // This method always throws, so callers of this interface method get
            // `NotSupportedException` on this series.
            throw new NotSupportedException();
        }

        /// <summary>ターゲットの書き込み禁止を設定します。</summary>
        /// <param name="isTargetProtect">ターゲットの書き込み禁止を設定します。true:書き込み禁止。false:書き込み禁止解除。</param>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.ReadOrRewriteFaildSensorException">指定した番地のターゲット書き込み禁止の設定ができません。</exception>
        [Execute]
        public void WriteTargetProtect(bool isTargetProtect)
        {
            // `true` calls `SetTargetProtectON` and `false` calls `SetTargetProtectOFF`. Each
            // call's result code goes through `SetWarningStatus`.
            if (isTargetProtect)
            {
                SetWarningStatus(_sdk.SetTargetProtectON());
            }
            else
            {
                SetWarningStatus(_sdk.SetTargetProtectOFF());
            }
        }

        /// <summary>センサーに設定されているターゲットへの書き込み禁止設定を取得します。</summary>
        /// <returns>書き込み禁止が設定されていれば true, 設定されていなければ false。</returns>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorIoException">パラメータに指定したファイルが開けません。</exception>
        [Execute]
        public bool ReadTargetProtect()
        {
            _CMMISDK_OnOff val = default;
            SetWarningStatus(_sdk.GetTargetProtect(out val));
            // Only `_CMMISDK_OnOff.ON` maps to true. Any other value the SDK returns reads as not
            // protected.
            return val == _CMMISDK_OnOff.ON;
        }
        /// <summary>ターゲットがデータベースに存在するかチェックします。</summary>
        /// <param name="targetNumber">ターゲット番地。</param>
        /// <param name="dataUuid">メジャードデータUUID。</param>
        /// <param name="uuidSensorException">UuidSensorException。</param>
        /// <returns>データベースに存在してまた、UUIDが一致する true, 存在しなければ、 false。</returns>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        private bool IsDupulicateTargetUuidMain(int targetNumber, MeasuredDataUUID dataUuid, out UuidSensorException uuidSensorException)
        {
            // The out exception is null unless a UUID conflict was caught. Callers can inspect it
            // only when the method returns true.
            uuidSensorException = null;

            try
            {
                // The library UUID is converted into the instrument's UUID struct before the
                // duplication check.
                CMMISDK_Uuid uuid = new CmmisdkDataBuilder().BuildInstrumentUuid(dataUuid);
                // A duplicate is detected through an exception: `SetWarningStatus` throwing
                // `UuidSensorException` for this result code is what makes the method return true.
                // Other exception types propagate to the caller.
                SetWarningStatus(_sdk.CheckTargetDuplication(targetNumber, uuid));
            }
            catch (UuidSensorException e)
            {
                uuidSensorException = e;
                return true;
            }

            return false;
        }

        /// <summary>測定条件を取得します。</summary>
        /// <returns>測定条件コレクション</returns>
        private IEnumerable<SensorObserverIlluminant> ReadObservationIlluminantsMain()
        {
            var result = new List<SensorObserverIlluminant>();
            // The array order matters because it is indexed by the integer value of each condition
            // further down.
            var observationConditions = new[]
            {
                ObservationCondition.Primary,
                ObservationCondition.Secondary,
            };

            _CMMISDK_Observer observer = default;
            _CMMISDK_Illuminant illuminant = default;
            foreach (var observationCondition in observationConditions)
            {
                var con = (int)observationCondition;
                // The enum's integer value is passed to the SDK as the condition number. The
                // `observer` and `illuminant` out values are overwritten on each pass.
                SetWarningStatus(_sdk.GetObserverAndIlluminant(con, out observer, out illuminant));

                // The primary condition is always reported. The secondary one is added only when
                // its illuminant differs from the enum default, so a device with no secondary
                // illuminant yields a single entry.
                if (observationCondition == ObservationCondition.Primary || illuminant != default(_CMMISDK_Illuminant))
                {
                    result.Add(new SensorObserverIlluminant(observationConditions[con], (SensorObserverEnum)observer, (SensorIlluminantEnum)illuminant));
                }
            }

            return result;
        }

        #endregion

        #region 単体モードで使用するメソッド

        /// <summary>サンプルデータをロード</summary>
        /// <param name="number">サンプルデータの番地</param>
        [Execute]
        private void ClearAndLoadSampleInfo(int number)
        {
            // The sample buffer is cleared before loading address `number`. Later
            // `GetSamplePropertyAll` and `GetSampleData` calls read whatever record this pair of
            // calls loaded.
            SetWarningStatus(_sdk.ClearSampleInfo());
            SetWarningStatus(_sdk.LoadSampleInfo(number));

        }

        /// <summary>サンプルを測定し、結果を返します。測定範囲は指定できません。</summary>
        /// <param name="number">番地</param>
        /// <returns>Sample</returns>
        private Sample ReadSampleMain(int number, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            // `CannotConvertDate` is the only other value this method assigns. All other failures
            // surface as exceptions from `SetWarningStatus`.
            sensorErrorCode = SensorErrorCodeEnum.None;

            // This must run before the property and data reads below. Without it they would read a
            // previously loaded sample.
            ClearAndLoadSampleInfo(number);

            CMMISDK_SamplePropertyAll samplePropertyAll = default;
            SetWarningStatus(_sdk.GetSamplePropertyAll(out samplePropertyAll));

            // The related target number comes from the stored sample itself.
            relationTargetNumber = samplePropertyAll.relation_target;
            // Bit value 16 of `warning` sets the flag for colour data types, and bit value 32 sets
            // it for `DATATYPE_SPEC`. Example: warning = 48 sets both flags, while warning = 16
            // sets only the colour one.
            bool measColorSpecialException = (samplePropertyAll.warning & 16) > 0;
            bool spectralSpecialException = (samplePropertyAll.warning & 32) > 0;

            var dataPropertyDataList = new List<DataPropertyData>();
            CMMISDK_Data cmmisdkData = default;
            // Data is fetched only for spectral records. For other attributes the list stays empty
            // and the creator receives no data entries.
            if (IsSpec((_CMMISDK_DataAttr)samplePropertyAll.data_attr))
            {
                // `GetDataTypes` chooses which data sets exist for the record's mode, scie and UV
                // settings. An unlisted mode yields nothing.
                foreach (_CMMISDK_DataType cmmisdkDataType in GetDataTypes(samplePropertyAll))
                {
                    SetWarningStatus(_sdk.GetSampleData(cmmisdkDataType, out cmmisdkData));
                    // Each data entry receives the flag matching its type: `DATATYPE_SPEC` takes
                    // the spectral bit, and every other type takes the colour bit.
                    var unknownFlag = cmmisdkDataType == _CMMISDK_DataType.DATATYPE_SPEC ? spectralSpecialException : measColorSpecialException;
                    dataPropertyDataList.Add(new DataPropertyData(cmmisdkDataType, cmmisdkData, unknownFlag));
                }
            }

            var dataPropertyManager = new CM17dDataPropertyCreator();
            // The creator combines device info, status, the raw properties and the collected data
            // into measured data. The sample address is passed in, and the last argument is null.
            var measuredData = dataPropertyManager.CreateMeasuredDataForSample(
                  _info
                , _status
                , samplePropertyAll
                , dataPropertyDataList
                , number
                , null);

            var analyzer = new MeasuredDataAnalyzer(GetSensorAnalyzer()).SetMeasuredData(measuredData);
            var measuredDataDate = analyzer.GetMeasuredDate();
            // The date taken from the built measured data is compared with the six raw date
            // fields. A mismatch only sets `CannotConvertDate` and does not stop the sample from
            // being returned.
            if (!analyzer.IsSame(
                measuredDataDate,
                samplePropertyAll.date[0],
                samplePropertyAll.date[1],
                samplePropertyAll.date[2],
                samplePropertyAll.date[3],
                samplePropertyAll.date[4],
                samplePropertyAll.date[5]))
            {
                sensorErrorCode = SensorErrorCodeEnum.CannotConvertDate;
            }

            // All 0x00 bytes are removed, including any in the middle, before ASCII decoding.
            var name = Encoding.ASCII.GetString(samplePropertyAll.name.Where(x => x != 0x00).ToArray());

            return new SensorSampleBuilder(measuredData)
                .Name(name)
                .Build();
        }

        private CM17dConst.CM17dSpecularComponentEnum ConvertTargetPropertyAllSpecularComponent(int specular)
        {
            // Raw values map as 0→SCI, 1→SCE, 2→SCI_SCE. Any other value throws
            // `NotSupportedException`.
            switch (specular)
            {
                case 0:
                    return CM17dConst.CM17dSpecularComponentEnum.SCI;
                case 1:
                    return CM17dConst.CM17dSpecularComponentEnum.SCE;
                case 2:
                    return CM17dConst.CM17dSpecularComponentEnum.SCI_SCE;
                default:
                    throw new NotSupportedException();
            }
        }
        private CM17dConst.CM17dMeasurementAreaEnum ConvertTargetPropertyAllMeasurementArea(int area)
        {
            // Raw values map as 0→MAV and 1→SAV. Any other value throws `NotSupportedException`.
            switch (area)
            {
                case 0:
                    return CM17dConst.CM17dMeasurementAreaEnum.MAV;
                case 1:
                    return CM17dConst.CM17dMeasurementAreaEnum.SAV;
                default:
                    throw new NotSupportedException();
            }
        }

        public bool IsEanableUvAdjustment()
        {
            // The answer comes from the cached `_capability` object, so no SDK call is made here.
            return _capability.UvAdjustment;
        }
        #endregion

        #region 内部メソッド

        /// <summary>_CMMISDK_ToleranceIdからデータタイプ取得</summary>
        /// <param name="property">CMMISDK_SamplePropertyAll</param>
        /// <returns>ToleranceId</returns>
        private IEnumerable<_CMMISDK_DataType> GetDataTypes(CMMISDK_SamplePropertyAll property)
        {
            // Both overloads read the same three fields and forward them to the shared mode
            // switch, so samples and targets pick data types with identical rules.
            return GetDataTypes((_CMMISDK_MeasMode)property.meas_mode, (_CMMISDK_SpecularComponent)property.meas_scie, (_CMMISDK_Uv)property.meas_uv);
        }
        private IEnumerable<_CMMISDK_DataType> GetDataTypes(CMMISDK_TargetPropertyAll property)
        {
            return GetDataTypes((_CMMISDK_MeasMode)property.meas_mode, (_CMMISDK_SpecularComponent)property.meas_scie, (_CMMISDK_Uv)property.meas_uv);
        }

        /// <summary>データタイプを取得します。</summary>
        /// <param name="measMode">測定モード</param>
        /// <param name="measScie">正反射</param>
        /// <param name="measUv">蛍光</param>
        /// <returns>ToleranceId</returns>
        private IEnumerable<_CMMISDK_DataType> GetDataTypes(_CMMISDK_MeasMode measMode, _CMMISDK_SpecularComponent measScie, _CMMISDK_Uv measUv)
        {
            // This is a lazy iterator, so the switch runs again on every enumeration. Opacity
            // mode, SPEC_AND_COLOR and SPEC_WITHOUT_UV_AND_COLOR yield BACKBLACK then SPEC.
            // Colour-only mode yields SPEC alone. Colour-and-gloss and gloss-only modes yield
            // BACKBLACK alone.
            switch (measMode)
            {
                case _CMMISDK_MeasMode.MEASMODE_COLORONLY:
                    yield return _CMMISDK_DataType.DATATYPE_SPEC;
                    break;
                case _CMMISDK_MeasMode.MEASMODE_COLORANDGLOSS:
                    yield return _CMMISDK_DataType.DATATYPE_BACKBLACK;
                    break;
                case _CMMISDK_MeasMode.MEASMODE_OPACITY:

                    // CM -1000で測定した図版（スペクトル＋色値）のターゲットを CM-17d で読みだしたとき、蛍光成分ありなし両方の値を返す

                    yield return _CMMISDK_DataType.DATATYPE_BACKBLACK;
                    // Two data sets are returned for this mode, so callers make two SDK data
                    // reads, in BACKBLACK-then-SPEC order.
                    yield return _CMMISDK_DataType.DATATYPE_SPEC;
                    break;
                case _CMMISDK_MeasMode.MEASMODE_GLOSSONLY:

                    // CM -1000で測定した図版（スペクトル＋色値）のターゲットを CM-17d で読みだしたとき、蛍光成分ありなしの値のみを返す

                    yield return _CMMISDK_DataType.DATATYPE_BACKBLACK;
                    break;
                // The CM-17d mode constants are cast into the SDK enum so they can share this
                // switch with the SDK's own modes.
                case (_CMMISDK_MeasMode)CM17dConst.CM17dMeasurementModeSDK.SPEC_AND_COLOR:

                    // CM-17d で図版（スペクトル＋色値）モードでのターゲットを読みだしたとき、蛍光成分あり／なしの値を返す
                    // テーブルもそのように設定されている

                    yield return _CMMISDK_DataType.DATATYPE_BACKBLACK;
                    yield return _CMMISDK_DataType.DATATYPE_SPEC;
                    break;
                case (_CMMISDK_MeasMode)CM17dConst.CM17dMeasurementModeSDK.SPEC_WITHOUT_UV_AND_COLOR:

                    // CM-17d で図版（スペクトル＋色値）モードでのターゲットを読みだしたとき、蛍光成分あり／なしの値を返す
                    // テーブルもそのように設定されている

                    yield return _CMMISDK_DataType.DATATYPE_BACKBLACK;
                    yield return _CMMISDK_DataType.DATATYPE_SPEC;
                    // Any mode not listed falls out of the switch and yields an empty sequence, so
                    // no data is read for it.
                    break;

            }
        }


        /// <summary>見本データか図版データか</summary>
        /// <param name="dataAttr">_CMMISDK_DataAttr</param>
        /// <returns>分光データであれば true。</returns>
        private bool IsSpec(_CMMISDK_DataAttr dataAttr)
        {
            // Only `DATAATTR_SPEC` counts. `ReadTargetMain` checks `IsColor` separately, so a
            // record can take both branches only if both predicates accept its attribute.
            return dataAttr == _CMMISDK_DataAttr.DATAATTR_SPEC;
        }

        #endregion

        /// <summary>目標以内の測光警告レベルを書き込みます。</summary>
        /// <param name="warningLevel">目標以内の測光警告レベル。</param>
        public void WriteWarningLevel(int warningLevel)
        {
            // This method always throws `NotSupportedException` for this series.
            throw new NotSupportedException();
        }

        #region ターゲット

        /// <summary>ターゲットを取得します。</summary>
        /// <param name="number">ターゲット番地。</param>
        /// <param name="groupList">グループリスト。</param>
        /// <param name="sensorErrorCode">エラー判定の結果。</param>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorSystemException">システムエラーが発生しました。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.SensorNotOpenException">センサーが認識されていない。または、OpenSensorを行っていない状態です。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.InvalidParameterSensorException">指定した番地にデータがありません。</exception>
        /// <exception cref="DradeVio.Welrevel.Libs.Sensor.Exceptions.UnhandledMeasuredDataException">
        ///     未対応の測定モードのため対応していないため、データの取得・作成に失敗しました。
        /// </exception>
        private Target ReadTargetMain(int number, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            // As in `ReadSampleMain`, the only non-exception error this method reports is a date
            // mismatch.
            sensorErrorCode = SensorErrorCodeEnum.None;

            // This loads target `number`, and every following `GetTarget*` call reads from it. The
            // tolerance and parametric queries further down also depend on this load.
            SetWarningStatus(_sdk.LoadTargetInfo(number));

            CMMISDK_TargetPropertyAll targetPropertyAll = default;
            SetWarningStatus(_sdk.GetTargetPropertyAll(out targetPropertyAll));

            // Mode value 2 is rejected with the `GlossOnly` reason before any data is read.
            if (targetPropertyAll.meas_mode == 2)
            {
                throw new UnhandledMeasuredDataException(UnhandledMeasuredDataException.ReasonEnum.GlossOnly, string.Empty);
            }

            // This uses the same bit layout as samples: 16 is the colour flag and 32 is the
            // spectral flag.
            bool measColorSpecialException = (targetPropertyAll.warning & 16) > 0;
            bool spectralSpecialException = (targetPropertyAll.warning & 32) > 0;

            // The raw group array is returned to the caller unchanged, including any
            // `CMMISDK_TARGETGROUP_NONE` entries.
            groupList = targetPropertyAll.group_list;
            var groupNamesArray = ReadGroupNames().ToArray();
            // NONE entries are skipped, and each other entry is used as an index into the
            // group-name list. The query is deferred, so the lookups run when the builder
            // enumerates it. Example: groups {2, NONE} give only the name at index 2.
            var groupNames = groupList
                .Where(x => x != CmmisdkConst.CMMISDK_TARGETGROUP_NONE)
                .Select(i => groupNamesArray[i]);

            var dataPropertyDataList = new List<DataPropertyData>();
            CMMISDK_Data cmmisdkData = default;
            // Spectral data is fetched once per data type, with the same flag choice as for
            // samples.
            if (IsSpec((_CMMISDK_DataAttr)targetPropertyAll.data_attr))
            {
                foreach (_CMMISDK_DataType cmmisdkDataType in GetDataTypes(targetPropertyAll))
                {
                    SetWarningStatus(_sdk.GetTargetData(cmmisdkDataType, out cmmisdkData));
                    var unknownFlag = cmmisdkDataType == _CMMISDK_DataType.DATATYPE_SPEC ? spectralSpecialException : measColorSpecialException;
                    dataPropertyDataList.Add(new DataPropertyData(cmmisdkDataType, cmmisdkData, unknownFlag));
                }
            }


            CMMISDK_ColorCond colorCond = default;
            CMMISDK_Data data = default;
            // For colour records, each data type is queried for observer slots 0 and 1. A slot is
            // kept only when its illuminant is nonzero, so up to two colour entries per data type
            // are added.
            if (IsColor((_CMMISDK_DataAttr)targetPropertyAll.data_attr))
            {
                // Color & Spec mode
                foreach (_CMMISDK_DataType cmmisdkDataType in GetDataTypes(targetPropertyAll))
                {
                    foreach (int obsNum in Enumerable.Range(0, 2))
                    {
                        SetWarningStatus(_sdk.GetTargetDataColor(cmmisdkDataType, obsNum, out colorCond, out data));
                        if (colorCond.ill != 0)
                        {
                            dataPropertyDataList.Add(new DataPropertyDataColor(cmmisdkDataType, colorCond, data));
                        }
                    }
                }
            }

            var creator = new CM17dDataPropertyCreator();
            // Unlike samples, target creation also receives the user illuminant document data. The
            // two trailing arguments are passed as null and false.
            var measuredData = creator.CreateMeasuredDataForTarget(
                  _info
                , _status
                , _userIlluminantInfoDocumentData
                , targetPropertyAll
                , dataPropertyDataList
                , null
                , false);

            var analyzer = new MeasuredDataAnalyzer(GetSensorAnalyzer()).SetMeasuredData(measuredData);
            var measuredDataDate = analyzer.GetMeasuredDate();
            // The date check mirrors the one in `ReadSampleMain`: a mismatch only sets
            // `CannotConvertDate`.
            if (!analyzer.IsSame(
                measuredDataDate,
                targetPropertyAll.date[0],
                targetPropertyAll.date[1],
                targetPropertyAll.date[2],
                targetPropertyAll.date[3],
                targetPropertyAll.date[4],
                targetPropertyAll.date[5]))
            {
                sensorErrorCode = SensorErrorCodeEnum.CannotConvertDate;
            }

            // 許容差
            IEnumerable<_CMMISDK_ToleranceId> selectedToleranceForTarget = null;
            CMMISDK_ToleranceList selectedToleranceIdList = default;
            // The selected tolerance ids exclude the `TABLE_ID_NOT_FOUND` entries. The filter is
            // lazy and runs when `GetBankToleranceCollection` enumerates it.
            SetWarningStatus(_sdk.GetSelectedToleranceForTarget(out selectedToleranceIdList));
            selectedToleranceForTarget = selectedToleranceIdList.selected.Where(x => x != CmmisdkConst.TABLE_ID_NOT_FOUND).Cast<_CMMISDK_ToleranceId>();

            // The tolerance and parametric lookups are handed over as delegates, so
            // `GetBankToleranceCollection` decides which ones to query. Each query still goes
            // through `SetWarningStatus` and reads from the loaded target.
            Func<_CMMISDK_ToleranceType, int, _CMMISDK_ToleranceId, CMMISDK_ToleranceData> toleranceDataQuery = (tt, w, i) =>
            {
                SetWarningStatus(_sdk.GetToleranceForTarget(tt, w, i, out CMMISDK_ToleranceData cmmisdkToleranceData));
                return cmmisdkToleranceData;
            };
            Func<_CMMISDK_ToleranceType, _CMMISDK_ParametricId, CMMISDK_ParametricCoef> parametricCoefQuery = (tt, i) =>
            {
                SetWarningStatus(_sdk.GetParametricForTarget(tt, i, out CMMISDK_ParametricCoef cmmisdkParametricCoef));
                return cmmisdkParametricCoef;
            };
            // Mode and scie are cast straight from the raw target fields into CM-17d enums. The
            // warning level and traits of the built measured data are also passed in.
            var tolerances = GetBankToleranceCollection(
                (CM17dConst.CM17dMeasurementModeEnum)targetPropertyAll.meas_mode,
                (CM17dConst.CM17dSpecularComponentEnum)targetPropertyAll.meas_scie,
                targetPropertyAll.warning_level,
                measuredData.Traits,
                selectedToleranceForTarget,
                toleranceDataQuery,
                parametricCoefQuery);

            new Guid(MeasuredDataUUID.FromInstrument(targetPropertyAll.uuid).AsBytes());

            // Trailing and embedded 0x00 bytes are removed before the name is decoded.
            var name = Encoding.ASCII.GetString(targetPropertyAll.name.Where(x => x != 0x00).ToArray());

            // The builder gathers the name, measured data, tolerances, the sample measurement
            // condition derived from the measured data, and the group names into the returned
            // target.
            return new SensorTargetBuilder()
                .Name(name)
                .MeasuredData(measuredData)
                .Tolerances(tolerances)
                .SampleMeasurementCondition(GetMeasurementCondition(measuredData))
                .DataTagNames(groupNames)
                .Build();

        }

        #endregion        
    }
}
