/*
 * Reads a stored target from the instrument over the serial link and turns it into a Target
 * object. It also prepares a tolerance-setting command with neutral values for when no tolerance
 * data exists. ReadTargetMain first fetches the target's header through GetTprCommand. Depending
 * on whether that header reports reflectivity or colorimetric data, it sends one data-read command
 * per measurement mode listed for the header's measurement-condition mode, validating each
 * response before keeping it. The collected responses go to the builder for that data kind, and
 * the resulting target is then given its name and the tolerances stored in the bank for that
 * target number.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using static DradeVio.Welrevel.Libs.Core.Target;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using MethodDecorator;
using Prism.Mvvm;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Text;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        #region Method to set default tolerance

        /// <summary>
        /// Mutates and returns the same command instance it was given. The parametric weights are
        /// set to 1, display uses LAB with the 1976 equation, and no target index is selected. Each
        /// of the nine delta limits per illuminant, for both illuminants, is marked UNUSED with its
        /// value set to that field's own Min.
        /// </summary>
        private TTS_Command SetDefaultToleranceDataForNoData(TTS_Command ttsCommand)
        {
            // Weights of 1 for each equation's l, c and h parameters.
            ttsCommand.Send_ToleranceCMCParaml.Value = 1;
            ttsCommand.Send_ToleranceCMCParamc.Value = 1;
            ttsCommand.Send_ToleranceE1994Paraml.Value = 1;
            ttsCommand.Send_ToleranceE1994Paramc.Value = 1;
            ttsCommand.Send_ToleranceE1994Paramh.Value = 1;
            ttsCommand.Send_ToleranceE2000Paraml.Value = 1;
            ttsCommand.Send_ToleranceE2000Paramc.Value = 1;
            ttsCommand.Send_ToleranceE2000Paramh.Value = 1;
            // Colour space and difference equation sent as the display condition when no data is
            // present.
            ttsCommand.Send_DispCondColorSpace.Value = TTS_DispCondColorSpaceEnum.LAB;
            ttsCommand.Send_DispCondEquation.Value = TTS_DispCondEquationEnum.DE1976;
            ttsCommand.Send_TargetIndex.Value = TTS_TargetIndexEnum.NONE;
            ttsCommand.Send_Illum1PosDeltaAUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            // Since the limit is marked unused, the value is set to the field's lower bound, read
            // from the field itself so the default follows the range the command defines.
            ttsCommand.Send_Illum1PosDeltaAValue.Value = ttsCommand.Send_Illum1PosDeltaAValue.Min.Value;
            ttsCommand.Send_Illum1NegDeltaAUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum1NegDeltaAValue.Value = ttsCommand.Send_Illum1NegDeltaAValue.Min.Value;
            ttsCommand.Send_Illum1PosDeltaBUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum1PosDeltaBValue.Value = ttsCommand.Send_Illum1PosDeltaBValue.Min.Value;
            ttsCommand.Send_Illum1NegDeltaBUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum1NegDeltaBValue.Value = ttsCommand.Send_Illum1NegDeltaBValue.Min.Value;
            ttsCommand.Send_Illum1PosDeltaCUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum1PosDeltaCValue.Value = ttsCommand.Send_Illum1PosDeltaCValue.Min.Value;
            ttsCommand.Send_Illum1NegDeltaCUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum1NegDeltaCValue.Value = ttsCommand.Send_Illum1NegDeltaCValue.Min.Value;
            ttsCommand.Send_Illum1DeltaEUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum1DeltaEValue.Value = ttsCommand.Send_Illum1DeltaEValue.Min.Value;
            ttsCommand.Send_Illum1PosDeltaIUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum1PosDeltaIValue.Value = ttsCommand.Send_Illum1PosDeltaIValue.Min.Value;
            ttsCommand.Send_Illum1NegDeltaIUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum1NegDeltaIValue.Value = ttsCommand.Send_Illum1NegDeltaIValue.Min.Value;
            // The same UNUSED-and-Min pattern, repeated for the second illuminant.
            ttsCommand.Send_Illum2PosDeltaAUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2PosDeltaAValue.Value = ttsCommand.Send_Illum2PosDeltaAValue.Min.Value;
            ttsCommand.Send_Illum2NegDeltaAUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2NegDeltaAValue.Value = ttsCommand.Send_Illum2NegDeltaAValue.Min.Value;
            ttsCommand.Send_Illum2PosDeltaBUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2PosDeltaBValue.Value = ttsCommand.Send_Illum2PosDeltaBValue.Min.Value;
            ttsCommand.Send_Illum2NegDeltaBUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2NegDeltaBValue.Value = ttsCommand.Send_Illum2NegDeltaBValue.Min.Value;
            ttsCommand.Send_Illum2PosDeltaCUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2PosDeltaCValue.Value = ttsCommand.Send_Illum2PosDeltaCValue.Min.Value;
            ttsCommand.Send_Illum2NegDeltaCUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2NegDeltaCValue.Value = ttsCommand.Send_Illum2NegDeltaCValue.Min.Value;
            ttsCommand.Send_Illum2DeltaEUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2DeltaEValue.Value = ttsCommand.Send_Illum2DeltaEValue.Min.Value;
            ttsCommand.Send_Illum2PosDeltaIUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2PosDeltaIValue.Value = ttsCommand.Send_Illum2PosDeltaIValue.Min.Value;
            ttsCommand.Send_Illum2NegDeltaIUsePresence.Value = TTS_UsePresenceEnum.UNUSED;
            ttsCommand.Send_Illum2NegDeltaIValue.Value = ttsCommand.Send_Illum2NegDeltaIValue.Min.Value;
            return ttsCommand;
        }

        /// <summary>
        /// Returns a populated Target for the given target number. The header's data attribute
        /// picks the branch: REFLECTIVITY reads with TDR commands, COLORIMETRIC with TDR_1
        /// commands. The number of data commands sent equals the number of modes mapped from the
        /// header's measurement-condition mode; for example, a condition mode mapped to two
        /// measurement modes sends two commands for the same target number.
        /// </summary>
        private Target ReadTargetMain(int targetNumber, DefaultToleranceCollection defaultToleranceCollection)
        {
            // The header supplies the data attribute, the measurement-condition mode and the
            // comment used as the name, and every later step depends on it.
            TPR_Command tprCommand = GetTprCommand(targetNumber);

            Target target = null;
            if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.REFLECTIVITY)
            {
                List<TDR_Command> tdrCommandList = new List<TDR_Command>();

                //Because the number of TDR_COMMAND and TDR_1_Command execution response is different, the selected standard method is changed and acquired.
                foreach (var TdCommandIndex in _measCondModeToMeasModeList[tprCommand.Recv_MeasCondMode.Value])
                {
                    // A new command object for each mode, so each response is kept separately, in
                    // the order of the mode list.
                    TDR_Command tdrCommand = new TDR_Command();
                    tdrCommand.Send_TargetNo.Value = targetNumber;
                    tdrCommand.Send_MeasCondMode.Value = TdCommandIndex;
                    _serialCommandRunner.Execute(tdrCommand);

                    // The response code is checked right after each execution, before the command
                    // joins the list handed to the builder.
                    CommandResponseValidate(tdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                    tdrCommandList.Add(tdrCommand);
                }

                // The builder receives the header together with all per-mode spectral responses.
                target = BuildTargetForReadTargetSpectrum(tprCommand, tdrCommandList);
            }
            else if (tprCommand.Recv_DataAttr.Value == TPR_DataAttrEnum.COLORIMETRIC)
            {
                List<TDR_1_Command> tdrCommandList = new List<TDR_1_Command>();

                //Because the number of TDR_COMMAND and TDR_1_Command execution response is different, the selected standard method is changed and acquired.
                foreach (var TdCommandIndex in _measCondModeToMeasModeList[tprCommand.Recv_MeasCondMode.Value])
                {
                    // Same loop as the reflectivity branch, but with the colorimetric read
                    // command, whose response differs.
                    TDR_1_Command tdrCommand = new TDR_1_Command();
                    tdrCommand.Send_TargetNo.Value = targetNumber;
                    tdrCommand.Send_MeasCondMode.Value = TdCommandIndex;
                    _serialCommandRunner.Execute(tdrCommand);

                    CommandResponseValidate(tdrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

                    tdrCommandList.Add(tdrCommand);
                }

                // The colorimetric builder combines the header with every per-mode response.
                target = BuildTargetForReadTargetColorimetric(tprCommand, tdrCommandList);
            }

            // The comment field is raw bytes decoded as ASCII, and removing every NUL character
            // leaves the readable text; for example, "AB" followed by three zero bytes gives "AB".
            string targetName = Encoding.ASCII.GetString(tprCommand.Recv_Comment.Value);
            targetName = targetName.Replace("\0", "");
            target.Name = new DataName(targetName);
            // Tolerances come from the bank for this target number, looked up with the measurement
            // mode that the header's condition mode maps to in a second table, separate from the
            // one driving the read loops.
            target.Tolerances = GetBankToleranceCollection(targetNumber, _tprMeasCondModeToMeasurementMode[tprCommand.Recv_MeasCondMode.Value]);

            return target;
        }
        #endregion
    }
}
