/*
 * Turns the replies of the instrument's serial commands into Target and Sample objects, and wraps
 * the commands that read or change device settings: measurement condition, environment condition,
 * date format, clock, periodic calibration and white calibration plate data. Each device call
 * follows one pattern. It fills the command's Send fields, runs the command through
 * _serialCommandRunner, and passes the ASCII response code to CommandResponseValidate before the
 * received values are used. The builders share the class's _info and _status objects, and lookup
 * tables such as _TdrDispCondIllToIilluminant turn raw command enums into library enums. Setting
 * the measurement condition also refreshes the calibration date table, the status check and the
 * stored white calibration plate ID.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// 分光測色計 CMシリーズ認識クラス
    /// </summary>
    /// <remarks>
    /// コンストラクタで渡し部分生成クラスのインスタンスで初期化が完了するように実装しています。
    /// </remarks>
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        /// <summary>Targetオブジェクトを生成します。</summary>
        /// <param name="tprCommand">コマンド実行結果</param>
        /// <param name="tdrCommandList">コマンド実行結果</param>
        /// <returns>生成したTargetオブジェクト</returns>
        /// <remarks>
        ///   access level : Private
        /// 
        ///   TPR、TDRの実行結果から、Targetオブジェクトを生成します。
        /// 
        /// 　Args :
        /// 　　　TPR_Command tprCommand
        ///   TDR_Command tdrCommand
        /// 　Return :
        /// 　　　Target target
        /// </remarks>
        private Target BuildTargetForReadTargetColorimetric(TPR_Command tprCommand, List<TDR_1_Command> tdrCommandList)
        {
            // Date is kept as six raw integers in year, month, day, hour, minute, second order,
            // exactly as the TPR reply gives them. The area goes through
            // GetMeasCondAreaToMeasurementArea, and the data is marked Uploaded.
            var targetDP = new TargetDataProperty
            {
                MeasurementArea = GetMeasCondAreaToMeasurementArea(tprCommand.Recv_MeasCondArea.Value),
                Date = new[] { tprCommand.Recv_Year.Value, tprCommand.Recv_Month.Value, tprCommand.Recv_Day.Value, tprCommand.Recv_Hour.Value, tprCommand.Recv_Minute.Value, tprCommand.Recv_Second.Value },
                DataAttribute = (int)DataAttribute.Uploaded,
            };

            // Collects one DataPropertyDataColor per TDR reply, in the order of tdrCommandList. An
            // empty list yields a target with no color entries.
            List<DataPropertyData> tdrDpList = new List<DataPropertyData>();

            // These six variables are declared outside the loop, so their values carry from one
            // TDR entry to the next. That matters when ConvertXyzValue returns early and leaves
            // them untouched.
            double l_value1 = 0.0, a_value1 = 0.0, b_value1 = 0.0;
            double l_value2 = 0.0, a_value2 = 0.0, b_value2 = 0.0;

            foreach (TDR_1_Command tdrCommand in tdrCommandList)
            {
                // Only SCI maps to SCI; any other TDR mode value becomes SCE.
                CM700dConst.CM700dSpecularComponentEnum specularComponent;
                if (tdrCommand.Send_MeasCondMode.Value == TDR_MeasCondModeEnum.SCI)
                {
                    specularComponent = CM700dConst.CM700dSpecularComponentEnum.SCI;
                }
                else
                {
                    specularComponent = CM700dConst.CM700dSpecularComponentEnum.SCE;
                }

                // For LAB and HUNTER_LAB the six values are replaced by ConvertXyzValue output
                // computed from the received values. Any other color space passes its received
                // values through unchanged.
                if (tdrCommand.Recv_DispCondColorSpace.Value == TDR_DispCondColorSpaceEnum.LAB)
                {
                    // Index 0 works from the Light1 values and Illuminant1, and index 1 from the
                    // Light2 values and Illuminant2. Both calls use the same list item code.
                    this.ConvertXyzValue(tdrCommand, ListItemCode.Lab_L, 0, ref l_value1, ref a_value1, ref b_value1);
                    this.ConvertXyzValue(tdrCommand, ListItemCode.Lab_L, 1, ref l_value2, ref a_value2, ref b_value2);
                }
                else if (tdrCommand.Recv_DispCondColorSpace.Value == TDR_DispCondColorSpaceEnum.HUNTER_LAB)
                {
                    this.ConvertXyzValue(tdrCommand, ListItemCode.LabHunter_L, 0, ref l_value1, ref a_value1, ref b_value1);
                    this.ConvertXyzValue(tdrCommand, ListItemCode.LabHunter_L, 1, ref l_value2, ref a_value2, ref b_value2);
                }
                else
                {
                    // Non-Lab color spaces store the six received values as they are.
                    l_value1 = tdrCommand.Recv_Light1ColorValue1.Value;
                    a_value1 = tdrCommand.Recv_Light1ColorValue2.Value;
                    b_value1 = tdrCommand.Recv_Light1ColorValue3.Value;
                    l_value2 = tdrCommand.Recv_Light2ColorValue1.Value;
                    a_value2 = tdrCommand.Recv_Light2ColorValue2.Value;
                    b_value2 = tdrCommand.Recv_Light2ColorValue3.Value;
                }

                // The color space is stored as the integer value of the TDR enum. Observer and
                // both illuminants are translated through the class's lookup tables.
                tdrDpList.Add(new DataPropertyDataColor(
                    SpecularComponent: specularComponent,
                    TDR_ColorSpace: (int)tdrCommand.Recv_DispCondColorSpace.Value,
                    Observer: this._tdrDispCondObsToObserver[tdrCommand.Recv_DispCondObs.Value],
                    Illuminant1: this._TdrDispCondIllToIilluminant[tdrCommand.Recv_DispCondIll1.Value],
                    ColorValue1: l_value1,
                    ColorValue2: a_value1,
                    ColorValue3: b_value1,
                    Illuminant2: this._TdrDispCondIllToIilluminant[tdrCommand.Recv_DispCondIll2.Value],
                    ColorValue4: l_value2,
                    ColorValue5: a_value2,
                    ColorValue6: b_value2));
            }

            // Combines the target property, the color entries, _info and _status into one
            // MeasuredData.
            var targetMeasData = new CM700dDataPropertyCreator().CreateMeasuredDataForTarget(this._info, this._status, targetDP, tdrDpList);

            // The sample measurement condition is derived from targetMeasData, so it can only be
            // built after the measured data exists.
            return new SensorTargetBuilder()
                .MeasuredData(targetMeasData)
                .SampleMeasurementCondition(this.GetMeasurementCondition(targetMeasData))
                .Build();
        }

        /// <summary>Lab値をXYZ値に変換します。</summary>
        /// <param name="tdrCommand">TDRコマンド</param>
        /// <param name="listItemCode">GMB準拠番号</param>
        /// <param name="obsCondNo">測定条件番号</param>
        /// <param name="x">X値</param>
        /// <param name="y">Y値</param>
        /// <param name="z">Z値</param>
        /// <remarks>
        ///   access level : Private
        /// 
        /// 　　　TDRコマンドの値からXYZ値を算出する。
        /// 　　　算出した値を返却する。
        /// </remarks>
        private void ConvertXyzValue(TDR_1_Command tdrCommand, ListItemCode listItemCode, int obsCondNo, ref double x, ref double y, ref double z)
        {
            // The observer always comes from DispCondObs. The illuminant is Ill1 when obsCondNo is
            // 0 and Ill2 for any other value.
            ObservationConditionItem observationConditionItem = new ObservationConditionItem()
            {
                Observer = this._tdrDispCondObsToObserver[tdrCommand.Recv_DispCondObs.Value],
                Illuminant = obsCondNo == 0 ? this._TdrDispCondIllToIilluminant[tdrCommand.Recv_DispCondIll1.Value] : this._TdrDispCondIllToIilluminant[tdrCommand.Recv_DispCondIll2.Value]
            };

            ColorXYZ colorXYZ = null;
            // Callers here pass only 0 and 1. A value of 1 selects the second light's values, and
            // every other value falls to the first-light branch.
            if (obsCondNo == 1)
            {
                // When the second illuminant is NONE, the method returns without writing. The ref
                // variables then keep their earlier contents: 0.0 for the first TDR entry,
                // otherwise whatever the previous entry left.
                if (observationConditionItem.Illuminant != IlluminantEnum.NONE)
                {
                    // CalculateInvert receives the item code as an int, the observer/illuminant
                    // pair and the three Light2 values, and returns a ColorXYZ.
                    colorXYZ = CalcColor.CalculateInvert((int)listItemCode, observationConditionItem,
                                             new[] {
                                             tdrCommand.Recv_Light2ColorValue1.Value,
                                             tdrCommand.Recv_Light2ColorValue2.Value,
                                             tdrCommand.Recv_Light2ColorValue3.Value });
                }
                else
                {
                    return;
                }
            }
            else
            {
                // The first condition is computed without checking its illuminant for NONE.
                colorXYZ = CalcColor.CalculateInvert((int)listItemCode, observationConditionItem,
                                           new[] {
                                           tdrCommand.Recv_Light1ColorValue1.Value,
                                           tdrCommand.Recv_Light1ColorValue2.Value,
                                           tdrCommand.Recv_Light1ColorValue3.Value });
            }

            // X, Y and Z go into the caller's variables, which
            // BuildTargetForReadTargetColorimetric names l, a and b.
            x = colorXYZ.X;
            y = colorXYZ.Y;
            z = colorXYZ.Z;
        }

        #region 測定系(ReadSample)内部処理

        /// <summary>
        /// サンプルを読み込む。
        /// </summary>
        /// <param name="sampleNumber">サンプル番号</param>
        /// <param name="relationTargetNumber">サンプルに関連付いているターゲットの番号</param>
        /// <returns>測定結果</returns>
        /// <remarks>
        ///   access level : Private
        /// 
        ///   ReadSampleの実装
        /// 
        /// 　Args :
        /// 　　　 int sampleNumber 
        /// 　　　 out int relationTargetNumber
        /// 　Return :
        /// 　　　 Sample 測定結果
        /// </remarks>
        private Sample ReadSampleMain(int sampleNumber, out int relationTargetNumber)
        {
            // Set to -1 before any device call, so a caller that gets null back also sees -1.
            relationTargetNumber = -1;
            SPR_Command sprRes = this.LoadSampleInfo(sampleNumber);

            // A null SPR result ends the read without sending any SDR command.
            if (sprRes == null)
            {
                return null;
            }

            // The linked target number comes straight from the SPR reply.
            relationTargetNumber = sprRes.Recv_DispCondTargetNo.Value;

            // サンプルのデータプロパティを作成する
            SampleDataProperty sampleDataProperty = new SampleDataProperty()
            {
                MeasurementArea = _sprMeasCondAreaToCM700dMeasurementArea[sprRes.Recv_MeasCondArea.Value],
                Date = new[] { sprRes.Recv_Year.Value, sprRes.Recv_Month.Value, sprRes.Recv_Day.Value, sprRes.Recv_Hour.Value, sprRes.Recv_Minute.Value, sprRes.Recv_Second.Value },
            };

            // 測定条件分だけ取る
            List<DataPropertyData> dataPropertyDataList = new List<DataPropertyData>();

            //サンプルの波長数は固定 = CM700dConst.CM700dWavelengthDataEnum.WLS_31
            var WLS_Enum = CM700dConst.CM700dWavelengthDataEnum.WLS_31;
            // The enum's numeric value is used as the reflectance array length, so every SDR reply
            // is read with the same fixed size.
            int reflectanceArraySize = (int)WLS_Enum;

            //SDRコマンド実行部（SDR_MeasCondModeEnumはSCI:3, SCE:1, BOTH:0の順で格納されているわけではない。環境に合わせて設定が必要）
            foreach (SDR_MeasCondModeEnum sdrMeasCondModeEnum in _sprMeasCondModeToSdrMeasModeList[sprRes.Recv_MeasCondMode.Value])
            {
                //SDRコマンド
                var sdrCom = new SDR_Command();
                // One SDR is sent per entry in the mode list that
                // _sprMeasCondModeToSdrMeasModeList gives for the sample's SPR mode. Each SDR
                // carries the same sample number and that entry's mode.
                sdrCom.Send_SampleNo.Value = sampleNumber;
                sdrCom.Send_MeasCondMode.Value = sdrMeasCondModeEnum;
                // The SDR commands run in list order. If validation of any reply raises, the whole
                // read stops and the reflectance entries already gathered are discarded with it.
                this._serialCommandRunner.Execute(sdrCom);
                //応答コードによるExceptionスロー
                this.CommandResponseValidate(sdrCom.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                //反射率値の取得
                double[] reflectanceValue = this.SetReflectanceValue(sdrCom.Recv_ReflectanceData, reflectanceArraySize);
                //CM700dConst.CM700dSpecularComponentEnum.BOTHの記載なし

                CM700dConst.CM700dSpecularComponentEnum tempSpecularComponent = _sdrMeasConModeToMeasCondMode[sdrMeasCondModeEnum];
                // The specular component is looked up from the SDR mode, and each entry is added
                // with the flag false.
                dataPropertyDataList.Add(new DataPropertyData(tempSpecularComponent, reflectanceValue, false));
            }

            //データプロパティの生成
            MeasuredData measurementData = new CM700dDataPropertyCreator().CreateMeasuredDataForSample(this._info, this._status, sampleDataProperty, dataPropertyDataList, sampleNumber);

            // The comment bytes are decoded as ASCII with no trimming. Encoding.ASCII turns any
            // byte above 0x7F into '?'.
            string sampleName = Encoding.ASCII.GetString(sprRes.Recv_Comment.Value);

            // The ASCII comment becomes the sample name on the built Sample.
            return new SensorSampleBuilder(measurementData).Name(sampleName).Build();
        }

        /// <summary>サンプルオブジェクトを生成します。</summary>
        /// <param name="sprCommand">スペクトル設定コマンド</param>
        /// <param name="sdrCommandList">スペクトルデータ取得コマンド</param>
        /// <returns>Sampleオブジェクト</returns>
        /// <remarks>
        ///   access level : Private
        /// 
        ///   SPR、SDRの実行結果から、Sampleオブジェクトを生成します。
        ///   
        /// 　Args :
        /// 　　　SPR_Command sprCommand
        ///   List<SDR_Command> sdrCommandList 
        /// 　Return :
        /// 　　　Sample sample
        /// </remarks>
        private Sample BuildSampleForReadSample(SPR_Command sprCommand, List<SDR_Command> sdrCommandList)
        {
            // The builder gets a fresh SensorWarningStatus rather than the shared _status. The
            // loop hands each spectrum only to dataBuilder, which the sample builder wraps, so
            // BuildSample works from what dataBuilder collected.
            CM700dDataBuilder dataBuilder = new CM700dDataBuilder(DataAttribute.Uploaded, this._info, new SensorWarningStatus());
            CM700dSampleBuilder builder = new CM700dSampleBuilder(dataBuilder);

            // The area uses the _sprMeasCondAreaToMeasurementArea table, not the one
            // ReadSampleMain uses. The timestamp comes from ConvertToDateTimeOffset on the SPR
            // reply, and the same properties object is shared by every spectrum.
            CM700dDataBuilder.MeasuredDataProperties measuredDataProperties = new CM700dDataBuilder.MeasuredDataProperties
            {
                MeasurementArea = _sprMeasCondAreaToMeasurementArea[sprCommand.Recv_MeasCondArea.Value],
                MeasurementDateTime = ConvertToDateTimeOffset(sprCommand)
            };

            // The fixed 31-step length is reused for each SDR reply's reflectance array.
            int arraySize = (int)CM700dConst.CM700dWavelengthDataEnum.WLS_31;

            foreach (SDR_Command sdrCommand in sdrCommandList)
            {
                // As in the target path, only SCI stays SCI; every other SDR mode is treated as
                // SCE.
                CM700dConst.CM700dSpecularComponentEnum specularComponentMode =
                    (sdrCommand.Send_MeasCondMode.Value == SDR_MeasCondModeEnum.SCI) ? CM700dConst.CM700dSpecularComponentEnum.SCI : CM700dConst.CM700dSpecularComponentEnum.SCE;

                // Errcode keeps the SDR reply's response code as an ASCII string next to the
                // reflectance values.
                CM700dMeasurementReceiveData tempRecvData = new CM700dMeasurementReceiveData(arraySize, specularComponentMode)
                {
                    Errcode = ((StringCommandParameter)sdrCommand.Recv_ResponseCode).AsString(SensorStringCharSet.ASCII),
                };

                tempRecvData.SetReflectanceValue(sdrCommand.Recv_ReflectanceData);

                // Each SDR reply opens its own spectrum, always with user calibration mode False.
                SpectrumBuilder spectrumBuilder = dataBuilder.NewSpectrum(measuredDataProperties, SensorUserCalibrationMode.False);

                spectrumBuilder.Data(tempRecvData.ReflectanceValueList);
                spectrumBuilder.Property(specularComponentMode == CM700dConst.CM700dSpecularComponentEnum.SCI ? SpecularComponent.SCI : SpecularComponent.SCE);
                // The geometry follows the specular component: SCI pairs with Geo_di8 and SCE with
                // Geo_de8.
                spectrumBuilder.Property(specularComponentMode == CM700dConst.CM700dSpecularComponentEnum.SCI ? Geometry.Geo_di8 : Geometry.Geo_de8);
            }

            Sample sample = builder.BuildSample();
            // The name is assigned after BuildSample, decoded from the SPR comment bytes as ASCII.
            sample.Name = new DataName(Encoding.ASCII.GetString(sprCommand.Recv_Comment.Value));

            return sample;
        }

        #endregion

        #region ステータス確認系

        /// <summary>
        /// 計測中かどうかを判定する
        /// </summary>
        /// <returns>True:計測中</returns>
        private bool IsMeasuring(string responseCode)
        {
            WelrevelSensorException exceptionData;

            // A response code missing from _errorCodeTable gives false. The mapped exception must
            // be exactly MeasuringSensorException, because GetType equality does not match derived
            // types.
            return _errorCodeTable.TryGetValue(responseCode, out exceptionData) && (exceptionData.GetType() == typeof(MeasuringSensorException));
        }

        /// <summary>
        /// ファームウェアのVresionが1.10以下か否かの判定
        /// </summary>
        /// <returns>@True:ファームウェアバージョン1.10以下</returns>
        /// <remarks>
        ///   access level : private
        /// 
        ///   ファームウェアのバージョン判定
        /// </remarks>
        private bool IsFirmwareVersionBeforeV1_10()
        {
            // 1.10未満ならtrue
            // true : _info.FirmwareVersion < SENSOR_FIRMWARE_VERSION_1_10 
            // false: _info.FirmwareVersion = SENSOR_FIRMWARE_VERSION_1_10 
            // false: _info.FirmwareVersion > SENSOR_FIRMWARE_VERSION_1_10(Not Likely)
            return SENSOR_FIRMWARE_VERSION_1_10.CompareTo(this._info.FirmwareVersion) > 0;
        }

        /// <summary>
        /// Jigコマンドの実行を可能にする
        /// </summary>
        /// <remarks>
        ///   access level : private
        /// 
        /// 　　　Jigコマンドの実行を可能にする
        /// 　　　_canUseJigがTrueの場合は、コマンドは実行されない
        /// </remarks>
        private void JigCommandEnable()
        {
            // Makes the call idempotent: once the jig command has succeeded, later calls send
            // nothing.
            if (true == this._canUseJig)
            {
                return;
            }

            // Jigコマンドを有効にして製造モードを起動する。
            var jig = new jig_Command();
            // Sends the jig command that switches the instrument into the mode where jig commands
            // are accepted.
            this._serialCommandRunner.Execute(jig);
            //応答コードによるExceptionスロー
            this.CommandResponseValidate(jig.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The flag is set only after validation passes. If the reply fails, the flag stays
            // false and the next call sends the jig command again.
            this._canUseJig = true;
        }

        /// <summary>自動校正情報サービスの取得</summary>
        /// <param name="enable">自動補正の有効/無効状態</param>
        /// <param name="interval">間隔時間</param>
        /// <remarks>
        ///   access level : private
        /// 
        ///   自動校正情報サービスの取得
        /// </remarks>
        private void GetPeriodicCalibrationServiceInfo(out gcs_PeriodicCalibrationEnable enable, out int interval)
        {
            // Reads the periodic calibration settings with a single gcs command.
            gcs_Command command = new gcs_Command();
            this._serialCommandRunner.Execute(command);
            //応答コードによるExceptionスロー
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Both out values are filled only from a reply that passed validation.
            enable = command.Recv_PeriodicCalibrationEnable.Value;
            interval = command.Recv_PeriodicCalibrationInterval.Value;
        }

        /// <summary>自動校正開始日の取得</summary>
        /// <param name="startYear">開始年</param>
        /// <param name="startMonth">開始月</param>
        /// <param name="startDay">開始日</param>
        /// <remarks>
        ///   access level : private
        /// 
        ///   自動校正開始日の取得
        /// </remarks>
        private void GetPeriodicCalibrationStartDate(out int startYear, out int startMonth, out int startDay)
        {
            // Reads the periodic calibration start date with a single gfd command.
            gfd_Command command = new gfd_Command();
            this._serialCommandRunner.Execute(command);
            //応答コードによるExceptionスロー
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The reply carries the year as an offset, and adding 2000 gives callers a full year
            // number. Month and day are passed on unchanged.
            startYear = command.Recv_PeriodicCalibrationStartYear.Value + 2000;
            startMonth = command.Recv_PeriodicCalibrationStartMonth.Value;
            startDay = command.Recv_PeriodicCalibrationStartDay.Value;
        }
        /// <summary>
        ///  ホワイトキャリブレションプレート情報をプロパティ情報と測定部情報オブジェクトに設定する
        /// </summary>
        /// <remarks>
        ///   access level : protected
        /// 
        ///   ホワイトキャリブレションプレート情報を取得して、ホワイトキャリブレションプレートIDオブジェクトを
        ///   プロパティ情報と測定部情報オブジェクトに設定する。
        /// </remarks>
        protected void SetPropertyWhiteCalibrationPlateIdAndData()
        {
            // Logs entry with an empty message; only the assembly, class and method names identify
            // the call.
            TheLogger.AnalyseDebug("", ReflectionInfo.CurrentAssemblyName, ReflectionInfo.CurrentClassName, ReflectionInfo.CurrentMethodName);

            // CIR reads the white calibration plate ID from the instrument.
            CIR_Command command = new CIR_Command();
            this._serialCommandRunner.Execute(command);
            //応答コードによるExceptionスロー
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The ID is built from the received value and _whiteCalibrationPlateIdDigits.
            this._whiteCalibrationPlateId = new WhiteCalibrationPlateId(
                command.Recv_WhiteCalId.Value,
                _whiteCalibrationPlateIdDigits);

            // The field and _status.WhiteCalibrationPlateID refer to the same object afterwards.
            this._status.WhiteCalibrationPlateID = this._whiteCalibrationPlateId;
        }

        #endregion

        #region Measurement Condition

        /// <summary>
        /// 測定条件を設定する。
        /// </summary>
        /// <param name="measuermentArea">測定面積</param>
        /// <param name="measurementMode">測定モード（測定時の正反射光設定）</param>
        /// <param name="waitingTime">ウェイトタイム [0－20]初期値10(sec)</param>
        /// <param name="autoAverageTimes">自動平均回数</param>
        /// <param name="manualAverageTimes">手動平均回数</param>
        /// <remarks>
        ///   access level :　private
        /// 
        ///   測定条件を設定する。
        /// 
        /// 　Args :
        ///   CM700dConst.CM700dMeasurementAreaEnum measuermentArea
        ///   CM700dConst.CM700dMeasurementModeEnum measurementMode
        ///   int waitingTime
        ///   int autoAverageTimes
        ///   int manualAverageTimes
        /// 　Return :
        ///   なし
        /// </remarks>
        protected void SetMeasurementConditionMain(CM700dConst.CM700dMeasurementAreaEnum measuermentArea, CM700dConst.CM700dMeasurementModeEnum measurementMode, int waitingTime, int autoAverageTimes, int manualAverageTimes)
        {
            // All five condition values go to the device together in one CPS command.
            var commandModel = new CPS_Command();

            // The area goes through ConvertToCPS_MeasCondAreaEnum. The mode on the next line is
            // cast by numeric value, so both enums must keep matching numbers.
            commandModel.Send_MeasCondArea.Value = ConvertToCPS_MeasCondAreaEnum(measuermentArea);
            commandModel.Send_MeasCondMode.Value = (CPS_MeasCondModeEnum)measurementMode;
            commandModel.Send_WaitingTime.Value = waitingTime;
            commandModel.Send_AutoAverage.Value = autoAverageTimes;
            commandModel.Send_ManualAverageCount.Value = manualAverageTimes;

            this._serialCommandRunner.Execute(commandModel);
            // The local properties are updated only when the reply is not an error. On failure
            // they keep the previous condition and validation below raises before the plate ID is
            // read.
            if (!commandModel.Recv_ResponseCode.IsError)
            {
                // Callers see the new condition only after the device has accepted it.
                this.MeasurementArea = measuermentArea;
                this.MeasurementMode = measurementMode;
                this.WaitingTime = waitingTime;
                this.ManualAverageTimes = manualAverageTimes;
                this.AutoAverageTimes = autoAverageTimes;

                // The calibration date table is keyed on the new mode, the new area and the
                // current user calibration flag from _status. It must therefore be updated after
                // the properties above.
                this._calibrationDateTable.SetConditions(this.MeasurementMode, this.MeasurementArea, this._status.IsUserCalibrationMode);

                //アラーム値をチェック
                this.StatusUpdate();
            }

            //応答コードによるExceptionスロー
            this.CommandResponseValidate(commandModel.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            //予約校正プレートの取得と設定
            this.SetPropertyWhiteCalibrationPlateIdAndData();
        }

        /// <summary>
        /// 環境条件取得の処理
        /// </summary>
        /// <param name="envNumber">環境条件番号</param>
        /// <remarks>
        ///   access level : 
        ///
        ///   作成処理
        ///
        ///  Args
        ///  　EnvironmentCondition_KeyNumberEnum envNumber
        /// </remarks>
        private CM700dEnvironmentConditionData GetEnvironmentConditionMain(EnvironmentCondition_KeyNumberEnum envNumber)
        {
            // ECR reads one environment condition selected by number.
            ECR_Command command = new ECR_Command();

            // 取得する環境条件を指定
            command.Send_EnvironmentNo.Value = CM700dEnvironmentConditionData.GetKeyNumberECR(envNumber);

            // 環境条件取得処理
            this._serialCommandRunner.Execute(command);

            // 応答結果の確認
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The returned object wraps both the requested key and the whole ECR reply.
            return new CM700dEnvironmentConditionData(envNumber, command);
        }

        /// <summary>
        /// 環境条件を設定する
        /// </summary>
        /// <param name="updateEcData">環境条件</param>
        /// <remarks>
        ///   access level :
        ///
        ///   作成処理
        ///
        /// Args
        ///   CM700dEnvironmentConditionData updateEcData
        /// </remarks>
        private void SetEnvironmentConditionMain(CM700dEnvironmentConditionData updateEcData)
        {
            // The condition object builds its own ECS command from its contents and _info, and
            // this method only runs and validates it.
            ECS_Command command = updateEcData.GetECS_Command(this._info);

            // 環境条件設定処理
            this._serialCommandRunner.Execute(command);

            // 応答結果の確認
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }
        #endregion

        #region CM-700d独自API

        /// <summary>
        /// 日付フォーマットを取得するメソッド。
        /// </summary>
        /// <returns>日付フォーマット</returns>
        /// <remarks>
        ///   access level :
        ///
        ///   作成処理
        /// </remarks>
        [Execute]
        public CM700dConst.CM700dDateFormatEnum GetDateFormat()
        {
            // DFR reads the device's current date format.
            var command = new DFR_Command();

            // 日付フォーマット取得Recvコマンド実行
            this._serialCommandRunner.Execute(command);
            
            //応答コードによるExceptionスロー
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The raw received value is translated through _recvDateFormat, the counterpart of
            // _sendDateFormat used in SetDateFormat.
            var dateFormatEnum = this._recvDateFormat[command.Recv_DateFormat.Value];

            // The translated format is written to the debug log before it is returned.
            TheLogger.AnalyseDebug("Get Date Format:" + dateFormatEnum.ToString(), ReflectionInfo.CurrentAssemblyName, ReflectionInfo.CurrentClassName, ReflectionInfo.CurrentMethodName);

            return dateFormatEnum;
        }


        /// <summary>
        /// 日付フォーマットを設定するメソッド。
        /// </summary>
        /// <param name="dateFormat">日付フォーマット</param>
        /// <remarks>
        ///   access level :
        ///
        ///   作成処理
        /// </remarks>
        [Execute]
        public void SetDateFormat(CM700dConst.CM700dDateFormatEnum dateFormat)
        {
            // Logs the requested format before anything is sent, so the log entry appears even if
            // the device rejects it.
            TheLogger.AnalyseDebug("Set Date Format:" + dateFormat, ReflectionInfo.CurrentAssemblyName, ReflectionInfo.CurrentClassName, ReflectionInfo.CurrentMethodName);

            // The enum is translated to the device's value through _sendDateFormat.
            var command = new DFS_Command();

            // 日付フォーマットをコマンドに渡す
            command.Send_DateFormat.Value = this._sendDateFormat[dateFormat];

            // 日付フォーマット設定Sendコマンド実行
            this._serialCommandRunner.Execute(command);
            
            //応答コードによるExceptionスロー
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// 日付・時刻を取得するメソッド
        /// </summary>
        /// <remarks>
        ///   access level :
        ///
        ///   作成処理
        /// </remarks>
        [Execute]
        public DateTimeOffset GetDateAndTime()
        {
            // DTR reads the instrument clock.
            var command = new DTR_Command();

            // 日付取得Recvコマンド実行
            this._serialCommandRunner.Execute(command);
            
            //応答コードによるExceptionスロー
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The DateTime has Unspecified kind, so DateTimeOffset applies the local machine's
            // offset to it. Out-of-range fields in the reply make the DateTime constructor throw
            // ArgumentOutOfRangeException.
            var nativeDateTime = new DateTimeOffset(new DateTime(command.Recv_Year.Value, command.Recv_Month.Value, command.Recv_Day.Value, command.Recv_Hour.Value, command.Recv_Minute.Value, command.Recv_Second.Value));

            TheLogger.AnalyseDebug("Get Date and Time:" + nativeDateTime, ReflectionInfo.CurrentAssemblyName, ReflectionInfo.CurrentClassName, ReflectionInfo.CurrentMethodName);

            return nativeDateTime;
        }

        /// <summary>
        /// 日付・時刻を設定するメソッド
        /// </summary>
        /// <param name="dateTime">日時</param>
        /// <remarks>
        ///   access level :
        ///
        ///   作成処理
        /// </remarks>
        [Execute]
        public void SetDateAndTime(DateTimeOffset dateTime)
        {
            // Only whole-second date and time fields are sent, so milliseconds are dropped.
            var command = new DTS_Command();

            // コマンドにパラメータを渡す
            command.Send_Year.Value = dateTime.Year;
            // The fields are read from dateTime as given, with no conversion. Its offset is
            // ignored, and the device receives that offset's wall-clock time.
            command.Send_Month.Value = dateTime.Month;
            command.Send_Day.Value = dateTime.Day;
            command.Send_Hour.Value = dateTime.Hour;
            command.Send_Minute.Value = dateTime.Minute;
            command.Send_Second.Value = dateTime.Second;
           
            // The value is logged before the command runs.
            TheLogger.AnalyseDebug("Set Date and Time:" + dateTime, ReflectionInfo.CurrentAssemblyName, ReflectionInfo.CurrentClassName, ReflectionInfo.CurrentMethodName);
            // 日付設定Sendコマンド実行
            this._serialCommandRunner.Execute(command);
            
            //応答コードによるExceptionスロー
            this.CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }
        #endregion
    }
}
