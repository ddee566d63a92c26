using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;
using System;
using System.Linq;
using System.Threading;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        #region Sensor setting
        /// <summary>
        /// Execution of the default tolerance data Obtains the command
        /// </summary>
        /// <param name="defaultLimitValue">default area</param>
        /// <param name="measCondMode">Measurement condition mode</param>
        /// <param name="toleranceDataList">Default tolerance data</param>
        [Execute]
        public void GetDefaultToleranceData(
            DefaultToleranceDefaultAreaEnum defaultLimitValue,
            CM700dMeasCondModeEnum measCondMode,
            out CM700dDefaultToleranceData toleranceDataList
        )
        {
            TOR_Command command = new TOR_Command();
            CM700dDefaultToleranceData cm700dDefaultTolDataList = new CM700dDefaultToleranceData();
            // The area is converted and stored through the data object so that the same enum can
            // build the result afterwards.
            command.Send_DefaultArea.Value = cm700dDefaultTolDataList.SetDefaultAreaTOR(defaultLimitValue);
            // The dictionary lookups throw KeyNotFoundException for any enum value they lack,
            // before anything is sent to the device.
            command.Send_MeasCondMode.Value = _measCondModeToTorMeasCondMode[measCondMode];

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The result is built from the response fields of the executed command, paired with
            // the requested area. It is not built from the placeholder object created above.
            toleranceDataList = new CM700dDefaultToleranceData(defaultLimitValue, command);
        }

        /// <summary>
        /// Execution of the default tolerance data Setting command
        /// </summary>
        /// <param name="toleranceDataList">Default tolerance data</param>
        [Execute]
        public void SetDefaultToleranceData(CM700dDefaultToleranceData toleranceDataList)
        {
            // The data object builds the whole command, so the fields sent come from
            // toleranceDataList alone.
            TOS_Command command = toleranceDataList.SetTOSCommand();

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// White Calibration ID Execute the get command
        /// </summary>
        [Execute]
        public WhiteCalibrationPlateId GetWhiteCalibrationIdentificationId()
        {
            CIR_Command command = new CIR_Command();

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The raw ID is wrapped with the configured digit count so that it formats
            // consistently.
            return new WhiteCalibrationPlateId(command.Recv_WhiteCalId.Value, _whiteCalibrationPlateIdDigits);
        }

        /// <summary>
        /// White Calibration ID Execute the set command
        /// </summary>
        /// <param name="whiteCalId">White calibration ID</param>
        [Execute]
        public void SetWhiteCalibrationIdentificationId(WhiteCalibrationPlateId whiteCalId)
        {
            CIS_Command command = new CIS_Command();
            // The plate ID goes out as an integer. The digit count is applied only when reading it
            // back.
            command.Send_WhiteCalId.Value = whiteCalId.IntValue();

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// White Calibration data get
        /// </summary>
        /// <param name="measurementArea">Measurement area</param>
        /// <param name="measCondMode">Measurement condition mode</param>
        /// <returns>Calibration data</returns>
        [Execute]
        public CM700dWhiteCalibrationData GetWhiteCalibrationData(
            CM700dMeasurementAreaEnum measurementArea,
            CM700dMeasCondModeEnum measCondMode
        )
        {

            // The command is built for the connected model variation, which may affect its layout.
            CDR_Command command = new CDR_Command();
            command.Send_MeasCondArea.Value = _measAreaToCdrMeasCondArea[measurementArea];
            command.Send_MeasCondMode.Value = _measCondModeToCdrMeasCondMode[measCondMode];

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Execution result storage
            double[] calDataList = new double[CM700dVariables.SpectrumDataCount];

            // The response holds 31 calibration values, and they are copied in index order.
            foreach (int i in Enumerable.Range(0, CM700dVariables.SpectrumDataCount))
            {
                calDataList[i] = command.Recv_WhiteCalData[i].Value;
            }

            return new CM700dWhiteCalibrationData(calDataList);
        }

        /// <summary>
        /// White Calibration data set
        /// </summary>
        /// <param name="measurementArea">Measurement area</param>
        /// <param name="measCondMode">Measurement condition mode</param>
        /// <param name="whiteCalData">Calibration data</param>
        [Execute]
        public void SetWhiteCalibrationData(
            CM700dMeasurementAreaEnum measurementArea,
            CM700dMeasCondModeEnum measCondMode,
            CM700dWhiteCalibrationData whiteCalData
        )
        {
            CDS_Command command = new CDS_Command();
            command.Send_MeasCondArea.Value = _measAreaToCdsMeasCondArea[measurementArea];
            command.Send_MeasCondMode.Value = _measCondModeToCdsMeasCondMode[measCondMode];
            // CalData must hold at least 31 values. Only the first 31 are sent.
            for (int i = 0; i < CM700dVariables.SpectrumDataCount; ++i)
            {
                command.Send_WhiteCalData[i].Value = whiteCalData.CalData[i];
            }

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// language
        /// </summary>
        /// <returns>language</returns>
        [Execute]
        public CM700dLanguageEnum GetLanguage()
        {
            LAR_Command command = new LAR_Command();

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // A language code from the device that is missing from the table throws
            // KeyNotFoundException after a successful response.
            return _larLanguageToLanguage[command.Recv_Language.Value];
        }

        /// <summary>
        /// Setting language
        /// </summary>
        /// <param name="language">language</param>
        [Execute]
        public void SetLanguage(CM700dLanguageEnum language)
        {
            LAS_Command command = new LAS_Command();
            command.Send_Language.Value = _languageToLasLanguage[language];

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Gets the standby transition time.
        /// In the case of 0, the standby transition function is OFF.
        /// </summary>
        /// <returns>Standby transition time (sec):0, [50-900]</returns>
        [Execute]
        public int GetLowPowerAttribute()
        {
            LPR_Command command = new LPR_Command();

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The value is returned as the device reports it, with no range check, so callers
            // should expect 0 or 50–900.
            return command.Recv_StandbyTransferTime.Value;
        }

        /// <summary>
        /// Standby transition time setting.
        /// In the case of 0, the standby transition function is OFF.
        /// </summary>
        /// <param name="standbyTransferTime">Standby transition time:0, [50-900]</param>
        [Execute]
        public void SetLowPowerAttribute(int standbyTransferTime)
        {
            LPS_Command command = new LPS_Command();
            // Nothing checks the range here. Values outside 0 or 50–900 are left for the device to
            // reject, and that rejection surfaces through the response check.
            command.Send_StandbyTransferTime.Value = standbyTransferTime;

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// New measuremen of automatic overwriting of the measurement data
        /// </summary>
        /// <returns></returns>
        [Execute]
        public CM700dOnOffAttributeEnum GetOverwriteMessageAttribute()
        {
            OVR_Command command = new OVR_Command();

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // An unmapped device value throws KeyNotFoundException after a successful response.
            return _ovrOnOffAttributeToOnOffAttribute[command.Recv_OnOffAttribute.Value];
        }

        /// <summary>
        /// New measuremen of automatic overwriting of the measurement data
        /// </summary>
        /// <param name="onOffAttribute">OVS_OnOffAttributeEnum</param>
        [Execute]
        public void SetOverwriteMessageAttribute(CM700dOnOffAttributeEnum onOffAttribute)
        {
            OVS_Command command = new OVS_Command();
            command.Send_OnOffAttribute.Value = _onOffAttributeToOvsOnOffAttribute[onOffAttribute];

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

        }

        #endregion Sensor setting
        #region Sensor measurement

        /// <summary>
        /// Measurement.Measurement is terminated in a single time regardless of the setting of the number of times of average setting.
        /// </summary>
        /// <returns>Measurement data</returns>
        public MeasuredData MeasureOneTime()
        {
            var autoAverageTimes = AutoAverageTimes;
            var manualAverageTimes = ManualAverageTimes;
            var waitingTime = WaitingTime;

            // Averaging and waiting time are forced to 1, 1 and 0 so the instrument takes a single
            // reading. The values read just above are the only record of the user's settings, so
            // they must be captured before this call.
            SetAverageTimes(1, 1, 0);

            MeasuredData measuredData = null;
            try
            {
                measuredData = MeasureByCurrentMeasurementCondition();
                return measuredData;
            }
            finally
            {
                // The original averaging settings are restored only once CanEmitLight reports
                // true. It is polled up to 200 times at 50 ms, which is about 10 seconds at most.
                // If it never becomes true, the settings are left at 1, 1, 0 and no error is
                // raised.
                for (int i = 0; i < 200; ++i)
                {
                    if (CanEmitLight())
                    {
                        // Restoring runs in finally, so the user's averaging settings come back
                        // even when the measurement throws. The exception still propagates after
                        // the restore.
                        SetAverageTimes(autoAverageTimes, manualAverageTimes, waitingTime);
                        break;
                    }
                    Thread.Sleep(TimeSpan.FromMilliseconds(50));
                }
            }
        }

        /// <summary>
        /// Area and mode are resent unchanged, so only the averaging counts and waiting time
        /// actually change.
        /// </summary>
        private void SetAverageTimes(int autoAverageTimes, int manualAverageTimes, int waitingTime)
        {
            //MeasurementModeを直接セットしないと、パラメトリック以外で空白の測色値が返ってきてしまう。
            SetMeasurementCondition(MeasurementArea, MeasurementMode, waitingTime, autoAverageTimes, manualAverageTimes);
        }
        #endregion Sensor measurement
        #region MeasureManager

        /// <summary>
        /// Chips geometric legacy coefficient determined
        /// </summary>
        /// <param name="targetNumber"> Target number (chip number)</param>
        /// <param name="dataUuid"> MeasuredDataUUUID </param>
        /// <returns> True, if duplicating</returns>
        public bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid)
        {
            // Always false, so callers never see a duplicate from this class, whatever the target
            // number or UUID.
            return false; //重複チェックはハード側で行うのでいつもfalse
        }

        /// <summary>
        /// Data write to a target identification tag is not supported by this sensor.
        /// </summary>
        /// <param name="target"> Color information standard</param>
        /// <param name="targetNumber"> Target number (chip number)</param>
        /// <param name="groupList"> Unsupported list of chip number in the group</param>
        public void WriteTarget(Target target, int targetNumber, int[] groupList = null)
        {
            // Every call fails, so callers must use WriteTargetLegacy for this sensor.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Data write to a target identification tag
        /// (Measurement color values + Legacy coefficient of 10 line)
        /// </summary>
        /// <param name="target"> Color information standard</param>
        /// <param name="targetNumber"> Target number (chip number)</param>
        /// <param name="parametricCoefficientCollection">Pamametric legacy coefficient collection</param>
        [Execute]
        public void WriteTargetLegacy(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            WriteTargetMain(target, targetNumber, parametricCoefficientCollection);
            // The status is refreshed only after the write succeeds. If WriteTargetMain throws,
            // StatusUpdate is skipped.
            StatusUpdate();
        }

        /// <summary>
        /// User calibration data read
        /// </summary>
        /// <param name="condition">ユーザーキャリブレーション条件</param>
        /// <param name="userCalId">ユーザーキャリブレーションID</param>
        /// <param name="data">キャリブレーションデータ</param>
        [Execute]
        public void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId, out double[] data)
        {
            UCR_Command command = new UCR_Command();
            // The specular component setting selects the measurement condition mode that the
            // device uses.
            command.Send_MeasCondArea.Value = _measAreaToUcrMeasCondArea[condition.MeasArea];
            command.Send_MeasCondMode.Value = _measCondModeToUcrMeasCondMode[condition.SpecularComponent];

            // Command execution
            _serialCommandRunner.Execute(command);

            // Execution result storage
            double[] calDataList = new double[CM700dVariables.SpectrumDataCount];
            // The array is allocated before the try, so the zero-fill path and the success path
            // both hand back an array of exactly 31 entries.
            try
            {
                // Response code check
                CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                // The values are copied only after the response check passes. A failed check
                // reaches the catch before any partial copy.
                foreach (int i in Enumerable.Range(0, CM700dVariables.SpectrumDataCount))
                {
                    calDataList[i] = command.Recv_UserCalData[i].Value;
                }
            }
            catch (NoDataSensorException e)
            {
                TheLogger.Info(e.Message);
                for (int i = 0; i < CM700dVariables.SpectrumDataCount; ++i)
                {
                    calDataList[i] = 0;
                }
            }

            data = calDataList;
            // CM700dの仕様書でIDに該当するものが見つからなかった。
            userCalId = String.Empty;
        }

        /// <summary>
        /// ユーザーキャリブレーションデータを保存
        /// </summary>
        /// <param name="condition">ユーザーキャリブレーション条件</param>
        /// <param name="userCalId">ユーザーキャリブレーションID</param>
        /// <param name="data">キャリブレーションデータ</param>
        [Execute]
        public void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            UCS_Command command = new UCS_Command();
            command.Send_MeasCondArea.Value = _measAreaToUcsMeasCondArea[condition.MeasArea];
            command.Send_MeasCondMode.Value = _measCondModeToUcsMeasCondMode[condition.SpecularComponent];

            // Exactly 31 values are sent, so data must hold at least 31 entries or indexing
            // throws. Any extra entries are ignored.
            for (int i = 0; i < CM700dVariables.SpectrumDataCount; ++i)
            {
                command.Send_UserCalData[i].Value = data[i];
            }

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// ユーザーキャリブレーションの有効化と無効化を設定
        /// </summary>
        /// <param name="calEnable">ユーザーキャリブレーション有効無効</param>
        [Execute]
        public void SetUserCalibrationEnable(SensorEnableOnOffEnum calEnable)
        {
            USS_Command command = new USS_Command();
            command.Send_UserCalibrationStatus.Value = _onOffAttributeToUssOnOffAttribute[calEnable];

            // Command execution
            _serialCommandRunner.Execute(command);

            // Response code check
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The local user-calibration mode and status are updated only after the device accepts
            // the change. A rejected response throws first and leaves the local state as it was.
            UserCalibrationModeUpdate(calEnable == SensorEnableOnOffEnum.On);
            StatusUpdate();
        }
        #endregion MeasureManager
    }
}
