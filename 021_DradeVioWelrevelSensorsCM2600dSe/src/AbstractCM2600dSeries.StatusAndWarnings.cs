/*
 * Turns device replies into the shared `_status` and `_warnings` objects and sends the commands
 * that set the measurement condition, read white-plate data, leave remote mode and transfer
 * user-calibration data. A status reply sets the battery warning, light emission, calibration
 * state, whether measuring is possible and the remaining target capacity. Every command reply
 * passes through `CommandResponseValidate`, which first runs any warning action mapped to the
 * response code and then throws a fresh copy of any exception mapped to it. Condition setters
 * change their cached fields only when the reply is not an error, and validate afterwards.
 * Remote-measurement completion turns buffered reply rows into measured data and raises the
 * `_onRemoteMeasured` callback.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public abstract partial class AbstractCM2600dSeries
    {
        /// <summary>
        /// Order matters here: `CalibrationStatusUpdate` must run before `CanMeasure` is derived,
        /// because `CanMeasure` reads the calibration status just written, and that update itself
        /// reads `_status.IsUserCalibrationMode`, which must already be current.
        /// </summary>
        private void SetSensorStatus(STR_Command strcommand)
        {

            // `NotAvailable` marks a warning this model does not support; the guard leaves it
            // untouched so it keeps reporting as unavailable, and the same guard appears in
            // `ClearWarning` and the `SetWarning` helpers.
            if (_warnings.BatteryLow != SensorWarning.NotAvailable)
            { 
                var digitValue = (int)strcommand.Recv_VoltageState.Value;
                // Any voltage state other than `Normal` counts as a warning.
                if (digitValue == (int)STR_VoltageStateEnum.Normal)
                {
                    _warnings.BatteryLow = SensorWarning.NoWarning;
                }
                else
                {
                    _warnings.BatteryLow = SensorWarning.Warning;
                }
            }

            // `digitValue2` is kept because the `CanMeasure` decision below tests the same
            // luminance value again.
            var digitValue2 = (int)strcommand.Recv_LuminanceExistence.Value;
            if (digitValue2 == (int)STR_LuminanceExistenceEnum.Possible)
            {
                _status.EmitLightStatus = true;
            }
            else
            {
                _status.EmitLightStatus = false;
            }

            // The calibration-existence field holds one character per condition;
            // `GetStrCommandCalibrationStatus` picks the character for the current area and mode.
            var calibrationStatus =
                GetStrCommandCalibrationStatus(strcommand.Recv_WhiteCalibrationExistence.AsString(SensorStringCharSet.ASCII));
            CalibrationStatusUpdate(calibrationStatus);

            // Measuring needs both an executed calibration and possible light emission; for
            // example, an executed calibration with emission not possible still gives `CanMeasure`
            // false.
            if (_status.CalibrationStatus == SensorCalibrationStatus.CalibrationExecuted)
            {
                if (digitValue2 == (int)STR_LuminanceExistenceEnum.Possible)
                {
                    _status.CanMeasure = true;
                }
                else
                {
                    _status.CanMeasure = false;
                }
            }
            else
            {
                _status.CanMeasure = false;
            }

            _measurementDataCount = strcommand.Recv_MeasurementDataCount.Value;
            _standardDataCount = strcommand.Recv_StandardDataCount.Value;
            // Remaining capacity is the device maximum minus stored measurements; for example,
            // maximum 100 with 30 stored measurements gives a `MaximumTargetCount` of 70, and
            // `_standardDataCount` is not part of the subtraction.
            var leftOversDataCount = strcommand.Recv_MaximumDataCount.Value - _measurementDataCount;
            _status.MaximumTargetCount = leftOversDataCount;
        }

        /// <summary>
        /// Looks up the character index for the cached `_measurementMode` in the MAV or SAV table,
        /// takes the single character at that index, parses it as an integer and casts it. The
        /// string must be long enough and the character must be numeric, or `Substring` or
        /// `int.Parse` throws. For example, index 2 in "0123" reads "2" and yields enum value 2.
        /// </summary>
        private STR_WhiteCalibrationExistenceEnum GetStrCommandCalibrationStatus(string whiteCalibrationExistence)
        {
            CM2600dConst.CM2600dCalibrationStatusDigitEnum digit;
            if (_measurementArea == CM2600dConst.CM2600dMeasurementAreaEnum.MAV)
            {
                // If the mode is missing from the table, `digit` keeps its default value, so index
                // 0 would be read unless the assertion stops execution.
                WelrevelAssert.Assert(_mavWhiteCalibrationExistenceDic.TryGetValue(_measurementMode, out digit),
                    nameof(_mavWhiteCalibrationExistenceDic));
            }
            else
            {
                WelrevelAssert.Assert(_savWhiteCalibrationExistenceDic.TryGetValue(_measurementMode, out digit),
                    nameof(_savWhiteCalibrationExistenceDic));
            }

            return (STR_WhiteCalibrationExistenceEnum)int.Parse(whiteCalibrationExistence.Substring((int)digit, 1));
        }

        private void GetUserCalibrationMode()
        {
            TheLogger.AnalyseDebug("", nameof(GetUserCalibrationMode));
            bool mavSci;
            bool mavSce;
            bool savSci;
            bool savSce;
            GetUserCalibrationModeMain(out mavSci, out mavSce, out savSci, out savSce);
        }

        /// <summary>
        /// The condition command always carries both area and mode, so the cached mode is sent
        /// unchanged alongside the new area. `MeasurementArea` changes only on a non-error reply,
        /// and the user-calibration flag is then recomputed for the new area; validation still runs
        /// afterwards, so an error reply can throw with the cached state unchanged.
        /// </summary>
        private void SetMeasurementArea(CM2600dConst.CM2600dMeasurementAreaEnum value)
        {
            var cpsCommand = new CPS_Command();
            cpsCommand.Send_MeasCondArea.Value = (CPS_MeasCondAreaEnum)value;
            cpsCommand.Send_MeasCondMode.Value = (CPS_MeasCondModeEnum)_measurementMode;
            /// F1_00 Measurement Condition Setting
            ExecuteCommandWithRetry(cpsCommand, () =>
            {
                // The lambda only builds a description string that is handed to the retry helper.
                return $"Set_measurementMode is w1:{value}, w2:{_measurementMode}";
            });

            if (!cpsCommand.Recv_ResponseCode.IsError)
            {
                MeasurementArea = value;
                UserCalibrationModeUpdate(MeasurementArea);
            }

            CommandResponseValidate(cpsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Mirrors `SetMeasurementArea`: the area comes from the cache, the mode comes from the
        /// argument, and `_measurementMode` is replaced only on a non-error reply.
        /// </summary>
        private void SetMeasurementMode(CM2600dConst.CM2600dMeasurementModeEnum measurementMode)
        {
            var cpsCommand = new CPS_Command();
            cpsCommand.Send_MeasCondArea.Value = (CPS_MeasCondAreaEnum)_measurementArea;
            cpsCommand.Send_MeasCondMode.Value = (CPS_MeasCondModeEnum)measurementMode;
            /// F1_00 Measurement Condition Setting
            ExecuteCommandWithRetry(cpsCommand, () =>
            {
                return $"Set_measurementMode is w1:{_measurementArea}, w2:{measurementMode}";
            });

            if (!cpsCommand.Recv_ResponseCode.IsError)
            {
                _measurementMode = measurementMode;
            }

            CommandResponseValidate(cpsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// For SCI alone or SCE alone, the matching stored flag is used. For any other component,
        /// such as combined SCI and SCE, both flags must be true; for example, MAV with SCI true
        /// and SCE false gives false.
        /// </summary>
        private void UserCalibrationModeUpdate(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea)
        {
            if (measurementArea == CM2600dConst.CM2600dMeasurementAreaEnum.MAV)
            {
                if (SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI)
                {
                    _status.IsUserCalibrationMode = _userCalibrationModeMavSci;
                    return;
                }
                if (SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCE)
                {
                    _status.IsUserCalibrationMode = _userCalibrationModeMavSce;
                    return;
                }
                _status.IsUserCalibrationMode = _userCalibrationModeMavSci && _userCalibrationModeMavSce;
                return;
            }

            if (SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI)
            {
                _status.IsUserCalibrationMode = _userCalibrationModeSavSci;
                return;
            }
            if (SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCE)
            {
                _status.IsUserCalibrationMode = _userCalibrationModeSavSce;
                return;
            }
            _status.IsUserCalibrationMode = _userCalibrationModeSavSci && _userCalibrationModeSavSce;
        }

        /// <summary>
        /// Builds one `DataPropertyDataMeasured` per buffered reply row, attaches gloss output
        /// parameters, creates the measured data with the current condition and passes it to
        /// `_onRemoteMeasured`.
        /// </summary>
        private void RemoteMeasuredComplete()
        {
            var scm = new CM2600dDataPropertyCreator();

            var resultDataPropertyList = new List<DataPropertyDataMeasured>();
            /// Gloss個別でデータがあるかどうかチェック
            for (int i = 0; i < _remoteMeasureCommand.ResponseCount; i++)
            {
                // An error code mapped to an exception aborts the whole build, so no callback
                // fires and `_isRemoteMeasured` is not set; a code mapped only to a warning
                // updates warnings and processing continues.
                CommandResponseValidate(_remoteMeasureCommand.Recv_ResponseCode.GetValueAsString(i));
                var valueRef = new double[39];
                for (int j = 0; j < 39; j++)
                {
                    // `Recv_Ref[j]` is one reflectance parameter, and `Value(i)` picks its value
                    // for reply row `i`.
                    valueRef[j] = _remoteMeasureCommand.Recv_Ref[j].Value(i);
                }

                bool isMeasurementOutOfRange = false;
                // Out-of-range response codes still produce a data row, flagged instead of
                // dropped.
                if (MeasurementOutOfRangeCodes.Contains(_remoteMeasureCommand.Recv_ResponseCode.GetValueAsString(i)))
                {
                    isMeasurementOutOfRange = true;
                }

                resultDataPropertyList.Add(new DataPropertyDataMeasured(SpecularComponent, UvCondition, UvCut, valueRef, isMeasurementOutOfRange));
            }

            // Slot 0 is for SCI and slot 1 for SCE. Both start as null objects, so the creator
            // always receives two entries, and only a `CM2600dCore` with a loaded table fills
            // them. A missing (component, area) key makes the dictionary indexer throw
            // `KeyNotFoundException`.
            var ggOutputParameters = new List<IGGOutputParameter>() { NullGGOutputParameter.GetNullGGOutput, NullGGOutputParameter.GetNullGGOutput };
            if (this is CM2600dCore && _ggParameterConditionList != null)
            {
                if (SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
                {
                    ggOutputParameters[0] = _ggParameterConditionList[(CM2600dConst.CM2600dSpecularComponentEnum.SCI, MeasurementArea)];
                    ggOutputParameters[1] = _ggParameterConditionList[(CM2600dConst.CM2600dSpecularComponentEnum.SCE, MeasurementArea)];
                }
                else if (SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI)
                {
                    ggOutputParameters[0] =
                        _ggParameterConditionList[(SpecularComponent, MeasurementArea)];
                }
                else if (SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCE)
                {
                    ggOutputParameters[1] =
                        _ggParameterConditionList[(SpecularComponent, MeasurementArea)];
                }
            }

            // The date is the local time at which the results are assembled.
            var condition = new MeasuredDataProperty { MeasurementArea = MeasurementArea, MeasurementMode = _measurementMode, Date = DateTimeOffset.Now };
            var measuredData = scm.CreateMeasuredDataForMeasure(_info, _status, _warnings, condition,
                resultDataPropertyList, ggOutputParameters);
            // The flag is set before the callback runs, so a handler already sees it as true.
            _isRemoteMeasured = true;
            _onRemoteMeasured?.Invoke(measuredData);
        }

        /// <summary>
        /// Packs one reply row: the error code plus the 39 reflectance values at `dataNumber`,
        /// tagged with the current specular and UV settings; `recvRefArray` must hold at least 39
        /// entries.
        /// </summary>
        private CM2600dMeasurementReceiveData BuildMeasurementReceiveData(string errCode, FixedFloatArrayCommandParameter[] recvRefArray, int dataNumber)
        {
            var dataset = new CM2600dMeasurementReceiveData(39, _specularComponent, _uvCondition, _uvCut);
            dataset.Errcode = errCode;

            var valueRef = new double[39];
            for (int i = 0; i < 39; i++)
            {
                valueRef[i] = recvRefArray[i].Value(dataNumber);
            }

            dataset.ReflectanceValueArray = valueRef;

            return dataset;
        }

        /// <summary>
        /// An invalid dark calibration clears both timestamps, while a valid dark calibration with
        /// no white calibration clears only the white one. An own-plate white calibration counts as
        /// executed only outside user-calibration mode; in user mode it gives
        /// `WhiteCalibrationUnexecuted`. Any value not matched by a case leaves the status
        /// unchanged.
        /// </summary>
        private void CalibrationStatusUpdate(STR_WhiteCalibrationExistenceEnum calibrationStatus)
        {
            switch (calibrationStatus)
            {
                case STR_WhiteCalibrationExistenceEnum.DarkCalInvalid_WhiteCalInvalid:
                    {
                        _status.LastDarkCalibration = null;
                        _status.LastWhiteCalibration = null;
                        _status.CalibrationStatus = SensorCalibrationStatus.CalibrationUnexecuted;
                        break;
                    }
                case STR_WhiteCalibrationExistenceEnum.DarkCalValid_WhiteCalInvalid:
                    {
                        _status.LastWhiteCalibration = null;
                        _status.CalibrationStatus = SensorCalibrationStatus.CalibrationUnexecuted;
                        break;
                    }
                case STR_WhiteCalibrationExistenceEnum.OwnWhiteCalValid:
                    {
                        if (_status.IsUserCalibrationMode == false)
                        {
                            _status.CalibrationStatus = SensorCalibrationStatus.CalibrationExecuted;
                        }
                        else
                        {
                            _status.CalibrationStatus = SensorCalibrationStatus.WhiteCalibrationUnexecuted;
                        }
                        break;
                    }
                case STR_WhiteCalibrationExistenceEnum.UserWhiteCalValid:
                    {
                        _status.CalibrationStatus = SensorCalibrationStatus.CalibrationExecuted;
                        break;
                    }
            }
        }

        private void CommandResponseStatusUpdate(string commandResponse)
        {
            Action action = null;
            // Codes absent from the table have no warning effect.
            if (_responseCodeToWarningTable.TryGetValue(commandResponse, out action) == false)
            {
                return;
            }

            action();
        }

        /// <summary>
        /// When the code maps to an exception template, a new instance of the same runtime type is
        /// thrown, built through `Activator` with the message, message ID and error code. That type
        /// therefore needs a matching constructor, or `Activator` throws instead. The caller
        /// attributes are filled at the call site, which here is `CommandResponseValidate`.
        /// </summary>
        private void CommandResponseExceptionNotify(string commandResponse,
            [CallerMemberName] string callerMemberName = "",
            [CallerFilePath] string callerFilePath = "",
            [CallerLineNumber] int callerLineNumber = 0)
        {
            WelrevelSensorException welrevelSensorException = null;
            if (_errorCodeTable.TryGetValue(commandResponse, out welrevelSensorException) == false)
            {
                return;
            }

            string msg = welrevelSensorException.Message + string.Format(" {0} {1}(){2}", callerFilePath, callerMemberName, callerLineNumber);
            throw (WelrevelSensorException)Activator.CreateInstance(welrevelSensorException.GetType(), msg, welrevelSensorException.MessageId, welrevelSensorException.ErrorCode);
        }

        private void SWECommandResponseValidate(ISerialCommand serialCommand)
        {
            // Passing any other command type makes the cast throw `InvalidCastException`.
            var specific = (SWE_Command)serialCommand;
            CommandResponseValidate(specific.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        private void SetRemoteMeasurementModeOff()
        {
            TheLogger.AnalyseDebug("", nameof(SetMeasurementConditionMain));

            var swdCommand = new SWD_Command();
            /// F1_51 Switch to Independent Measurement mode
            ExecuteCommandWithRetry(swdCommand, () =>
            {
                return $"";
            });

            // Validation comes before the flag is cleared, so an error reply that throws leaves
            // `IsRemoteTriggerMode` as it was.
            CommandResponseValidate(swdCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            /// F1_51実行で明示的に外部トリガー測定モードの解除とする
            _status.IsRemoteTriggerMode = false;
        }

        /// <summary>
        /// Warnings are applied before the exception check, so a code listed in both tables records
        /// its warning and then throws.
        /// </summary>
        private void CommandResponseValidate(string commandResponse)
        {
            CommandResponseStatusUpdate(commandResponse);
            CommandResponseExceptionNotify(commandResponse);
        }

        /// <summary>
        /// Resets only the supported warnings to `NoWarning`.
        /// </summary>
        private void ClearWarning()
        {
            if (_warnings.BatteryLow != SensorWarning.NotAvailable)
            {
                _warnings.BatteryLow = SensorWarning.NoWarning;
            }
            if (_warnings.LampPowerForColorIsLow != SensorWarning.NotAvailable)
            {
                _warnings.LampPowerForColorIsLow = SensorWarning.NoWarning;
            }
        }

        private void SetWarningOk02()
        {
            if (_warnings.LampPowerForColorIsLow != SensorWarning.NotAvailable)
            {
                _warnings.LampPowerForColorIsLow = SensorWarning.Warning;
            }
        }

        private void SetWarningOk03()
        {
            if (_warnings.BatteryLow != SensorWarning.NotAvailable)
            {
                _warnings.BatteryLow = SensorWarning.Warning;
            }
        }

        /// <summary>
        /// `SetWarningOk02` sets the lamp warning, `SetWarningOk03` the battery warning, and this
        /// method both; `SetWarningEr02` also sets only the battery warning.
        /// </summary>
        private void SetWarningOk04()
        {
            SetWarningOk02();
            SetWarningOk03();
        }

        private void SetWarningEr02()
        {
            if (_warnings.BatteryLow != SensorWarning.NotAvailable)
            {
                _warnings.BatteryLow = SensorWarning.Warning;
            }
        }

        /// <summary>
        /// Sends one read command for each parameter mapped to the current specular component and
        /// keeps the plate ID from the first reply only. A component missing from the table throws
        /// `KeyNotFoundException`, and an empty entry leaves `id` null, so `id.Value` throws
        /// `InvalidOperationException`.
        /// </summary>
        protected void SetPropertyWhiteCalibrationPlateIdAndData()
        {
            TheLogger.AnalyseDebug("", nameof(SetPropertyWhiteCalibrationPlateIdAndData));

            var cdrMeasCondArea = MeasurementArea == CM2600dConst.CM2600dMeasurementAreaEnum.MAV ? CDR_MeasCondAreaEnum.Mav : CDR_MeasCondAreaEnum.Sav;
            /// F0_51 Reads the reference data of the white calibration plate of the color meter
            int? id = null;
            foreach (var measTypeRef in _specularComponentCdrParameterTable[SpecularComponent])
            {
                var cdrCommand = new CDR_Command();

                cdrCommand.Send_MeasCondArea.Value = cdrMeasCondArea;
                cdrCommand.Send_MeasTypeRef.Value = measTypeRef;
                // This call goes through the runner directly, without the retry helper.
                _serialCommandRunner.Execute(cdrCommand);

                CommandResponseValidate(cdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                if (!id.HasValue)
                {
                    id = cdrCommand.Recv_WhiteCalId.Value;
                }
            }

            _whiteCalibrationPlateId = new WhiteCalibrationPlateId(id.Value, 7);
            _status.WhiteCalibrationPlateID = _whiteCalibrationPlateId;
        }

        /// <summary>
        /// Maps (specular component, UV condition) to a device mode and sends it with the area. On
        /// a non-error reply it updates every cached condition property, recomputes the
        /// user-calibration flag and refreshes the status. It then validates and re-reads the
        /// white-plate ID.
        /// </summary>
        protected void SetMeasurementConditionMain(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea,
            CM2600dConst.CM2600dSpecularComponentEnum specularComponent, CM2600dConst.CM2600dUvConditionEnum uvCondition,
            CM2600dConst.CM2600dUvCutEnum uvCut,
            CM2600dConst.CM2600dMeasCondModeEnum measCondMode = CM2600dConst.CM2600dMeasCondModeEnum.Reflectance)
        {
            if (_measurementConditionToMeasurementModeDictionary.TryGetValue(Tuple.Create(specularComponent, uvCondition), out var measurementMode) == false)
            {
                // If the pair is unmapped, `measurementMode` holds its default value unless the
                // assertion stops execution.
                WelrevelAssert.Assert2(false, nameof(specularComponent), $"{nameof(specularComponent)}:{specularComponent} {nameof(uvCondition)}:{uvCondition}");
            }

            var cpsCommand = new CPS_Command();
            cpsCommand.Send_MeasCondArea.Value = (CPS_MeasCondAreaEnum)measurementArea;
            cpsCommand.Send_MeasCondMode.Value = (CPS_MeasCondModeEnum)measurementMode;
            /// F1_00 Measurement Condition Setting
            ExecuteCommandWithRetry(cpsCommand, () =>
            {
                return $"";
            });

            if (!cpsCommand.Recv_ResponseCode.IsError)
            {
                MeasurementArea = measurementArea;
                SpecularComponent = specularComponent;
                UvCondition = uvCondition;
                UvCut = uvCut;
                MeasCondMode = measCondMode;
                _measurementMode = measurementMode;

                UserCalibrationModeUpdate(MeasurementArea);

                StatusUpdate();
            }

            // An `UnsupportedSettings` reply is validated as `InvalidParameterSettings`, so
            // callers see the invalid-parameter handling for it; the earlier `IsError` test still
            // used the original code.
            CommandResponseValidate(cpsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == CM2600dConst.CommandResponseCode.UnsupportedSettings
                                        ? CM2600dConst.CommandResponseCode.InvalidParameterSettings
                                        : cpsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Reached only when validation did not throw, and reads the plate ID for the newly set
            // condition.
            SetPropertyWhiteCalibrationPlateIdAndData();
        }

        /// <summary>
        /// Measures once with the current condition, and sensor exceptions propagate to the caller.
        /// </summary>
        public MeasuredData MeasureOneTime()
        {
            MeasuredData measuredData = null;
            try
            {
                measuredData = MeasureByCurrentMeasurementCondition();
            }
            catch (WelrevelSensorException welrevelSensorException)
            {
                throw welrevelSensorException;
            }
            return measuredData;
        }

        /// <summary>
        /// Returns false whatever arguments are passed.
        /// </summary>
        public bool IsDupulicateTargetUuid(int targetNumber, MeasuredDataUUID dataUuid)
        {
            return false;
        }

        public void WriteTarget(Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Writes the target, then calls `StatusUpdate` to refresh the status.
        /// </summary>
        [Execute]
        public void WriteTargetLegacy(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            WriteTargetMain(target, targetNumber, parametricCoefficientCollection);
            StatusUpdate();
        }

        /// <summary>
        /// UserCalibrationDataを書き込みます
        /// </summary>
        [Execute]
        public void SetUserCalibrationData(UserCalibrationCondition condition, string userCalId, in double[] data)
        {
            /// F1_73 User-defined calibration data from the PC to the device
            var ucsCommand = new UCS_Command();

            // An unmapped area or component throws `KeyNotFoundException` before anything is sent.
            // `data` needs at least 39 elements, or the copy loop throws, and `userCalId` is not
            // sent.
            UCS_MeasCondAreaEnum ucsMeasCondArea = _measAreaToUcsMeasCondArea[condition.MeasArea];
            ucsCommand.Send_MeasCondArea.Value = ucsMeasCondArea;
            UCS_SpecularComponentEnum ucsSpecularComponents = _measCondModeToUcsSpecularComponent[condition.SpecularComponent];
            ucsCommand.Send_SpecularComponent.Value = ucsSpecularComponents;
            for (int i = 0; i < 39; i++)
            {
                ucsCommand.Send_UserCalData[i].Value = data[i];
            }
            _serialCommandRunner.Execute(ucsCommand);

            CommandResponseValidate(ucsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// UserCalibrationDataを読み出します
        /// </summary>
        [Execute]
        public void GetUserCalibrationData(UserCalibrationCondition condition, out string userCalId, out double[] data)
        {
            /// F1_72 User-defined calibration data from the device to the PC
            var ucsCommand = new UCR_Command();

            // As in `SetUserCalibrationData`, unmapped area or component values throw before the
            // command runs.
            UCR_MeasCondAreaEnum ucrMeasCondArea = _measAreaToUcrMeasCondArea[condition.MeasArea];
            ucsCommand.Send_MeasCondArea.Value = ucrMeasCondArea;
            UCR_SpecularComponentEnum usrSpecularComponents = _measCondModeToUcrMeasCondMode[condition.SpecularComponent];
            ucsCommand.Send_SpecularComponent.Value = usrSpecularComponents;
            _serialCommandRunner.Execute(ucsCommand);

            var valueArray = new double[39];
            try
            {
                // If validation throws `NoDataSensorException`, the message is logged and 39 zeros
                // are returned instead; other exceptions propagate, and `userCalId` is always
                // returned empty.
                CommandResponseValidate(ucsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                foreach (var i in Enumerable.Range(0, 39))
                {
                    valueArray[i] = ucsCommand.Recv_UserCalData[i].Value;
                }
            }
            catch (NoDataSensorException e)
            {
                TheLogger.Info(e.Message, nameof(GetUserCalibrationData));
                /// データがないとき
                for (int i = 0; i < 39; i++)
                {
                    valueArray[i] = 0;
                }
            }

            data = valueArray;
            userCalId = string.Empty;
        }
    }
}
