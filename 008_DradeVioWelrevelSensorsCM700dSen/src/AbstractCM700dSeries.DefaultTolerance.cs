/*
 * Fills a send-side TTS command with tolerance settings taken from a received TTR command, so the
 * sensor's current values can be sent back as the defaults. The work is done field by field.
 * Tolerance equation parameters are scaled down by 100. Display conditions, the target index and
 * use-presence flags are converted between the TTR and TTS enum types. The per-illuminant delta
 * values are copied unchanged. When no TTR command is given, the fallback helper fills the TTS
 * command instead.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;
using static DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.CM700dConst;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// The abstract implementation of the CM700d series sensors.
    /// </summary>
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        /// <summary>
        /// Writes into the ttsCommand it is given and returns that same object. On the null path,
        /// the result is whatever SetDefaultToleranceDataForNoData returns.
        /// </summary>
        private TTS_Command SetDefaultToleranceData(TTR_Command ttrCommand, TTS_Command ttsCommand)
        {
            // A null ttrCommand means there is no received data to copy, so none of the field
            // mappings below run.
            if(ttrCommand is null)
            {
                return SetDefaultToleranceDataForNoData(ttsCommand);
            }

            // Each received parameter is converted to double and divided by 100. For example, a
            // received value of 150 becomes 1.5 in the send command. The same scaling applies to
            // all eight CMC, E1994 and E2000 parameters.
            ttsCommand.Send_ToleranceCMCParaml.Value
                = (double)ttrCommand.Recv_ToleranceCMCParaml.Value / 100D;
            ttsCommand.Send_ToleranceCMCParamc.Value
                = (double)ttrCommand.Recv_ToleranceCMCParamc.Value / 100D;
            ttsCommand.Send_ToleranceE1994Paraml.Value
                = (double)ttrCommand.Recv_ToleranceE1994Paraml.Value / 100D;
            ttsCommand.Send_ToleranceE1994Paramc.Value
                = (double)ttrCommand.Recv_ToleranceE1994Paramc.Value / 100D;
            ttsCommand.Send_ToleranceE1994Paramh.Value
                = (double)ttrCommand.Recv_ToleranceE1994Paramh.Value / 100D;
            ttsCommand.Send_ToleranceE2000Paraml.Value
                = (double)ttrCommand.Recv_ToleranceE2000Paraml.Value / 100D;
            ttsCommand.Send_ToleranceE2000Paramc.Value
                = (double)ttrCommand.Recv_ToleranceE2000Paramc.Value / 100D;
            ttsCommand.Send_ToleranceE2000Paramh.Value
                = (double)ttrCommand.Recv_ToleranceE2000Paramh.Value / 100D;

            // These casts map by underlying numeric value, not by member name. The TTR and TTS
            // enums therefore need matching numbers for the meaning to carry over.
            ttsCommand.Send_DispCondColorSpace.Value = (TTS_DispCondColorSpaceEnum)ttrCommand.Recv_DispCondColorSpace.Value;
            ttsCommand.Send_DispCondEquation.Value = (TTS_DispCondEquationEnum)ttrCommand.Recv_DispCondEquation.Value;

            // ANGLE8_GLOSS is the one target index that is assigned by name. Every other target
            // index goes through the numeric cast in the else branch.
            if(ttrCommand.Recv_TargetIndex.Value is TTR_TargetIndexEnum.ANGLE8_GLOSS)
            {
                // Targetindex：ANGLE8_GLOSS is not supported for TTS->TTR
                ttsCommand.Send_TargetIndex.Value = TTS_TargetIndexEnum.ANGLE8_GLOSS;
            }
            else
            {
                // A received value with no matching TTS member still casts without error. The send
                // command then holds an unnamed enum value.
                ttsCommand.Send_TargetIndex.Value = (TTS_TargetIndexEnum)ttrCommand.Recv_TargetIndex.Value;
            }

            ttsCommand.Send_Illum1PosDeltaAUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1PosDeltaAUsePresence.Value;
            ttsCommand.Send_Illum1PosDeltaAValue.Value = ttrCommand.Recv_Illum1PosDeltaAValue.Value;
            ttsCommand.Send_Illum1NegDeltaAUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1NegDeltaAUsePresence.Value;
            ttsCommand.Send_Illum1NegDeltaAValue.Value = ttrCommand.Recv_Illum1NegDeltaAValue.Value;

            ttsCommand.Send_Illum1PosDeltaBUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1PosDeltaBUsePresence.Value;
            ttsCommand.Send_Illum1PosDeltaBValue.Value = ttrCommand.Recv_Illum1PosDeltaBValue.Value;
            ttsCommand.Send_Illum1NegDeltaBUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1NegDeltaBUsePresence.Value;
            ttsCommand.Send_Illum1NegDeltaBValue.Value = ttrCommand.Recv_Illum1NegDeltaBValue.Value;

            ttsCommand.Send_Illum1PosDeltaCUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1PosDeltaCUsePresence.Value;
            ttsCommand.Send_Illum1PosDeltaCValue.Value = ttrCommand.Recv_Illum1PosDeltaCValue.Value;
            ttsCommand.Send_Illum1NegDeltaCUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1NegDeltaCUsePresence.Value;
            ttsCommand.Send_Illum1NegDeltaCValue.Value = ttrCommand.Recv_Illum1NegDeltaCValue.Value;

            ttsCommand.Send_Illum1DeltaEUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1DeltaEUsePresence.Value;
            ttsCommand.Send_Illum1DeltaEValue.Value = ttrCommand.Recv_Illum1DeltaEValue.Value;

            ttsCommand.Send_Illum1PosDeltaIUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1PosDeltaIUsePresence.Value;
            ttsCommand.Send_Illum1PosDeltaIValue.Value = ttrCommand.Recv_Illum1PosDeltaIValue.Value;
            ttsCommand.Send_Illum1NegDeltaIUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum1NegDeltaIUsePresence.Value;
            ttsCommand.Send_Illum1NegDeltaIValue.Value = ttrCommand.Recv_Illum1NegDeltaIValue.Value;

            // Illuminant 2 repeats the same layout, with each send field taken from its same-named
            // receive field. A new tolerance field has to be added in both illuminant blocks to
            // stay symmetric.
            ttsCommand.Send_Illum2PosDeltaAUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2PosDeltaAUsePresence.Value;
            ttsCommand.Send_Illum2PosDeltaAValue.Value = ttrCommand.Recv_Illum2PosDeltaAValue.Value;
            ttsCommand.Send_Illum2NegDeltaAUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2NegDeltaAUsePresence.Value;
            ttsCommand.Send_Illum2NegDeltaAValue.Value = ttrCommand.Recv_Illum2NegDeltaAValue.Value;

            ttsCommand.Send_Illum2PosDeltaBUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2PosDeltaBUsePresence.Value;
            ttsCommand.Send_Illum2PosDeltaBValue.Value = ttrCommand.Recv_Illum2PosDeltaBValue.Value;
            ttsCommand.Send_Illum2NegDeltaBUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2NegDeltaBUsePresence.Value;
            ttsCommand.Send_Illum2NegDeltaBValue.Value = ttrCommand.Recv_Illum2NegDeltaBValue.Value;

            ttsCommand.Send_Illum2PosDeltaCUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2PosDeltaCUsePresence.Value;
            ttsCommand.Send_Illum2PosDeltaCValue.Value = ttrCommand.Recv_Illum2PosDeltaCValue.Value;
            ttsCommand.Send_Illum2NegDeltaCUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2NegDeltaCUsePresence.Value;
            ttsCommand.Send_Illum2NegDeltaCValue.Value = ttrCommand.Recv_Illum2NegDeltaCValue.Value;

            ttsCommand.Send_Illum2DeltaEUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2DeltaEUsePresence.Value;
            ttsCommand.Send_Illum2DeltaEValue.Value = ttrCommand.Recv_Illum2DeltaEValue.Value;

            ttsCommand.Send_Illum2PosDeltaIUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2PosDeltaIUsePresence.Value;
            ttsCommand.Send_Illum2PosDeltaIValue.Value = ttrCommand.Recv_Illum2PosDeltaIValue.Value;
            ttsCommand.Send_Illum2NegDeltaIUsePresence.Value = (TTS_UsePresenceEnum)ttrCommand.Recv_Illum2NegDeltaIUsePresence.Value;
            ttsCommand.Send_Illum2NegDeltaIValue.Value = ttrCommand.Recv_Illum2NegDeltaIValue.Value;

            // This is the same instance the caller passed in, now holding every mapped field.
            return ttsCommand;
        }
    }
}
