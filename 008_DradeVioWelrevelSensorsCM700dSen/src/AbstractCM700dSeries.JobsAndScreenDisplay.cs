/*
 * Drives the instrument's own screen and builds target data from CM700d readback commands.
 * DisplayMeasuredData clears the screen, builds one text row per display item from a specular-mode
 * prefix, a shortened item name and a measured-value string, and sends each row with its colors as
 * a DSP command. It then sends a single DSF command. All serial traffic goes through the shared
 * _serialCommandRunner, and the display state uses _status to restore the remote-trigger setting
 * after each clear. Other helpers turn TTR tolerance readbacks into color-difference parameters
 * and TPR/TDR readbacks into a Target. CheckConnection chooses the STR command variant by firmware
 * version and reports a sensor error as false.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        /// <summary>
        /// Create calculation parameters from TTR command.
        /// </summary>
        /// <param name="ttrCommand">TTR command.</param>
        /// <param name="equationListItemCode">Equation list item code.</param>
        /// <returns>Calculation parameters.</returns>
        private CalcColorParameterCollection CreateCalcColorParametersFromTtrCommand(TTR_Command ttrCommand, ListItemCode equationListItemCode)
        {
            // Return empty calculation parameters if not CMC, DE1994, or DE2000.
            if ((equationListItemCode != ListItemCode.CMC_lc) &&
                (equationListItemCode != ListItemCode.Delta_E94) &&
                (equationListItemCode != ListItemCode.Delta_E00))
            {
                // An empty collection rather than null is returned, so any equation other than
                // CMC, ΔE94 or ΔE00 yields zero parameters.
                return new CalcColorParameterCollection(Enumerable.Empty<CalcColorParameter>());
            }

            // These zeros remain when ttrCommand is null or the readback names an equation the
            // switch does not handle; L and C are then still emitted with value 0.
            double calcColorParameterL = 0;
            double calcColorParameterC = 0;
            double calcColorParameterH = 0;

            if (ttrCommand != null)
            {
                // The switch keys on the equation the instrument reports, not on
                // equationListItemCode, so the parameters always come from the readback's own
                // equation setting.
                switch (ttrCommand.Recv_DispCondEquation.Value)
                {
                    case TTR_DispCondEquationEnum.CMC:
                        // Readback values are integers divided by 100, e.g. a raw 150 becomes 1.5.
                        // CMC sets only l and c, so H stays 0 and is left out below.
                        calcColorParameterL = (double)ttrCommand.Recv_ToleranceCMCParaml.Value / 100d;
                        calcColorParameterC = (double)ttrCommand.Recv_ToleranceCMCParamc.Value / 100d;
                        break;
                    case TTR_DispCondEquationEnum.DE1994:
                        calcColorParameterL = (double)ttrCommand.Recv_ToleranceE1994Paraml.Value / 100d;
                        calcColorParameterC = (double)ttrCommand.Recv_ToleranceE1994Paramc.Value / 100d;
                        calcColorParameterH = (double)ttrCommand.Recv_ToleranceE1994Paramh.Value / 100d;
                        break;
                    case TTR_DispCondEquationEnum.DE2000:
                        calcColorParameterL = (double)ttrCommand.Recv_ToleranceE2000Paraml.Value / 100d;
                        calcColorParameterC = (double)ttrCommand.Recv_ToleranceE2000Paramc.Value / 100d;
                        calcColorParameterH = (double)ttrCommand.Recv_ToleranceE2000Paramh.Value / 100d;

                        break;
                    default:
                        break;
                }
            }

            // L and C are always present, in that order, whenever this point is reached.
            List<CalcColorParameter> calcColorParameters = new List<CalcColorParameter>
            {
                new CalcColorParameter(CalcColorParameterEnum.L, calcColorParameterL),
                new CalcColorParameter(CalcColorParameterEnum.C, calcColorParameterC)
            };

            // H is added only when nonzero, so a ΔE94 or ΔE2000 readback whose h is 0 produces the
            // same two-item collection as CMC.
            if (calcColorParameterH != 0)
            {
                calcColorParameters.Add(new CalcColorParameter(CalcColorParameterEnum.H, calcColorParameterH));
            }

            return new CalcColorParameterCollection(calcColorParameters);
        }

        /// <summary>
        /// Convert measurement mode value by readback command to group traits (SCI or SCE) list.
        /// </summary>
        /// <param name="measurementMode">Measurement mode value.</param>
        /// <returns>Group traits (SCI or SCE) list.</returns>
        private IEnumerable<GroupTrait> ConvertToGroupTraits(CM700dConst.CM700dMeasurementModeEnum measurementMode)
        {
            // If the measurement mode is dual beam, it is set in the order of SCI and SCE.
            return (measurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
                ? new GroupTrait[] { GroupTrait.Sci, GroupTrait.Sce }
                : new GroupTrait[] { GroupTrait.NoTrait };
        }

        #region NotSupported
        /// <summary>
        /// These job-info members keep the [Execute] attribute but throw NotSupportedException on
        /// every call.
        /// </summary>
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
        #endregion

        /// <summary>
        /// Gets the specified display line based on display mode and measurement mode.
        /// </summary>
        /// <param name="mode">Specular component mode.</param>
        /// <param name="evaluation">Evaluation result of measurement data.</param>
        /// <param name="row">Display line.</param>
        /// <returns>false : not output , true : output OK</returns>
        private bool GetDisplayRow(
            InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum mode, 
            Evaluation evaluation,
            out int row)
        {
            // Output is allowed when the instrument runs SCI_SCE, or when the requested mode
            // matches a single-beam mode (SCE with SCE, SCI with SCI). For example, asking for SCE
            // while MeasurementMode is SCI returns false.
            if (
                (CM700dMeasurementModeEnum.SCI_SCE != MeasurementMode)
                && 
                (
                    (InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum.SCE != mode) 
                    || 
                    (CM700dMeasurementModeEnum.SCE != MeasurementMode)
                )
                && 
                (
                    (InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum.SCI != mode) 
                    || 
                    (CM700dMeasurementModeEnum.SCI != MeasurementMode)
                )
            )
            {
                // The out parameter must be assigned on every path, so it gets 0 even when nothing
                // is to be shown.
                row = 0;
                return false;
            }

            // SCI always maps to row 0. SCE looks up the position of the Sce trait, and any other
            // mode falls back to row 0.
            switch (mode)
            {
                case InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum.SCI:
                    row = 0;
                    break;
                case InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum.SCE:
                    // The target's traits are preferred when it has more than one. Otherwise,
                    // including when evaluation, Target or its data is null, the sample's traits
                    // below are used.
                    if (evaluation?.Target?.Data?.Traits?.Count() > 1)
                    {
                        List<(GroupTrait groupTrait, int Index)> sciSceGroupTraits =
                            evaluation.Target.Data.Traits
                            .Select((traits, index) => (groupTrait: traits, Index: index))
                            .ToList();

                        if (sciSceGroupTraits.Count() >= 2)
                        {
                            // FirstOrDefault on a value tuple yields (default, 0) when no Sce
                            // trait exists, so row becomes 0. For traits [Sci, Sce] the result is
                            // 1.
                            row = sciSceGroupTraits
                                .FirstOrDefault(g => g.groupTrait == GroupTrait.Sce)
                                .Index;
                        }
                        else
                        {
                            row = 0;
                        }
                        break;
                    }

                    // This is the fallback path. A sample with a single trait, such as [NoTrait],
                    // gives row 0.
                    List<(GroupTrait groupTrait, int Index)> sciSceConbinedGroupTraits =
                        evaluation.Sample.Data.Traits
                        .Select((traits, index) => (groupTrait: traits, Index: index))
                        .ToList();

                    if (sciSceConbinedGroupTraits.Count() >= 2)
                    {
                        // As above, the index of the first Sce trait is used, e.g. [Sci, Sce]
                        // gives 1.
                        row = sciSceConbinedGroupTraits
                            .FirstOrDefault(g => g.groupTrait == GroupTrait.Sce)
                            .Index;
                    }
                    else
                    {
                        row = 0;
                    }
                    break;
                default:
                    row = 0;
                    break;
            }

            // Once the mode check has passed, every branch reports true.
            return true;
        }

        public void DisplayMeasuredData(InstrumentScreenDisplaySettingsData screenData, Evaluation evaluation)
        {
            // The screen is cleared before any checks, so the early returns below still leave a
            // cleared screen with the remote-trigger state restored.
            DisplayClear(out SensorErrorCodeEnum serialErrorCode);

            if (screenData == null)
            {
                // A null screenData means default settings are used. Drawing then continues even
                // when evaluation is null.
                screenData = new InstrumentScreenDisplaySettingsData();
            }
            else
            {
                // When instrument display is turned off, or there is no evaluation, nothing is
                // drawn and no DSF command is sent.
                if (!screenData.IsDispInstrumentScreen)
                {
                    return;
                }

                if (evaluation == null)
                {
                    return;
                }
            }

            // Each display item becomes one screen row, numbered from 1 in list order.
            foreach (var (listItem, index) in screenData.DisplayItem.Select((d, index) => (d, index)))
            {
                var displaydata = (row: index + 1, color: Color.Empty, backgroundColor: Color.Empty, str: string.Empty);
                string spec = string.Empty;
                string itemString = string.Empty;
                string measuredValueString = string.Empty;

                // Only the first row starts with the specular-mode name. Later rows begin with the
                // fixed string returned by C0g6cNfKm(1456).
                spec = (index == 0) ? GetSpecString(screenData) : IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1456);
                itemString = GetItemString(listItem);
                // Besides the text, this returns the judgement flag and the evaluation result,
                // which GetDisplayColor uses to choose among the OK, NG, WN and default colors.
                measuredValueString = GetMeasuredValueString(evaluation, screenData.SpecularMode, listItem, out int judgementFlg, out IEvaluationResult evaluationResult);
                displaydata.str = spec + itemString + measuredValueString;

                var displayColor = GetDisplayColor(screenData.JudgementColorOK,
                                     screenData.JudgementColorNG,
                                     screenData.JudgementColorWN,
                                     screenData.JudgementColorDefault,
                                     evaluation,
                                     judgementFlg,
                                     evaluationResult,
                                     listItem);
                displaydata.color = displayColor.fontColor;
                displaydata.backgroundColor = displayColor.backgroundColor;

                // (No.1/No.2/No.3) Data
                SetDisplay(displaydata.row, displaydata.color, displaydata.backgroundColor, displaydata.str, out serialErrorCode);
            }
            // The DSF command is sent once, after all rows have been sent.
            DisplayFlush(out serialErrorCode);
        }

        public void DisplayClear()
        {
            // The error code from the private overload is discarded.
            DisplayClear(out SensorErrorCodeEnum serialErrorCode);
        }

        private string GetJudgementStringForInstrumentScreen(DradeVio.Welrevel.Libs.Core.QC.Judgement judgement)
        {
            string judgementString = string.Empty;
            // OK, NG and Warning each get their own string. NotApplicable and any other value
            // share the formatted default string.
            switch (judgement)
            {
                case DradeVio.Welrevel.Libs.Core.QC.Judgement.OK:
                    // OK
                    judgementString = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1466);
                    break;
                case DradeVio.Welrevel.Libs.Core.QC.Judgement.NG:
                    // NG
                    judgementString = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1478);
                    break;
                case DradeVio.Welrevel.Libs.Core.QC.Judgement.Warning:
                    // WN
                    judgementString = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1490);
                    break;
                case DradeVio.Welrevel.Libs.Core.QC.Judgement.NotApplicable:
                default:
                    // Null
                    judgementString = string.Format(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1508), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1524));
                    break;
            }

            return judgementString;
        }

        /// <summary>
        /// Instrument Display Settings by (1-20 of characters count) String
        /// </summary>
        /// <param name="len">The display position of the current sensor.</param>
        /// <param name="fontColor">Font color</param>
        /// <param name="backGroundColor">Background color</param>
        /// <param name="str">Display string.</param>
        private void SetDisplay(int len, Color fontColor, Color backGroundColor, string str, out SensorErrorCodeEnum sensorErrorCode)
        {
            // The error code is set to None before sending, and the result of Execute does not
            // change it.
            sensorErrorCode = SensorErrorCodeEnum.None;
            DSP_Command command = new DSP_Command();
            // The parameter named len carries the row number; DisplayMeasuredData passes 1, 2, 3
            // and so on.
            command.Send_RowNumber.Value = len;

            // Display text is fixed at 20 bytes: shorter text is space-padded and longer text is
            // cut.
            command.Send_DisplayColorString.Value = GetSendDisplayString(str, 20);
            // Each of the R, G and B channel bytes is formatted with the same format string and
            // concatenated. The result is then forced to exactly 6 characters.
            string fontHexString = fontColor.R.ToString(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1534)) + fontColor.G.ToString(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1534)) + fontColor.B.ToString(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1534));
            command.Send_TextColor.Value = GetSendDisplayString(fontHexString, 6);
            string backgroundHexString = backGroundColor.R.ToString(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1534)) + backGroundColor.G.ToString(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1534)) + backGroundColor.B.ToString(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1534));
            command.Send_BackgroundColor.Value = GetSendDisplayString(backgroundHexString, 6);

            // Row number, text and both colors travel in a single DSP command.
            _serialCommandRunner.Execute(command);
        }

        private void DisplayClear(out SensorErrorCodeEnum sensorErrorCode)
        {
            sensorErrorCode = SensorErrorCodeEnum.None;
            // DSC clears the screen. SWS is then resent after every clear, using the state held in
            // _status.
            DSC_Command command = new DSC_Command();
            _serialCommandRunner.Execute(command);

            // Remote trigger status is maintained at display clear.
            if (_status.IsRemoteTriggerMode)
            {
                ExecuteSWS(SWS_RemoteStatusEnum.ON);
            }
            else
            {
                ExecuteSWS(SWS_RemoteStatusEnum.OFF);
            }
        }

        private void DisplayFlush(out SensorErrorCodeEnum sensorErrorCode)
        {
            sensorErrorCode = SensorErrorCodeEnum.None;
            // DSF takes no parameters. It is sent after the rows set by DSP commands.
            DSF_Command command = new DSF_Command();
            _serialCommandRunner.Execute(command);
        }

        private byte[] GetSendDisplayString(string value, int maxLength)
        {
            // PadRight only lengthens, so the Substring step handles over-long input. For example,
            // "ABC" with maxLength 6 becomes "ABC   ", and a 25-character string with maxLength 20
            // keeps its first 20 characters.
            string buf = value.PadRight(maxLength);
            if (buf.Length > maxLength)
            {
                buf = buf.Substring(0, maxLength);
            }

            // Encoding.ASCII writes one byte per character and replaces non-ASCII characters with
            // '?', so the byte count always equals maxLength.
            return Encoding.ASCII.GetBytes(buf);
        }
        #region NotSupported
        public void GetDefaultJobSettings(
            out IMeasurementCondition defaultMeasurementCondition,
            out SensorObserverIlluminant defaultPrimaryObserverIlluminantCondition,
            out SensorObserverIlluminant defaultSecondaryObserverIlluminantCondition)
        {
            throw new NotSupportedException();
        }
        public void GetJobSettingSensorCapability(out JobCapability capability)
        {
            throw new NotSupportedException();
        }
        public bool IsSpectrumTypeOrGetObservationCondition(out ObservationConditionItem condition)
        {
            // This returns true with an empty ObservationConditionItem instead of throwing like
            // its neighbours.
            condition = new ObservationConditionItem();
            return true;
        }
        public bool IsJobTargetNumber(int targetNumber)
        {
            // No target number is treated as a job target for this series.
            return false;
        }

        public void WriteTargetForJob(Target target, int targetNumber, int[] groupList = null)
        {
            throw new NotSupportedException();
        }

        public MeasuredData GetTotalTriggerDataForAdditionalMeasurement(int autoAverageTimes, MeasuredData primaryData)
        {
            throw new NotSupportedException();
        }

        public void WriteJobHeader(in JobInfo jobInfo)
        {
            throw new NotSupportedException();
        }
        public void WriteJobStep(int jobNum, in IJobStep step)
        {
            throw new NotSupportedException();
        }
        public void WriteJobImage(int jobNum, in JobImage image)
        {
            throw new NotSupportedException();
        }
        #endregion

        private bool IsUsableGroupTraits(IEnumerable<GroupTrait> groupTraits)
        {
            var usableGroupTraits = new GroupTrait[] { GroupTrait.NoTrait, GroupTrait.Sci, GroupTrait.Sce };

            // An empty sequence is rejected here, because All would return true for it.
            if (!groupTraits.Any())
            {
                return false;
            }

            // Every trait must be NoTrait, Sci or Sce, e.g. [Sci, Sce] passes.
            return groupTraits.All(groupTrait => usableGroupTraits.Contains(groupTrait));
        }
        #region NotSupported
        public IEnumerable<ListItemCode> GetUsableToleranceListItemCodes()
        {
            throw new NotSupportedException();
        }
        #endregion

        public bool CheckConnection()
        {
            try
            {
                // Firmware before V1_10 uses a different STR command type. Both branches send it
                // and validate its ASCII response code the same way.
                if (IsFirmwareVersionBeforeV1_10())
                {
                    // Send "STR" command.
                    STR_Command_BeforeV1_10 command = new STR_Command_BeforeV1_10();
                    _serialCommandRunner.Execute(command);

                    // Assumed to throw WelrevelSensorException on a bad response code. That
                    // exception is turned into a false result below.
                    CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                }
                else
                {
                    // Send "STR" command.
                    STR_Command command = new STR_Command();
                    _serialCommandRunner.Execute(command);

                    // This validation applies to the current STR command layout.
                    CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
            }
            catch (WelrevelSensorException)
            {
                // Only WelrevelSensorException becomes false. Any other exception from Execute or
                // validation reaches the caller.
                return false;
            }
            return true;
        }

        public void SetUserIlluminantDocumentData(List<SensorUserIlluminantInfo> sensorUserIlluminantInfoList)
        {
             // nop
        }

        public bool ExistsUserIlluminantInTargetDataColor(int targetNumber)
        {
            // This is always false, matching SetUserIlluminantDocumentData, which ignores its
            // input.
            return false;
        }

        public ISensorToleranceData[] ReadToleranceDataList(int targetNumber = -1)
        {
            // Null is returned for any targetNumber rather than an empty array, so callers must
            // handle null.
            return null;
        }

        #region NotSupported
        public void WriteTargetLegacy(int targetNumber, Target target, ISensorToleranceData[] sensorToleranceDataList, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            throw new NotSupportedException();
        }

        public void UpdateTarget(int targetNumber, string name, ISensorToleranceData[] sensorToleranceDataList, int[] groupList = null)
        {
            throw new NotSupportedException();
        }
        public void GetWhiteCalibrationData(WhiteCalibrationCondition condition, out int whiteCalId, out double[] data)
        {
            throw new NotSupportedException();
        }
        public void SetWhiteCalibrationData(WhiteCalibrationCondition condition, int whiteCalId, in double[] data)
        {
            throw new NotSupportedException();
        }
        #endregion

        private Target BuildTargetForReadTargetColorimetricWithoutCalculateInvert(TPR_Command tprCommand, List<TDR_1_Command> tdrCommandList)
        {
            // Header properties come from the TPR readback: the measurement area and a six-element
            // date array of year, month, day, hour, minute and second.
            TargetDataProperty targetDataProperty = new TargetDataProperty()
            {
                MeasurementArea = GetMeasCondAreaToMeasurementArea(tprCommand.Recv_MeasCondArea.Value),
                Date = new int[] { tprCommand.Recv_Year.Value, tprCommand.Recv_Month.Value, tprCommand.Recv_Day.Value, tprCommand.Recv_Hour.Value, tprCommand.Recv_Minute.Value, tprCommand.Recv_Second.Value },
                DataAttribute = 1
            };

            List<DataPropertyData> dataPropertyDataList = new List<DataPropertyData>();
            // One color property entry is built per TDR readback, keeping the list's order.
            foreach (TDR_1_Command command in tdrCommandList)
            {
                // Only an SCI measurement mode maps to SCI; every other value maps to SCE.
                CM700dSpecularComponentEnum cm700dMsc = command.Send_MeasCondMode.Value == TDR_MeasCondModeEnum.SCI ? CM700dSpecularComponentEnum.SCI : CM700dSpecularComponentEnum.SCE;

                // The observer and both illuminants are looked up in the class's lookup tables by
                // raw readback value. The color space is passed on as its integer value.
                DataPropertyDataColor data = new DataPropertyDataColor(
                    cm700dMsc,
                    (int)command.Recv_DispCondColorSpace.Value,
                    _tdrDispCondObsToObserver[command.Recv_DispCondObs.Value],
                    _TdrDispCondIllToIilluminant[command.Recv_DispCondIll1.Value],
                    command.Recv_Light1ColorValue1.Value,
                    command.Recv_Light1ColorValue2.Value,
                    command.Recv_Light1ColorValue3.Value,
                    _TdrDispCondIllToIilluminant[command.Recv_DispCondIll2.Value],
                    command.Recv_Light2ColorValue1.Value,
                    command.Recv_Light2ColorValue2.Value,
                    command.Recv_Light2ColorValue3.Value);

                dataPropertyDataList.Add(data);
            }

            // The creator combines _info, _status, the header and the per-mode entries into
            // MeasuredData, which SensorTargetBuilder wraps into the returned Target.
            MeasuredData measuredData = (new CM700dDataPropertyCreator()).CreateMeasuredDataForTarget(_info, _status, targetDataProperty, dataPropertyDataList);

            return (new SensorTargetBuilder()).MeasuredData(measuredData)
                .Build();
        }

        private string GetSpecString(InstrumentScreenDisplaySettingsData screenData)
        {
            // The enum's name is used as the prefix on the first display row.
            return screenData.SpecularMode.ToString();
        }

        private string GetItemString(IListItem listItem)
        {
            // Up to 7 characters item name.
            string itemString = listItem.DispString_InstrumentDisplay();
            // For example, a 10-character name keeps its first 7 characters and a 4-character name
            // is kept whole. Either result is then formatted with the string from C0g6cNfKm(1542).
            int lengthItem = (itemString.Length > 7) ? 7 : itemString.Length;
            return string.Format(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1542), itemString.Substring(0, lengthItem));
        }
    }
}
