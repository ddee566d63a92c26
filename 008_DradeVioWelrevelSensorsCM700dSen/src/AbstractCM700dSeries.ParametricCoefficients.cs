/*
 * Part of a sensor class that drives the instrument through serial commands, each run by
 * _serialCommandRunner and checked by CommandResponseValidate, except where ERR_ERROR_20 is read
 * as "no data". UpdateTargetLegacy reads a target's registration (TPR) and its SCI and SCE data.
 * It writes them back as a new registration through TDS property and data records, then sends TTS
 * tolerance commands built from the environment's observer and illuminant pairs. Finally it
 * re-reads TPR into _targetTable. The coefficient readers build
 * LegacyParametricCoefficientCollection values either from a Target's tolerances or from TTR
 * responses. Sample info, ECR results and the environment number are cached in fields so repeated
 * lookups skip the serial link.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using System;
using System.Collections.Generic;
using System.Linq;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : ISensor, ISensorInspection
    {
        #region パラメータ設定メソッド

        /// <summary>
        /// タイプ９用の正補間を行うパラメータを設定します。
        /// （TTS-XX-03:パラメータの更新 [タイプ９]）
        /// </summary>
        /// <param name="measuredDataUUID"></param>
        /// <param name="targetNumber"></param>
        /// <param name="name"></param>
        /// <param name="bankToleranceCollection"></param>
        /// <param name="parametricCoefficientCollection"></param>
        [Execute]
        public void UpdateTargetLegacy(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection,
            LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            // The registration read here decides everything that follows: its data attribute picks
            // the read command family, and its area and mode are carried into the TDS record.
            TPR_Command commandTPR = GetTprCommand(targetNumber);

            #region 測定データ取得

            // All four start null and stay null unless read successfully; later steps treat null
            // as "no data for this mode" and skip writing that record.
            TDR_Command tdr0 = null;
            TDR_Command tdr1 = null;
            TDR_1_Command tdrc0 = null;
            TDR_1_Command tdrc1 = null;
            // Reflectivity targets are read with TDR (spectral data), colorimetric targets with
            // TDR_1; any other attribute leaves all four null, so no data records are written.
            if (commandTPR.Recv_DataAttr.Value == TPR_DataAttrEnum.REFLECTIVITY)
            {
                tdr0 = new TDR_Command();
                tdr0.Send_TargetNo.Value = targetNumber;
                tdr0.Send_MeasCondMode.Value = TDR_MeasCondModeEnum.SCI;
                _serialCommandRunner.Execute(tdr0);
                // ERR_ERROR_20 means this mode holds no data, so the command is dropped instead of
                // treated as a failure; any other code goes to CommandResponseValidate.
                if (tdr0.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == CM700dConst.ERR_ERROR_20)
                {
                    tdr0 = null;
                }
                else
                {
                    CommandResponseValidate(tdr0.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
                // The SCE read runs whatever the SCI result was, so a target holding only SCE data
                // still keeps it.
                tdr1 = new TDR_Command();
                tdr1.Send_TargetNo.Value = targetNumber;
                tdr1.Send_MeasCondMode.Value = TDR_MeasCondModeEnum.SCE;
                _serialCommandRunner.Execute(tdr1);
                if (tdr1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == CM700dConst.ERR_ERROR_20)
                {
                    tdr1 = null;
                }
                else
                {
                    CommandResponseValidate(tdr1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
            }
            else if (commandTPR.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC)
            {
                tdrc0 = new TDR_1_Command();
                tdrc0.Send_TargetNo.Value = targetNumber;
                tdrc0.Send_MeasCondMode.Value = TDR_MeasCondModeEnum.SCI;
                _serialCommandRunner.Execute(tdrc0);
                if (tdrc0.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == CM700dConst.ERR_ERROR_20)
                {
                    tdrc0 = null;
                }
                else
                {
                    CommandResponseValidate(tdrc0.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
                tdrc1 = new TDR_1_Command();
                tdrc1.Send_TargetNo.Value = targetNumber;
                tdrc1.Send_MeasCondMode.Value = TDR_MeasCondModeEnum.SCE;
                _serialCommandRunner.Execute(tdrc1);
                if (tdrc1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == CM700dConst.ERR_ERROR_20)
                {
                    tdrc1 = null;
                }
                else
                {
                    CommandResponseValidate(tdrc1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
            }

            #endregion

            #region TDS データ登録

            // The property record takes index 1; data records written after it start at index 2.
            TDS_Property_Command tds_cmd = new TDS_Property_Command();
            tds_cmd.Send_TargetIndex.Value = 1;
            tds_cmd.Send_TargetNo.Value = targetNumber;
            // The TPR area and mode enums are translated to their TDS counterparts through lookup
            // tables, so the new registration keeps the same measurement conditions.
            tds_cmd.Send_MeasCondArea.Value = _tprMeasCondAreaToTdsMeasCondArea[commandTPR.Recv_MeasCondArea.Value];
            tds_cmd.Send_MeasCondMode.Value = _tprMeasCondModeEnumToTdsMeasCondModeEnum[commandTPR.Recv_MeasCondMode.Value];
            if (commandTPR.Recv_DataAttr.Value == TPR_DataAttrEnum.REFLECTIVITY)
            {
                tds_cmd.Send_DataAttr.Value = TDS_DataAttrEnum.REFLECTIVITY;
            }
            else if (commandTPR.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC)
            {
                tds_cmd.Send_DataAttr.Value = TDS_DataAttrEnum.COLORIMETRIC;
            }
            // The timestamp uses the local clock, and its local date and time parts are sent one
            // field at a time.
            DateTimeOffset currentDateTime = new DateTimeOffset(DateTime.Now);
            tds_cmd.Send_Year.Value = currentDateTime.Year;
            tds_cmd.Send_Month.Value = currentDateTime.Month;
            tds_cmd.Send_Day.Value = currentDateTime.Day;
            tds_cmd.Send_Hour.Value = currentDateTime.Hour;
            tds_cmd.Send_Minute.Value = currentDateTime.Minute;
            tds_cmd.Send_Second.Value = currentDateTime.Second;
            // GetSendComment builds the comment from name together with the comment field's
            // Length.
            tds_cmd.Send_Comment.Value = GetSendComment(name, tds_cmd.Send_Comment.Length);
            _serialCommandRunner.Execute(tds_cmd);
            CommandResponseValidate(tds_cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Next free record slot. SCI data goes to 2; SCE goes to 3 when SCI was written and to
            // 2 when it was not.
            int tdsIndex = 2;

            if (tds_cmd.Send_DataAttr.Value == TDS_DataAttrEnum.REFLECTIVITY)
            {
                // SCI spectral data is written only when the registered mode includes SCI (SCI or
                // SCISCE) and the SCI read returned data.
                if ((tds_cmd.Send_MeasCondMode.Value == TDS_MeasCondModeEnum.SCI || tds_cmd.Send_MeasCondMode.Value == TDS_MeasCondModeEnum.SCISCE) && tdr0 != null)
                {
                    TDS_Spectrum_Commnad tds_spectrum_cmd = null;
                    tds_spectrum_cmd = new TDS_Spectrum_Commnad();
                    tds_spectrum_cmd.Send_TargetIndex.Value = tdsIndex;
                    // The loop bound comes from the received array, so the send array is indexed
                    // up to that same length.
                    for (int i = 0; i < tdr0.Recv_ReflectanceData.Length; i++)
                    {
                        tds_spectrum_cmd.Send_ReflectanceData[i].Value = tdr0.Recv_ReflectanceData[i].Value;
                    }
                    _serialCommandRunner.Execute(tds_spectrum_cmd);
                    CommandResponseValidate(tds_spectrum_cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                    tdsIndex++;
                }
                // Same rule for SCE; tdsIndex is not advanced afterwards because no further data
                // record follows.
                if ((tds_cmd.Send_MeasCondMode.Value == TDS_MeasCondModeEnum.SCE || tds_cmd.Send_MeasCondMode.Value == TDS_MeasCondModeEnum.SCISCE) && tdr1 != null)
                {
                    TDS_Spectrum_Commnad tds_spectrum_cmd = null;
                    tds_spectrum_cmd = new TDS_Spectrum_Commnad();
                    tds_spectrum_cmd.Send_TargetIndex.Value = tdsIndex;
                    for (int i = 0; i < tdr1.Recv_ReflectanceData.Length; i++)
                    {
                        tds_spectrum_cmd.Send_ReflectanceData[i].Value = tdr1.Recv_ReflectanceData[i].Value;
                    }
                    _serialCommandRunner.Execute(tds_spectrum_cmd);
                    CommandResponseValidate(tds_spectrum_cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }

            }
            else if (tds_cmd.Send_DataAttr.Value == TDS_DataAttrEnum.COLORIMETRIC)
            {
                // Unlike the reflectivity branch, colorimetric data is written for every mode that
                // was read, without checking the registered mode; the slot numbering is the same.
                if (tdrc0 != null)
                {
                    SetColorimetricData(TDS_MeasCondModeEnum.SCI, tdrc0, tdsIndex);
                    tdsIndex++;
                }
                if (tdrc1 != null)
                {
                    SetColorimetricData(TDS_MeasCondModeEnum.SCE, tdrc1, tdsIndex);
                }
            }

            #endregion

            #region TTS データ登録

            // The observer and illuminant pairs of the current environment are read into an array
            // and combined with the tolerances and coefficients to build the TTS commands.
            var observationIlluminant = ReadObservationIlluminantsMain().ToArray();
            var commandQueue = CreateTTSCommand(
                targetNumber,
                bankToleranceCollection,
                observationIlluminant,
                parametricCoefficientCollection,
                commandTPR);
            // The commands run in queue order, and each response is validated right after its
            // command, before the next is sent.
            foreach (var item in commandQueue)
            {
                _serialCommandRunner.Execute(item);
                CommandResponseValidate(item.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }

            #endregion


            // TDS_01の発行でTPRがクリアされるがターゲット番号のみはターゲット番号登録分で補完する
            commandTPR = new TPR_Command();
            // Only the target number is set, so the device answers with the registration just
            // written.
            commandTPR.Send_TargetNo.Value = targetNumber;
            _serialCommandRunner.Execute(commandTPR);
            CommandResponseValidate(commandTPR.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // This replaces any cached TPR for this target number, so later GetTprCommand calls
            // for it see the new registration. With no cache yet there is nothing to replace.
            if (_targetTable != null)
            {
                // Storing it here means later GetTprCommand calls for this target see the new
                // registration instead of the one read at the start.
                _targetTable[targetNumber] = commandTPR;
            }

            // Device status is refreshed after the writes finish.
            StatusUpdate();
        }
        #endregion

        #region 測定データ読み取り系メソッド

        /// <summary>
        /// サンプルデータ#の日時を期間と比較します。
        /// </summary>
        /// <param name="sampleNumber"></param>
        /// <param name="fromDate"></param>
        /// <param name="toDate"></param>
        /// <param name="readSampleParameter"></param>
        /// <returns>
        /// 日付が fromDate より過去→-1<br/>
        /// 日付が toDate より未来→+1<br/>
        /// それ以外→0<br/>
        /// サンプルデータ#が不正→-1
        /// </returns>
        public int CompareSampleNumber(int sampleNumber, DateTime fromDate, DateTime toDate, ReadSampleParameter readSampleParameter = null)
        {
            // A sample that does not exist (ERR_ERROR_20) yields null. It returns -1, the same
            // answer as a sample older than fromDate.
            var cmd = LoadSampleInfo(sampleNumber);
            if (cmd == null)
            {
                return -1;
            }

            var value = ConvertToDateTimeOffset(cmd);
            // Both bounds are inclusive. With fromDate 10:00 and toDate 12:00, a sample at 10:00
            // or 12:00 returns 0, one at 09:59 returns -1, and one at 12:01 returns +1.
            if (value.CompareTo(fromDate) == -1)
            {
                return -1;
            }

            if (value.CompareTo(toDate) == +1)
            {
                return +1;
            }

            return 0;
        }
        #endregion

        #region パラメトリック係数取得メソッド

        /// <summary>
        /// パラメトリック補正係数を取得します。
        /// </summary>
        /// <param name="target">ターゲット情報</param>
        /// <returns>パラメトリック補正係数コレクション</returns>
        [Execute]
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target)
        {
            var list = new LegacyParametricCoefficientCollection();


            //データコレクションに登録する入射光の種類。
            var modes = new List<TOR_MeasCondModeEnum>();

            //担当は正補間の騙しだけなので、TOR呼び出しは使わず
            //登録された評価パターンから、パラメトリック係数を算出する。

            //sci sceが登録済みならどちらも返す
            if( target.Tolerances.Keys.Count() == 2)
            {
                modes.Add(TOR_MeasCondModeEnum.SCI);
                modes.Add(TOR_MeasCondModeEnum.SCE);
            }
            //他は現状、正補間のみ判定なので、これ以降に入ってくるのはどちらか片方のみ
            else
            {
                // With any other key count, the target's specular component property picks the
                // single mode. If that property is missing, the default collection is returned at
                // once.
                var scet = this.GetProperties<SpecularComponent>(target, PropertyCode.SpecularComponent);
                if (!scet.Any())
                {
                    //何もなければ、機種デフォルトを返す。
                    return list.GetDefaultCollection();
                }
                // Only the first property value is used. A value that is neither SCI nor SCE adds
                // no mode, and an empty list is returned.
                switch (scet.FirstOrDefault().Value)
                {
                    case SpecularComponentEnum.SCI:
                        modes.Add(TOR_MeasCondModeEnum.SCI);
                        break;
                    case SpecularComponentEnum.SCE:
                        modes.Add(TOR_MeasCondModeEnum.SCE);
                        break;
                }
            }

            // No device values are read in this overload; every entry gets 1.0 for L, C and H.
            foreach (var item in modes)
            {                
                //機種デフォルトを設定しておく。
                var v = new LegacyParametricCoefficient {
                    ParametricCoefficientL = 1.0,
                    ParametricCoefficientC = 1.0,
                    ParametricCoefficientH = 1.0
                };

                //決め打ちだけど、SCIとSCE
                if(target.Tolerances.Keys.Count() == 2)
                {
                    // Entries for the two-mode case are keyed by Sci or Sce, matching the mode
                    // being added.
                    var groupTrait = GroupTrait.Sci;
                    if(item == TOR_MeasCondModeEnum.SCE)
                    {
                        groupTrait = GroupTrait.Sce;
                    }
                    list.Add(groupTrait, v);
                }
                else
                {
                    // A single mode is stored under NoTrait instead of its SCI or SCE trait.
                    list.Add(GroupTrait.NoTrait, v);
                }
            }
            return list;
        }

        /// <summary>
        /// パラメトリック補正係数を取得します。
        /// </summary>
        /// <param name="target">ターゲット情報</param>
        /// <param name="targetNumber">ターゲット番号</param>
        /// <returns>パラメトリック補正係数コレクション</returns>
        [Execute]
        public LegacyParametricCoefficientCollection ReadParametricCoefficients(Target target, int targetNumber)
        {
            var list = new LegacyParametricCoefficientCollection();

            // The TPR measurement mode is mapped to a measurement mode, and that mode decides
            // which group traits get a TTR read.
            var tpr = GetTprCommand(targetNumber);
            //ボード測定モードによってTTRを呼び出す判定が決まる。
            var mode = _tprMeasCondModeToMeasurementMode[tpr.Recv_MeasCondMode.Value];
            
            //TTRを呼ぶ。 TTRの結果からパラメトリック係数を取ったりする。
            foreach (var groupTrait in ConvertToGroupTraits(mode))
            {             
                var ttr = GetTtrCommand(targetNumber, groupTrait, mode);

                // A trait with no TTR result is skipped, so the returned collection can hold fewer
                // entries than there are traits, or none at all.
                if (ttr == null)
                {
                    continue;
                }

                //機種デフォルトを設定しておく。
                var v = new LegacyParametricCoefficient {
                    ParametricCoefficientL = 1.0,
                    ParametricCoefficientC = 1.0,
                    ParametricCoefficientH = 1.0
                };
                // The device reports coefficients in hundredths, so a raw 200 becomes 2.0. CMC
                // sets only L and C and leaves H at 1.0; any other equation keeps all three at
                // 1.0.
                switch (ttr.Recv_DispCondEquation.Value)
                {
                    case TTR_DispCondEquationEnum.CMC:
                        v.ParametricCoefficientL = ttr.Recv_ToleranceCMCParaml.Value / 100.0d;
                        v.ParametricCoefficientC = ttr.Recv_ToleranceCMCParamc.Value / 100.0d;
                        break;
                    case TTR_DispCondEquationEnum.DE1994:
                        v.ParametricCoefficientL = ttr.Recv_ToleranceE1994Paraml.Value / 100.0d;
                        v.ParametricCoefficientC = ttr.Recv_ToleranceE1994Paramc.Value / 100.0d;
                        v.ParametricCoefficientH = ttr.Recv_ToleranceE1994Paramh.Value / 100.0d;
                        break;
                    case TTR_DispCondEquationEnum.DE2000:
                        v.ParametricCoefficientL = ttr.Recv_ToleranceE2000Paraml.Value / 100.0d;
                        v.ParametricCoefficientC = ttr.Recv_ToleranceE2000Paramc.Value / 100.0d;
                        v.ParametricCoefficientH = ttr.Recv_ToleranceE2000Paramh.Value / 100.0d;
                        break;
                }
                list.Add(groupTrait, v);
            }
            return list;
        }

        #endregion

        #region 白校正データ取得系メソッド

        /// <summary>
        /// 白校正データ情報を取得します。
        /// </summary>
        /// <param name="ch">チャンネル</param>
        /// <returns>白校正データ情報</returns>
        public CalibrationDataInfo GetWhiteCalibrationData(int ch)
        {
            // These white calibration members are not available for this sensor, and each of them
            // throws NotSupportedException.
            throw new NotSupportedException();
        }

        /// <summary>
        /// 白校正データを削除します。
        /// </summary>
        /// <param name="ch">チャンネル</param>
        public void DeleteWhiteCalibrationData(int ch)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// ホワイトキャリブレーションを実行します。（本機種では未対応）
        /// </summary>
        /// <param name="calibrationData"></param>
        public void ExecuteWhiteCalibrationForCR400(CalibrationDataInfo calibrationData)
        {
            throw new NotSupportedException();
        }
        #endregion

        #region Non-public Methods

        /// <summary>
        /// 指定した番号のサンプルの情報を読み出します。
        /// </summary>
        /// <param name="number">番号(1 ～ SENSOR_SAMPLE_COUNT)</param>
        /// <returns>サンプル情報</returns>
        /// <exception cref="SensorHwError">通信エラー等のセンサ固有のエラーが発生した場合</exception>
        private SPR_Command LoadSampleInfo(int number)
        {
            // A cached sample returns without any serial traffic. Only successful reads are
            // cached, so a missing sample is queried again on every call.
            if (_sampleTable.ContainsKey(number))
            {
                return _sampleTable[number];
            }
            
            var command = new SPR_Command();
            command.Send_SampleNo.Value = number;
            _serialCommandRunner.Execute(command);

            // ERR_ERROR_20 marks an empty sample slot and yields null without validation or
            // caching.
            if (command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == CM700dConst.ERR_ERROR_20)
            {
                return null;
            }
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The command is cached only after its response passes validation.
            _sampleTable.Add(number, command);

            return command;
        }
        #endregion

        #region 環境情報取得系

        /// <summary>
        /// 環境Noの一致するコマンドを取得、<br/>
        /// 内部にキャッシュをもっておく
        /// </summary>
        /// <param name="environmentNo"></param>
        /// <returns></returns>
        private ECR_Command GetEcrCommand(int environmentNo)
        {
            ECR_Command cmd;

            // ECR results are cached per environment number, so each number is read from the
            // device at most once while it succeeds.
            if (_ecrCommandCacheTable.ContainsKey(environmentNo))
            {
                cmd = _ecrCommandCacheTable[environmentNo];
            }
            else
            {
                cmd = new ECR_Command();
                // The int is cast directly to the key enum used by the command.
                cmd.Send_EnvironmentNo.Value = (ECR_KeyNumberEnum)environmentNo;
                _serialCommandRunner.Execute(cmd);

                CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                _ecrCommandCacheTable.Add(environmentNo, cmd);
            }

            return cmd;
        }

        /// <summary>
        /// 環境番号を取得する。
        /// </summary>
        /// <returns></returns>
        private int GetEnvironmentNumber()
        {
            // A negative cache value means the number has not been read yet. Once a non-negative
            // number is stored, ENR is not sent again.
            if (_environmentNumberCache < 0)
            {
                var cmd = new ENR_Command();
                _serialCommandRunner.Execute(cmd);

                CommandResponseValidate(cmd.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                _environmentNumberCache = cmd.Recv_EnvironmentNo.Value;
            }
            return _environmentNumberCache;
        }

        /// <summary>
        /// 環境情報のメインの照明情報を取得する。
        /// </summary>
        /// <returns></returns>
        private IEnumerable<SensorObserverIlluminant> ReadObservationIlluminantsMain()
        {
            // This runs through both caches, so only the first call sends ENR and ECR.
            var cmd = GetEcrCommand(GetEnvironmentNumber());
            // Always returns two pairs, Primary first and Secondary second. The Primary pair uses
            // illuminant 1 and the Secondary pair illuminant 2.
            return new List<SensorObserverIlluminant>(){
                            new SensorObserverIlluminant(
                                        ObservationCondition.Primary
                                        , ConvertToSensorObserver(cmd.Recv_DispCondObs1.Value)
                                        , ConvertToSensorIlluminant(cmd.Recv_DispCondIll1.Value))
                            , new SensorObserverIlluminant(
                                        ObservationCondition.Secondary
                                        , ConvertToSensorObserver(cmd.Recv_DispCondObs1.Value)
                                        , ConvertToSensorIlluminant(cmd.Recv_DispCondIll2.Value))
                    };
        }
        #endregion
    }
}
