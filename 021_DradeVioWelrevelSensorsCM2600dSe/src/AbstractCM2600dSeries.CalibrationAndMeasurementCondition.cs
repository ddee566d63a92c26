/*
 * Runs calibration, stored-data, user-calibration and measurement-condition operations on a
 * CM-2600d series sensor over its serial command set. Most methods follow one path: build a
 * command object, fill its Send_ fields, run it through ExecuteCommandWithRetry (or the
 * variable-response-count variant), check the ASCII response code with CommandResponseValidate,
 * then read the Recv_ fields. They share instance state with the rest of the class: _status and
 * _warnings, the four cached _userCalibrationMode flags, and the measurement properties and fields
 * that ReadMeasurementConditionFromSensor overwrites. Several methods only forward to a matching
 * ...Main method.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Atrributes;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public abstract partial class AbstractCM2600dSeries : Prism.Mvvm.BindableBase, ISensor, IDisposable
    {
        /// <summary>
        /// Records the time of the last dark calibration only when the sensor reports no error;
        /// StatusUpdate and validation run on both paths.
        /// </summary>
        [Execute]
        public void DarkCalibration()
        {
            try
            {
                var uzccommand = new UZC_Command();
                // Passes 30000 as the third argument, where the non-calibration commands in this
                // file use the default.
                ExecuteCommandWithRetry(uzccommand, () => uzccommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII), 30000);
                if (!uzccommand.Recv_ResponseCode.IsError)
                {
                    _status.LastDarkCalibration = DateTime.Now;
                }
                else
                {
                    // On an error response the thread waits 600 ms before StatusUpdate runs.
                    Thread.Sleep(600);
                }
                StatusUpdate();
                // An E8 reply is validated as E4; every other code is validated as received, so
                // "OK" stays "OK".
                CommandResponseValidate(uzccommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "E8" ? "E4" : uzccommand.Recv_ResponseCode
                    .AsString(SensorStringCharSet.ASCII));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same flow as DarkCalibration, but a successful run also touches the lamp warning, and E8
        /// is validated as E0.
        /// </summary>
        [Execute]
        public void WhiteCalibration()
        {
            try
            {
                var calcommand = new CAL_Command();
                ExecuteCommandWithRetry(calcommand, () => calcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII), 30000);
                if (!calcommand.Recv_ResponseCode.IsError)
                {
                    _status.LastWhiteCalibration = DateTime.Now;
                    // A Warning state survives a successful white calibration; any other value is
                    // reset to NoWarning.
                    if (_warnings.LampPowerForColorIsLow != SensorWarning.Warning)
                    {
                        _warnings.LampPowerForColorIsLow = SensorWarning.NoWarning;
                    }
                }
                else
                {
                    Thread.Sleep(600);
                }
                StatusUpdate();
                CommandResponseValidate(calcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "E8" ? "E0" : calcommand.Recv_ResponseCode
                    .AsString(SensorStringCharSet.ASCII));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Same flow as DarkCalibration for user calibration, with E8 validated as E6.
        /// </summary>
        [Execute]
        public void UserCalibration()
        {
            try
            {
                var usccommand = new USC_Command();
                ExecuteCommandWithRetry(usccommand, () => usccommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII), 30000);
                if (!usccommand.Recv_ResponseCode.IsError)
                {
                    _status.LastUserCalibration = DateTime.Now;
                }
                else
                {
                    Thread.Sleep(600);
                }
                StatusUpdate();
                CommandResponseValidate(usccommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "E8" ? "E6" : usccommand.Recv_ResponseCode
                    .AsString(SensorStringCharSet.ASCII));
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Always throws, whatever the sensor state.
        /// </summary>
        [Execute]
        public void GlossCalibration()
        {
            throw new System.InvalidOperationException();
        }

        /// <summary>
        /// Reads stored target number targetNumber and builds a Target from it.
        /// defaultToleranceCollection and readSampleParameter are not read here, and groupList is
        /// always returned empty.
        /// </summary>
        [Execute]
        public Target ReadTarget(int targetNumber, DefaultToleranceCollection defaultToleranceCollection, ReadSampleParameter readSampleParameter, out int[] groupList, out SensorErrorCodeEnum sensorErrorCode)
        {
            try
            {
                // Environment condition 1 is fetched before the target command and later feeds the
                // tolerance lookup.
                var environmentCondition = GetEnvironmentConditionMain(1);

                groupList = new int[] { };
                sensorErrorCode = SensorErrorCodeEnum.None;

                // The command is built with the firmware version of the connected sensor, taken
                // from _info.
                var tdrcommand = new TDR_Command(_info.FirmwareVersion);
                // Target number
                tdrcommand.Send_TargetNo.Value = targetNumber;

                ExecuteForVariableResponseCountCommandWithRetry(tdrcommand, () => tdrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                CommandResponseValidate(tdrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                Target target = null;
                var validTarget = true;
                // The reply says whether the target holds spectral reflectance or colorimetric
                // data, and a different builder handles each; both report whether conversion
                // succeeded.
                if (tdrcommand.Recv_ReflectanceColor.Value == TDR_ReflectanceColorEnum.Reflectance)
                {
                    target = BuildTargetForReadTargetSpectrum(tdrcommand, out validTarget);
                }
                else if (tdrcommand.Recv_ReflectanceColor.Value == TDR_ReflectanceColorEnum.Color)
                {
                    target = BuildTargetForReadTargetColorimetric(tdrcommand, out validTarget);
                }

                // A failed conversion does not throw; the target is still returned and the caller
                // learns of it through sensorErrorCode.
                if (validTarget == false)
                {
                    sensorErrorCode = SensorErrorCodeEnum.CannotConvertDate;
                }

                target.Tolerances = GetBankToleranceCollection(environmentCondition, tdrcommand, target);

                // The comment bytes are decoded with the sensor's encoding and NUL characters are
                // stripped, so a padded field such as "ABC\0\0\0" becomes the name "ABC".
                var targetName = GetEncoding().GetString(tdrcommand.Recv_Comment.Value);
                targetName = targetName.Replace("\0", "");
                target.Name = new DataName(targetName);

                return target;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        public IEnumerable<int> GetSampleNumbers()
        {
            return GetSampleNumbersMain();
        }

        /// <summary>
        /// Returns the stored sample and, through the out parameters, the number of its linked
        /// target and any conversion error.
        /// </summary>
        [Execute]
        public Sample ReadSample(int sampleNumber, ReadSampleParameter readSampleParameter, out int relationTargetNumber, out SensorErrorCodeEnum sensorErrorCode)
        {
            try
            {
                // The out parameters are set first and then overwritten by ReadSampleMain; the
                // result is cast to Sample, so a different returned type throws
                // InvalidCastException.
                relationTargetNumber = -1;
                sensorErrorCode = SensorErrorCodeEnum.None;

                return (Sample)ReadSampleMain(sampleNumber, out relationTargetNumber, out sensorErrorCode);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the user calibration spectrum stored for one area and specular component pair.
        /// </summary>
        [Execute]
        public CM2600dUserCalibrationData ReadUserCalibrationData(CM2600dMeasurementAreaEnum measCondAreaNumeric, CM2600dSpecularComponentEnum specularComponentNumeric)
        {
            try
            {
                // The CM2600d enums are converted to the command enums by their numeric values, so
                // both enum sets must keep the same numbering.
                var measCondArea = (UCR_MeasCondAreaEnum)measCondAreaNumeric;
                var specularComponent = (UCR_SpecularComponentEnum)specularComponentNumeric;

                var ucrcommand = new UCR_Command();
                ucrcommand.Send_MeasCondArea.Value = measCondArea;
                ucrcommand.Send_SpecularComponent.Value = specularComponent;

                // Execute command
                ExecuteCommandWithRetry(ucrcommand, () => ucrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                // An E8 reply is validated as EA; other codes pass through unchanged.
                CommandResponseValidate(ucrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == "E8" ? "EA" : ucrcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                // Copies exactly SpectrumDataCount values from the reply, in index order.
                double[] defCalData = new double[CM2600dVariables.SpectrumDataCount];
                for (int i = 0; i < CM2600dVariables.SpectrumDataCount; i++)
                {
                    defCalData[i] = ucrcommand.Recv_UserCalData[i].Value;
                }

                return new CM2600dUserCalibrationData(defCalData);
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Writes a user calibration spectrum for one area and specular component pair; unlike the
        /// read, no response code is remapped here.
        /// </summary>
        [Execute]
        public void WriteUserCalibrationData(CM2600dMeasurementAreaEnum measCondAreaNumeric, CM2600dSpecularComponentEnum specularComponentNumeric, CM2600dUserCalibrationData userCalibrationData)
        {
            try
            {
                var measCondArea = (UCS_MeasCondAreaEnum)measCondAreaNumeric;
                var specularComponent = (UCS_SpecularComponentEnum)specularComponentNumeric;

                var ucscommand = new UCS_Command();
                ucscommand.Send_MeasCondArea.Value = measCondArea;
                ucscommand.Send_SpecularComponent.Value = specularComponent;
                // Reads userCalibrationData.Data at indexes 0 to SpectrumDataCount - 1, so the
                // data must hold at least that many values.
                for (int i = 0; i < CM2600dVariables.SpectrumDataCount; i++)
                {
                    ucscommand.Send_UserCalData[i].Value = userCalibrationData.Data[i];
                }

                // Execute command
                ExecuteCommandWithRetry(ucscommand, () => ucscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                CommandResponseValidate(ucscommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns the user calibration flag for one area and specular component pair.
        /// </summary>
        [Execute]
        public void GetUserCalibrationMode(CM2600dMeasurementAreaEnum measuermentArea, CM2600dSpecularComponentEnum specularComponent, out bool userCalibrationMode)
        {
            try
            {
                bool mavSci;
                bool mavSce;
                bool savSci;
                bool savSce;

                // The four out values of GetUserCalibrationModeMain are not used; the result comes
                // from the cached _userCalibrationMode field that matches the arguments.
                GetUserCalibrationModeMain(out mavSci, out mavSce, out savSci, out savSce);

                // Any area other than MAV takes the SAV branch, and any specular value other than
                // SCI takes the SCE branch.
                if (measuermentArea == CM2600dMeasurementAreaEnum.MAV)
                {
                    if (specularComponent == CM2600dSpecularComponentEnum.SCI)
                    {
                        userCalibrationMode = _userCalibrationModeMavSci;
                    }
                    else
                    {
                        userCalibrationMode = _userCalibrationModeMavSce;
                    }
                }
                else
                {
                    if (specularComponent == CM2600dSpecularComponentEnum.SCI)
                    {
                        userCalibrationMode = _userCalibrationModeSavSci;
                    }
                    else
                    {
                        userCalibrationMode = _userCalibrationModeSavSce;
                    }
                }

            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Returns all four flags through the out parameters and passes on the integer that
        /// GetUserCalibrationModeMain returns.
        /// </summary>
        [Execute]
        public int GetUserCalibrationMode(out bool userCalibrationModeMavSci, out bool userCalibrationModeMavSce, out bool userCalibrationModeSavSci, out bool userCalibrationModeSavSce)
        {
            try
            {
                return GetUserCalibrationModeMain(out userCalibrationModeMavSci, out userCalibrationModeMavSce, out userCalibrationModeSavSci, out userCalibrationModeSavSce);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Changes one of the four user calibration flags and sends all four together.
        /// </summary>
        [Execute]
        public void SetUserCalibrationMode(CM2600dMeasurementAreaEnum measuermentArea, CM2600dSpecularComponentEnum specularComponent, bool userCalibrationMode)
        {
            try
            {
                // Starts from the cached flags so that the three unselected pairs are sent back
                // unchanged. For example, MAV with SCI and true changes only swMavSci to true.
                bool swMavSci = _userCalibrationModeMavSci;
                bool swMavSce = _userCalibrationModeMavSce;
                bool swSavSci = _userCalibrationModeSavSci;
                bool swSavSce = _userCalibrationModeSavSce;

                // As in the getter, any area other than MAV is treated as SAV, and any specular
                // value other than SCI is treated as SCE.
                if (measuermentArea == CM2600dMeasurementAreaEnum.MAV)
                {
                    if (specularComponent == CM2600dSpecularComponentEnum.SCI)
                    {
                        if (userCalibrationMode == true)
                        {
                            swMavSci = true;
                        }
                        else
                        {
                            swMavSci = false;
                        }
                    }
                    else
                    {
                        if (userCalibrationMode == true)
                        {
                            swMavSce = true;
                        }
                        else
                        {
                            swMavSce = false;
                        }
                    }
                }
                else
                {
                    if (specularComponent == CM2600dSpecularComponentEnum.SCI)
                    {
                        if (userCalibrationMode == true)
                        {
                            swSavSci = true;
                        }
                        else
                        {
                            swSavSci = false;
                        }
                    }
                    else
                    {
                        if (userCalibrationMode == true)
                        {
                            swSavSce = true;
                        }
                        else
                        {
                            swSavSce = false;
                        }
                    }
                }

                SetUserCalibrationModeMain(swMavSci, swMavSce, swSavSci, swSavSce);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// Sends all four flags as given, without reading the cached values.
        /// </summary>
        [Execute]
        public void SetUserCalibrationMode(bool userCalibrationModeMavSci, bool userCalibrationModeMavSce, bool userCalibrationModeSavSci, bool userCalibrationModeSavSce)
        {
            try
            {
                SetUserCalibrationModeMain(userCalibrationModeMavSci, userCalibrationModeMavSce, userCalibrationModeSavSci, userCalibrationModeSavSce);
            }
            catch (Exception)
            {
                throw;
            }
        }



        /// <summary>
        /// If the caller omits them, UV cut defaults to Zero_Copy and the mode to Reflectance.
        /// </summary>
        [Execute]
        public void SetMeasurementCondition(CM2600dMeasurementAreaEnum measuermentArea, CM2600dSpecularComponentEnum specularComponent, CM2600dUvConditionEnum uvCondition, CM2600dUvCutEnum uvCut = CM2600dUvCutEnum.Zero_Copy, CM2600dMeasCondModeEnum measCondMode = CM2600dMeasCondModeEnum.Reflectance)
        {
            try
            {
                SetMeasurementConditionMain(measuermentArea, specularComponent, uvCondition, uvCut, measCondMode);
            }
            catch (Exception)
            {
                throw;
            }
        }

        /// <summary>
        /// This method may run while the sensor is in remote mode. It copies the sensor's current
        /// measurement condition and language into this object.
        /// </summary>
        [Execute(PermissionInRemoteMode = ExecuteAttributeBase.PermissionInRemoteModeEnum.Permitted)]
        public void ReadMeasurementConditionFromSensor()
        {
            try
            {
                TheLogger.AnalyseDebug($"", nameof(AbstractCM2600dSeries), nameof(ReadMeasurementConditionFromSensor));

                var cprcommand = new CPR_Command();
                ExecuteCommandWithRetry(cprcommand, () => cprcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                CommandResponseValidate(cprcommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                // Area and mode are converted from the command enums by numeric value.
                MeasurementArea = (CM2600dConst.CM2600dMeasurementAreaEnum)cprcommand.Recv_MeasCondArea.Value;
                _measurementMode = (CM2600dConst.CM2600dMeasurementModeEnum)cprcommand.Recv_MeasCondMode.Value;

                // The dictionary turns the sensor's mode into a specular component and UV
                // condition pair; a mode that is not in the dictionary throws
                // KeyNotFoundException.
                Tuple<CM2600dSpecularComponentEnum, CM2600dUvConditionEnum> measCondition = _measurementModeToMeasurementConditionDictionary[_measurementMode];

                // A local SCE setting is kept when the sensor reports SCI_SCE; in every other case
                // the sensor's value is adopted.
                if (this.SpecularComponent != CM2600dSpecularComponentEnum.SCE || measCondition.Item1 != CM2600dSpecularComponentEnum.SCI_SCE)
                {
                    this.SpecularComponent = measCondition.Item1;
                }
                // A local Full_Cut is kept when the sensor reports Cut, and a local
                // Full_Cut_Adjust is kept when it reports Adjust; otherwise the sensor's UV
                // condition is adopted.
                if ((this.UvCondition != CM2600dUvConditionEnum.Full_Cut || measCondition.Item2 != CM2600dUvConditionEnum.Cut) &&
                    (this.UvCondition != CM2600dUvConditionEnum.Full_Cut_Adjust || measCondition.Item2 != CM2600dUvConditionEnum.Adjust))
                {
                    this.UvCondition = measCondition.Item2;
                }
                // UV cut is not read from the sensor: any value other than Wavelength_Copy becomes
                // Zero_Copy.
                if (this.UvCut != CM2600dUvCutEnum.Wavelength_Copy)
                {
                    this.UvCut = CM2600dUvCutEnum.Zero_Copy;
                }

                var tlrcommand = GetTargetAndLanguage();

                // Only a reported Japanese language maps to Japanese; any other value becomes
                // English.
                _sensorLanguage = tlrcommand.Recv_Language.Value == TLR_LanguageEnum.Japanese ? CM2600dSensorLanguageEnum.Japanese : CM2600dSensorLanguageEnum.English;
            }
            catch (Exception e)
            {
                throw;
            }
        }

        /// <summary>
        /// Reads the environment condition numbered envNumber; the cast throws InvalidCastException
        /// if GetEnvironmentConditionMain returns a different type.
        /// </summary>
        [Execute]
        public CM2600dEnvironmentConditionData GetEnvironmentCondition(int envNumber)
        {
            try
            {
                return (CM2600dEnvironmentConditionData)GetEnvironmentConditionMain(envNumber);
            }
            catch (Exception e)
            {
                throw;
            }
        }
    }
}
