/*
 * Reads and writes the per-target and environment measurement settings of a CM700d-series
 * instrument over its serial command link. Every command object goes through
 * _serialCommandRunner.Execute, and its ASCII response code is then passed to
 * CommandResponseValidate. Target reads for color difference and custom index take two steps: a
 * TPR reply supplies the measurement mode, and a TTR request built from that mode returns the
 * settings. Protection writes likewise read DPR first, then send DPS. The warning-level,
 * user-index, diagnosis and target-update members either do nothing or throw
 * NotSupportedException.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC;
using static DradeVio.Welrevel.Libs.Sensor.SensorInfo;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        #region メソッド

        #region 測定条件情報

        #region 色差
        //-----
        //7.1.4.27 モジュール指定色差取得(TXR)
        //---------------------------------------------------------
        #region ReadColorDifference(targetNumber)
        /// <summary>
        /// 色差タイプを取得する
        /// </summary>
        [Execute]
        public SensorColorDifferenceEnum ReadColorDifference(int targetNumber)
        {
            // The TPR reply is used only for its measurement-condition mode, which the TTR request
            // below must carry for the same target number.
            var tprCommand = GetTprCommand(targetNumber);
            var command = new TTR_Command();

            // TGTTPRではTTRも変更して取得する
            command.Send_TargetNo.Value = targetNumber;
            // Only SCE is passed through as SCE; every other TPR mode value becomes SCI, so the
            // TTR request always names one of the two modes.
            command.Send_MeasCondMode.Value = tprCommand.Recv_MeasCondMode.Value == TPR_MeasCondModeEnum.SCE ? TTR_MeasCondModeEnum.SCE : TTR_MeasCondModeEnum.SCI;
            _serialCommandRunner.Execute(command);
            // CommandResponseValidate is reached only when the code differs from RES_OK; whatever
            // it does with an error code decides whether the switch below runs on that reply.
            if (command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) != CM700dConst.RES_OK)
            {
                CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }

            // NONE is returned when the reply's equation matches none of the four cases below.
            var colorDifference = SensorColorDifferenceEnum.NONE;
            switch (command.Recv_DispCondEquation.Value)
            {
                // The colour space decides the result here: for example, DE1976 with HUNTER_LAB
                // returns DEH, while DE1976 with any other colour space returns DE1976 itself.
                case TTR_DispCondEquationEnum.DE1976:
                    // もしDE1976で色空間がHUNTER_LABだったらDE_Hへ
                    if (command.Recv_DispCondColorSpace.Value == TTR_DispCondColorSpaceEnum.HUNTER_LAB)
                    {
                        colorDifference = SensorColorDifferenceEnum.DEH;
                    }
                    else
                    {
                        colorDifference = SensorColorDifferenceEnum.DE1976;
                    }
                    break;
                case TTR_DispCondEquationEnum.CMC:
                    colorDifference = SensorColorDifferenceEnum.CMC;
                    break;
                case TTR_DispCondEquationEnum.DE1994:
                    colorDifference = SensorColorDifferenceEnum.DE1994;
                    break;
                case TTR_DispCondEquationEnum.DE2000:
                    colorDifference = SensorColorDifferenceEnum.DE2000;
                    break;
            }

            return colorDifference;
        }
        #endregion
        #endregion
        //---------------------------------------------------------

        #region カスタム指標
        //-----
        //7.1.4.33 色差指標種類一括取得(ECR)
        //7.1.4.34 モジュール指定色差指標種類取得(TXR)
        //---------------------------------------------------------
        #region ReadCustomIndexes()
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes()
        {
            // Unlike the overload taking a target number, this reads the environment-wide setting
            // through ECR for the current environment number, and no response check appears in
            // this method.
            var command = GetEcrCommand(GetEnvironmentNumber());

            SensorCustomIndexEnum c1 = SensorCustomIndexEnum.NONE;
            // Each named ECR index maps one-to-one onto a SensorCustomIndexEnum value; any
            // unlisted value keeps NONE.
            switch (command.Recv_DispCondColorIndex.Value)
            {
                case ECR_DispCondColorIndexEnum.NONE:
                    c1 = SensorCustomIndexEnum.NONE;
                    break;
                case ECR_DispCondColorIndexEnum.WHITENESS_E313_73:
                    c1 = SensorCustomIndexEnum.WI_E;
                    break;
                case ECR_DispCondColorIndexEnum.WHITENESS_E313_96:
                    c1 = SensorCustomIndexEnum.WI_E96;
                    break;
                case ECR_DispCondColorIndexEnum.YELLOWNESS_E313_73:
                    c1 = SensorCustomIndexEnum.YI_E;
                    break;
                case ECR_DispCondColorIndexEnum.YELLOWNESS_D1925:
                    c1 = SensorCustomIndexEnum.YI_D;
                    break;
                case ECR_DispCondColorIndexEnum.ISO_BRIGHTNESS:
                    c1 = SensorCustomIndexEnum.B_ISO;
                    break;
            }

            // Always exactly one entry, even when it is NONE, so callers never receive an empty
            // sequence.
            return new List<SensorCustomIndexEnum>
            {
                c1,
            };
        }
        #endregion

        #region ReadCustomIndexes(targetNumber)
        /// <summary>
        /// カスタム指標の取得
        /// </summary>
        public IEnumerable<SensorCustomIndexEnum> ReadCustomIndexes(int targetNumber)
        {
            // Same TPR-then-TTR exchange as ReadColorDifference, but the result comes from the TTR
            // reply's target index rather than its equation.
            var tprCommand = GetTprCommand(targetNumber);
            var command = new TTR_Command();

            // TGTTPRではTTRも変更して取得する
            command.Send_TargetNo.Value = targetNumber;
            command.Send_MeasCondMode.Value = tprCommand.Recv_MeasCondMode.Value == TPR_MeasCondModeEnum.SCE ? TTR_MeasCondModeEnum.SCE : TTR_MeasCondModeEnum.SCI;
            _serialCommandRunner.Execute(command);
            if (command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) != CM700dConst.RES_OK)
            {
                CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }

            SensorCustomIndexEnum c1 = SensorCustomIndexEnum.NONE;
            // Same mapping as the ECR version above, applied to TTR_TargetIndexEnum; unlisted
            // values leave NONE.
            switch (command.Recv_TargetIndex.Value)
            {
                case TTR_TargetIndexEnum.NONE:
                    c1 = SensorCustomIndexEnum.NONE;
                    break;
                case TTR_TargetIndexEnum.WHITENESS_E313_73:
                    c1 = SensorCustomIndexEnum.WI_E;
                    break;
                case TTR_TargetIndexEnum.WHITENESS_E313_96:
                    c1 = SensorCustomIndexEnum.WI_E96;
                    break;
                case TTR_TargetIndexEnum.YELLOWNESS_E313_73:
                    c1 = SensorCustomIndexEnum.YI_E;
                    break;
                case TTR_TargetIndexEnum.YELLOWNESS_D1925:
                    c1 = SensorCustomIndexEnum.YI_D;
                    break;
                case TTR_TargetIndexEnum.ISO_BRIGHTNESS:
                    c1 = SensorCustomIndexEnum.B_ISO;
                    break;
            }
            
            // One-element list, matching the environment overload, so both overloads return the
            // same shape.
            return new List<SensorCustomIndexEnum>
            {
                c1,
            };
        }
        #endregion
        #endregion
        //---------------------------------------------------------
        #endregion


        #region 警告値
        //-----
        //7.1.4.25 モジュール指定警告値取得（TXR）
        //7.1.4.26 モジュール指定警告値設定（TPW）
        //---------------------------------------------------------
        #region WarningLevel
        /// <summary>
        /// WAMING-LEVEL(WL)設定
        /// </summary>
        public void WriteWarningLevel(int warningLevel)
        {
        }

        /// <summary>
        /// The instrument has no warning-level command, the same as WriteWarningLevel above.
        /// </summary>
        public int ReadWarningLevel()
        {
            // Callers must expect this exception; there is no stored value to return.
            throw new NotSupportedException();
        }

        /// <summary>
        /// The instrument has no user index.
        /// </summary>
        public void SetUserIndex(SensorUserIndexData sensorUserIndexData)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// The instrument keeps no diagnosis result or date; nothing is sent.
        /// </summary>
        public void SetDiagnosisInfo(Libs.Core.Inspection.IInspectionResultInfo info)
        {
        }

        public void SetDiagnosisDate(DateTime dateTime)
        {
        }

        /// <summary>
        /// The illuminants the TDR reply can name (all but NONE); they share IlluminantEnum's
        /// numbers. Built once and cached.
        /// </summary>
        public IEnumerable<IlluminantEnum> GetAvailableIlluminantList()
        {
            // Built lazily on the first call and reused afterwards. Each TDR value except NONE is
            // cast by its number to IlluminantEnum, in the order Enum.GetValues yields them, so a
            // TDR value with no matching IlluminantEnum number would pass through as an unnamed
            // value.
            return _availableIlluminants ?? (_availableIlluminants = Enum.GetValues(typeof(TDR_DispCondIllEnum)).Cast<TDR_DispCondIllEnum>()
                .Where(i => i != TDR_DispCondIllEnum.NONE).Select(i => (IlluminantEnum)i).ToList());
        }
        #endregion
        //---------------------------------------------------------
        #endregion

        #region ターゲット

        #region 校正ターゲットを測定する
        //-----
        //7.1.4.31 測定(MES)
        //---------------------------------------------------------
        #region ReadTarget(targetNumber, defaultToleranceCollection, readSampleParameter, out groupList, out sensorErrorCode)
        [Execute]
        public Target ReadTarget(int targetNumber, DefaultToleranceCollection defaultToleranceCollection, ReadSampleParameter readSampleParameter, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            // 測定時にグループリストを変更しない場合、値を不定にする
            groupList = new int[0];
            // Both out values are fixed here: an empty array rather than null, and None regardless
            // of how ReadTargetMain fares.
            sensorErrorCode = SensorErrorCodeEnum.None;
            // Only the target number and default tolerances reach the shared reader.
            return ReadTargetMain(targetNumber, defaultToleranceCollection);
        }
        #endregion

        /// <summary>
        /// Reads the target without default tolerances to restore.
        /// </summary>
        public Target ReadTarget(int targetNumber)
        {
            // A null tolerance collection tells ReadTargetMain that no defaults are supplied.
            return ReadTargetMain(targetNumber, null);
        }
        //---------------------------------------------------------
        #endregion

        #region 校正ターゲットのデータプロテクト状態の取得
        //-----
        //7.1.4.29 校正ターゲットのデータプロテクト状態取得(DPR)
        //7.1.4.30 校正ターゲットのデータプロテクト状態設定(DPS)
        //---------------------------------------------------------
        #region データプロテクト取得(ReadTargetProtect)
        /// <summary>
        /// 校正ターゲットのデータ保護状態を返します
        /// </summary>
        [Execute]
        public bool ReadTargetProtect()
        {
            // DPR is sent with no send fields set; everything needed comes back in its reply.
            var command = new DPR_Command();

            _serialCommandRunner.Execute(command);
            // Validated unconditionally here, unlike the TTR reads above that only validate a
            // non-OK code.
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Defaults to protected: only an explicit OFF yields false, so ON or any other reply
            // value reads as protected.
            bool isTargetProtect = true;

            if (command.Recv_DataProtect.Value == DPR_DataProtectEnum.OFF)
            {
                isTargetProtect = false;
            }

            return isTargetProtect;
        }
        #endregion

        #region データプロテクト設定(WriteTargetProtect)
        /// <summary>
        /// 校正ターゲットのデータ保護状態を設定する。
        /// </summary>
        /// <param name="isTargetProtect">
        ///     true = プロテクト。<see cref="DPR_Command.Recv_DataProtect">Recv_DataProtect</see> = <see cref="DPR_DataProtectEnum.ON">DPR_DataProtectEnum.ON</see>
        ///     false = プロテクト外す。<see cref="DPR_Command.Recv_DataProtect">Recv_DataProtect</see> = <see cref="DPR_DataProtectEnum.OFF">DPR_DataProtectEnum.OFF</see>
        /// </param>
        [Execute]
        public void WriteTargetProtect(bool isTargetProtect)
        {
            // TARGET PROTECT
            var dpr_command = new DPR_Command();

            // The DPR reply must be fetched and checked before building DPS, because DPS sends all
            // four fields at once.
            _serialCommandRunner.Execute(dpr_command);
            CommandResponseValidate(dpr_command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // 他の設定を引き継ぐために、DPRで取得したパラメータを引き継いで構成したDPSを差し込む

            var dps_command = new DPS_Command();
            // Only the protect flag comes from the caller; the three fields below are copied from
            // the DPR reply. Without that copy, they would be sent with whatever values a new
            // DPS_Command holds.
            dps_command.Send_DataProtect.Value = isTargetProtect ? DPS_DataProtectEnum.ON : DPS_DataProtectEnum.OFF;
            // The casts convert by number, so each DPR enum must share its numeric values with the
            // matching DPS enum.
            dps_command.Send_ListIndication.Value = (DPS_ListIndicationEnum)dpr_command.Recv_ListIndication.Value;
            dps_command.Send_MeasureScreenSetting.Value = (DPS_MeasureScreenSettingEnum)dpr_command.Recv_MeasureScreenSetting.Value;
            dps_command.Send_TargetScreenSetting.Value = (DPS_TargetScreenSettingEnum)dpr_command.Recv_TargetScreenSetting.Value;
            _serialCommandRunner.Execute(dps_command);
            // The DPS reply is checked separately; a failure here can leave the earlier DPR read
            // as the only completed exchange.
            CommandResponseValidate(dps_command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }
        #endregion
        //---------------------------------------------------------
        #endregion

        #region 校正ターゲットを登録する
        //-----
        //7.1.4.33 校正ターゲットの名称送信(TRM)
        //7.1.4.36 基準値送信(TRC)
        //7.1.4.39 統計値送信(TRW)
        //7.1.4.283 校正ターゲットの工場設定リスト就職登録(TSR)
        //---------------------------------------------------------

        public void UpdateTarget(MeasuredDataUUID measuredDataUUID, int targetNumber, string name, BankToleranceCollection bankToleranceCollection, int[] groupList = null) => throw new NotSupportedException();
        #endregion
        //---------------------------------------------------------
        #endregion

        #endregion
    }
}
