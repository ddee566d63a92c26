/*
 * Configures a spectrophotometer over a serial command runner and wraps each command exchange with
 * retries. Each operation builds a command object, fills its Send_ fields, runs it through a retry
 * helper, then passes the ASCII response code to CommandResponseValidate. SetUp runs the
 * connection-time sequence, and identification has to come first because the firmware version it
 * stores in _info is used by the STR and ECR commands and by the data-count limit. Shared state
 * includes _info, the user-calibration flags, _canUseJig and _ecrCommandCacheTable, which holds
 * ECR results per environment number.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor, IDisposable
    {
        /// <summary>
        /// Sends UV adjustment data as two UKS commands, fluorescent coefficients first and then
        /// reflecting-rate corrections. The second command is built only after the first has been
        /// run and its response code validated.
        /// </summary>
        [Execute]
        public void SetUvAdjustData(CM2600dMeasurementAreaEnum measCondArea,
            CM2600dSpecularComponentEnum specularComponent,
            CM2600dUvAdjustmentModeEnum uvAdjustmentMode,
            double[] fluorescentCoefficientArray,
            double[] fluorescentReflectingRateCorrectionArray)
        {
            WelrevelAssert.Assert(CM2600dDeviceVariationUtils.IsCM2600d(_info));
            // SCI_SCE is rejected, so only a single specular component reaches the sensor.
            WelrevelAssert.Assert(specularComponent != CM2600dSpecularComponentEnum.SCI_SCE);
            // Both arrays must hold exactly SpectrumDataCount values, one per spectral point,
            // because each value is written into a fixed-size send array by index.
            WelrevelAssert.Assert(fluorescentCoefficientArray != null && fluorescentCoefficientArray.Length == CM2600dVariables.SpectrumDataCount);
            WelrevelAssert.Assert(fluorescentReflectingRateCorrectionArray != null && fluorescentReflectingRateCorrectionArray.Length == CM2600dVariables.SpectrumDataCount);

            // Send Initial Data To UKS_Command
            var ukscommand1 = new UKS_Command(UKS_ProcessEnum.FluorescentCoefficient);
            // These enum casts carry the numeric value across, so the CM2600d and UKS enums must
            // use the same underlying numbers.
            ukscommand1.Send_MeasCondArea.Value = (UKS_MeasCondAreaEnum)measCondArea;
            ukscommand1.Send_SpecularComponent.Value = (UKS_SpecularComponentEnum)specularComponent;
            ukscommand1.Send_UvAdjustmentMode.Value = (UKS_UvAdjustmentModeEnum)uvAdjustmentMode;
            int index = 0;
            foreach (var fluorescentCoefficient in fluorescentCoefficientArray)
            {
                ukscommand1.Send_FluorescentCoefficientArray[index].Value = fluorescentCoefficient;
                index++;
            }

            ExecuteCommandWithRetry(ukscommand1,
                () => ukscommand1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            CommandResponseValidate(ukscommand1.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // Send Initial Data To UKS_Command
            var ukscommand2 = new UKS_Command(UKS_ProcessEnum.FluorescentReflectingRateCorrectionValue);
            // The second command carries no UV adjustment mode, only the area, the specular
            // component and the correction array.
            ukscommand2.Send_MeasCondArea.Value = (UKS_MeasCondAreaEnum)measCondArea;
            ukscommand2.Send_SpecularComponent.Value = (UKS_SpecularComponentEnum)specularComponent;
            index = 0;
            foreach (var fluorescentReflectingRateCorrection in fluorescentReflectingRateCorrectionArray)
            {
                ukscommand2.Send_FluorescentReflectingRateCorrectionArray[index].Value = fluorescentReflectingRateCorrection;
                index++;
            }

            ExecuteCommandWithRetry(ukscommand2,
                () => ukscommand2.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            CommandResponseValidate(ukscommand2.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Reads the Ganz-Griesser parameters for one area and specular component and returns them
        /// as plain doubles.
        /// </summary>
        [Execute]
        public void GetGanzGrieserParameter(CM2600dMeasurementAreaEnum measCondArea,
            CM2600dSpecularComponentEnum specularComponent, out double[] ganzGrieserParameterArray)
        {
            WelrevelAssert.Assert(CM2600dDeviceVariationUtils.IsCM2600d(_info));
            WelrevelAssert.Assert(specularComponent != CM2600dSpecularComponentEnum.SCI_SCE);

            var ggrcommand = new GGR_Command();
            ggrcommand.Send_MeasCondArea.Value = (GGR_MeasCondAreaEnum)measCondArea;
            ggrcommand.Send_SpecularComponent.Value = (GGR_SpecularComponentEnum)specularComponent;
            ExecuteCommandWithRetry(ggrcommand,
                () => ggrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            CommandResponseValidate(ggrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            // The output length follows the receive array of GGR_Command, not a length checked
            // here.
            ganzGrieserParameterArray = new double[ggrcommand.Recv_GanzParameterArray.Length];
            int index = 0;
            foreach (var param in ggrcommand.Recv_GanzParameterArray)
            {
                ganzGrieserParameterArray[index] = param.Value;
                index++;
            }
        }

        [Execute]
        public void SetGanzGrieserParameter(CM2600dMeasurementAreaEnum measCondArea,
            CM2600dSpecularComponentEnum specularComponent, double[] ganzGrieserParameterArray)
        {
            WelrevelAssert.Assert(CM2600dDeviceVariationUtils.IsCM2600d(_info));
            WelrevelAssert.Assert(specularComponent != CM2600dSpecularComponentEnum.SCI_SCE);
            // Exactly seven parameters are required, one for each slot of the GGS send array.
            WelrevelAssert.Assert(ganzGrieserParameterArray != null && ganzGrieserParameterArray.Length == 7);

            var ggscommand = new GGS_Command();
            ggscommand.Send_MeasCondArea.Value = (GGS_MeasCondAreaEnum)measCondArea;
            ggscommand.Send_SpecularComponent.Value = (GGS_SpecularComponentEnum)specularComponent;
            int index = 0;
            foreach (double param in ganzGrieserParameterArray)
            {
                ggscommand.Send_GanzParameterArray[index].Value = param;
                index++;
            }
            ExecuteCommandWithRetry(ggscommand,
                () => ggscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            CommandResponseValidate(ggscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// White calibration by channel is not available on this series, so this and the next two
        /// members always throw NotSupportedException.
        /// </summary>
        public CalibrationDataInfo GetWhiteCalibrationData(int ch)
        {
            throw new NotSupportedException();
        }

        public void DeleteWhiteCalibrationData(int ch)

        {
            throw new NotSupportedException();
        }

        public void ExecuteWhiteCalibrationForCR400(CalibrationDataInfo calibrationData)

        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Identification runs first because it fills _info.FirmwareVersion, which the firmware
        /// check below and the STR command in StatusUpdate both read. AutoAverageTimesForStore
        /// starts as a copy of the value just read from the sensor.
        /// </summary>
        protected void SetUp()
        {
            TheLogger.AnalyseDebug("");
            GetSensorIdentification();
            GetUserCalibrationMode();
            SetRemoteMeasurementModeOff();
            ReadMeasurementConditionFromSensor();
            StatusUpdate();
            AutoAverageTimes = GetAutoAverageTimes();
            AutoAverageTimesForStore = AutoAverageTimes;

            var v_1_40_0 = new DeviceFirmwareVersion(1, 40, 0);
            // Firmware older than 1.40.0 gets a maximum data count of 700. Version 1.40.0 and
            // newer gets 1700, the limits TDR_Command and SDR_Command use.
            if (0 > _info.FirmwareVersion.CompareTo(v_1_40_0))
            {
                _maximumDataCount = 700;
            }
            else
            {
                _maximumDataCount = 1700;
            }
            GetAvailableIlluminantList();
        }

        /// <summary>
        /// Runs a command up to five times. A run ends the loop early only when the response code
        /// differs from Normal. When the code equals Normal, or when a ReceivedDataEndFunc or
        /// timeout exception is caught and logged, the helper waits 20 ms and tries again. After
        /// five such attempts it throws RetryFailureSensorException. Any other exception type
        /// propagates at once.
        /// </summary>
        private ReceivedDataEndFuncSensorException ExecuteCommandWithRetry(ISerialCommand command,
            Func<string> function, int timeout_msec = 0)
        {
            ReceivedDataEndFuncSensorException receivedDataEndFuncSensorException = null;
            int count = 0;

            do
            {
                try
                {
                    // A timeout of 0 means the runner's own default timeout is used.
                    if (timeout_msec == 0)
                    {
                        _serialCommandRunner.Execute(command);
                    }
                    else
                    {
                        _serialCommandRunner.Execute(command, timeout_msec);
                    }
                    var result = function?.Invoke();
                    // The break leaves count below five, so the check after the loop throws only
                    // when every attempt was used up.
                    if (!Normal.Equals(result))
                    {
                        break;
                    }
                }
                catch (ReceivedDataEndFuncSensorException ex)
                {
                    TheLogger.Warning(ex.Message);
                    // The exception is kept only for SWD_Command, and the last one caught is the
                    // one returned. For every other command the helper returns null.
                    if (command is SWD_Command)
                    {
                        receivedDataEndFuncSensorException = ex;
                    }
                }
                catch (TimeoutSensorException ex)
                {
                    TheLogger.Warning(ex.Message);
                }

                Thread.Sleep(20);

                count++;
            } while (count < 5);

            if (count >= 5)
            {
                throw new RetryFailureSensorException(
                    string.Format(Resources.ExceptionMessageRetryFailure, command.Command, 5));
            }
            return receivedDataEndFuncSensorException;
        }

        /// <summary>
        /// Works the same way as ExecuteCommandWithRetry but calls the runner's
        /// variable-response-count execute. It does not catch TimeoutSensorException, so a timeout
        /// here ends the retries at once and reaches the caller.
        /// </summary>
        private ReceivedDataEndFuncSensorException ExecuteForVariableResponseCountCommandWithRetry(ISerialCommand command, Func<string> function, int timeout_msec = 0)
        {
            ReceivedDataEndFuncSensorException receivedDataEndFuncSensorException = null;
            int count = 0;

            do
            {
                try
                {
                    if (timeout_msec == 0)
                    {
                        _serialCommandRunner.ExecuteForVariableResponsCount(command);
                    }
                    else
                    {
                        _serialCommandRunner.ExecuteForVariableResponsCount(command, timeout_msec);
                    }
                    var result = function?.Invoke();
                    if (!Normal.Equals(result))
                    {
                        break;
                    }
                }
                catch (ReceivedDataEndFuncSensorException ex)
                {
                    TheLogger.Warning(ex.Message);
                    if (command is SWD_Command)
                    {
                        receivedDataEndFuncSensorException = ex;
                    }
                }

                Thread.Sleep(20);

                count++;
            } while (count < 5);

            if (count >= 5)
            {
                throw new RetryFailureSensorException(
                    string.Format(Resources.ExceptionMessageRetryFailure, command.Command, 5));
            }
            return receivedDataEndFuncSensorException;
        }

        /// <summary>
        /// Enables jig commands once per instance. The flag is set only after the command has run
        /// and the validation call has returned, so a later call sends the command again until that
        /// happens. The runner is called directly, with no retry.
        /// </summary>
        private void JigCommandEnable()
        {
            if (_canUseJig)
            {
                return;
            }

            var jigCommand = new jig_Command();
            _serialCommandRunner.Execute(jigCommand);
            CommandResponseValidate(jigCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            _canUseJig = true;
        }


        /// <summary>
        /// Queries the sensor's identity and copies it into _info. Later firmware-dependent steps
        /// need this to have run first.
        /// </summary>
        private void GetSensorIdentification()
        {
            TheLogger.AnalyseDebug("");
            var idrcommand = new IDR_Command();
            ExecuteCommandWithRetry(idrcommand,
                () => idrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            CommandResponseValidate(idrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            SetSensorInfo(idrcommand);
        }

        private void SetSensorInfo(IDR_Command idrcommand)
        {
            _info.Name = GetDeviceName(idrcommand);
            // The variation is built from the decimal text of the product-name value.
            _info.Variation = new DeviceVariation(idrcommand.Recv_ProductName.Value.ToString());
            _info.Serial = new DeviceSerial(idrcommand.Recv_SerialNo.AsString(SensorStringCharSet.ASCII));
            // The ROM version is an integer with two minor digits, so 140 becomes major 1, minor
            // 40, patch 0.
            _info.FirmwareVersion = new DeviceFirmwareVersion(idrcommand.Recv_ROMVersion.Value / 100,
                idrcommand.Recv_ROMVersion.Value % 100, 0);
            _info.WavelengthFrom = new SensorWavelengthFrom(idrcommand.Recv_WavelengthLower.Value);
            _info.WavelengthTo = new SensorWavelengthTo(idrcommand.Recv_WavelengthUpper.Value);
            _info.WavelengthPitch = new SensorWavelengthPitch(idrcommand.Recv_WavelengthPitch.Value);
            // The spectrum size comes from the constant, not from the sensor's reported wavelength
            // range.
            _info.WavelengthSize = new SensorWavelengthSize(CM2600dVariables.SpectrumDataCount);
        }

        /// <summary>
        /// Returns the environment condition for a number and caches the executed ECR command. A
        /// cached entry is reused without contacting the sensor again, and an entry is added only
        /// after its command has run and been validated.
        /// </summary>
        private CM2600dEnvironmentConditionData GetEnvironmentConditionMain(int envNumber)
        {
            ECR_Command ecrcommand;
            if (_ecrCommandCacheTable.ContainsKey(envNumber))
            {
                ecrcommand = _ecrCommandCacheTable[envNumber];
            }
            else
            {
                ecrcommand = new ECR_Command(_info.FirmwareVersion);
                ecrcommand.Send_EnvironmentNo.Value = envNumber;
                ExecuteCommandWithRetry(ecrcommand,
                    () => ecrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                // When the response equals ResponceCodeSECondLocked, the code "23" is validated in
                // its place, so that locked state is reported as that code.
                CommandResponseValidate(ecrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) ==
                                        CM2600dConst.ResponceCodeSECondLocked
                    ? "23"
                    : ecrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                _ecrCommandCacheTable.Add(envNumber, ecrcommand);
            }

            return new CM2600dEnvironmentConditionData(envNumber, ecrcommand);
        }

        private int GetUserCalibrationModeMain(out bool userCalibrationModeMavSci, out bool userCalibrationModeMavSce,
            out bool userCalibrationModeSavSci, out bool userCalibrationModeSavSce)
        {
            var usrcommand = new USR_Command();
            ExecuteCommandWithRetry(usrcommand,
                () => usrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            CommandResponseValidate(usrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The raw value is read as four decimal digit flags, left-padded with zeros. For
            // example, 101 becomes "0101", which sets MavSci false, MavSce true, SavSci false and
            // SavSce true. Only the first four characters are read, so a value with more digits is
            // not fully decoded.
            if (usrcommand.Recv_UserCalEnable.Value.ToString().PadLeft(4, '0').Substring(0, 1) == "1")
            {
                _userCalibrationModeMavSci = true;
            }
            else
            {
                _userCalibrationModeMavSci = false;
            }

            if (usrcommand.Recv_UserCalEnable.Value.ToString().PadLeft(4, '0').Substring(1, 1) == "1")
            {
                _userCalibrationModeMavSce = true;
            }
            else
            {
                _userCalibrationModeMavSce = false;
            }

            if (usrcommand.Recv_UserCalEnable.Value.ToString().PadLeft(4, '0').Substring(2, 1) == "1")
            {
                _userCalibrationModeSavSci = true;
            }
            else
            {
                _userCalibrationModeSavSci = false;
            }

            if (usrcommand.Recv_UserCalEnable.Value.ToString().PadLeft(4, '0').Substring(3, 1) == "1")
            {
                _userCalibrationModeSavSce = true;
            }
            else
            {
                _userCalibrationModeSavSce = false;
            }

            // The out parameters mirror the fields just set. The derived state is then refreshed
            // for the current MeasurementArea.
            userCalibrationModeMavSci = _userCalibrationModeMavSci;
            userCalibrationModeMavSce = _userCalibrationModeMavSce;
            userCalibrationModeSavSci = _userCalibrationModeSavSci;
            userCalibrationModeSavSce = _userCalibrationModeSavSce;
            UserCalibrationModeUpdate(MeasurementArea);

            // Returns the undecoded value as the sensor sent it.
            return usrcommand.Recv_UserCalEnable.Value;
        }

        /// <summary>
        /// Encodes the four flags as decimal digits in the same order that
        /// GetUserCalibrationModeMain decodes them. For example, MavSci and SavSce alone give 1000
        /// + 1 = 1001.
        /// </summary>
        private void SetUserCalibrationModeMain(bool userCalibrationModeMavSci, bool userCalibrationModeMavSce,
            bool userCalibrationModeSavSci, bool userCalibrationModeSavSce)
        {
            var usscommand = new USS_Command();

            int calValue = 0;
            if (userCalibrationModeMavSci)
            {
                calValue += 1000;
            }

            if (userCalibrationModeMavSce)
            {
                calValue += 100;
            }

            if (userCalibrationModeSavSci)
            {
                calValue += 10;
            }

            if (userCalibrationModeSavSce)
            {
                calValue += 1;
            }

            usscommand.Send_UserCalEnable.Value = calValue;
            ExecuteCommandWithRetry(usscommand,
                () => usscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            // The cached flags change only when the sensor did not report an error, and this
            // happens before validation, so local state matches the sensor even when validation
            // then reports a problem.
            if (!usscommand.Recv_ResponseCode.IsError)
            {
                _userCalibrationModeMavSci = userCalibrationModeMavSci;
                _userCalibrationModeMavSce = userCalibrationModeMavSce;
                _userCalibrationModeSavSci = userCalibrationModeSavSci;
                _userCalibrationModeSavSce = userCalibrationModeSavSce;
                UserCalibrationModeUpdate(MeasurementArea);
            }

            // When the response equals ResponceCodeSECondLocked, the code "A" is validated in its
            // place.
            CommandResponseValidate(usscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) ==
                                    CM2600dConst.ResponceCodeSECondLocked
                ? "A"
                : usscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        private void StatusUpdate()
        {
            TheLogger.AnalyseDebug("");
            StatusUpdateMain();
        }

        /// <summary>
        /// Reads the status once with a firmware-aware STR command, without retries, then applies
        /// it through SetSensorStatus. It depends on _info.FirmwareVersion having been set by
        /// identification.
        /// </summary>
        private void StatusUpdateMain()
        {
            var strcommand = new STR_Command(_info.FirmwareVersion);
            _serialCommandRunner.Execute(strcommand);
            CommandResponseValidate(strcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            SetSensorStatus(strcommand);
        }
    }
}
