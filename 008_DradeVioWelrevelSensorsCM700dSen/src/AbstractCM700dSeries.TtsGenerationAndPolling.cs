/*
 * Builds the instrument's tolerance-setting (TTS) commands, lists the target numbers that hold
 * stored data, and polls for measurements triggered on the instrument. GenerateTTSCommands lazily
 * produces one TTS command per tolerance group. Each command is seeded from a TTR read-back and
 * then filled from the bank tolerances and parametric coefficients. GetMeasurementDataTable asks
 * the instrument for each target number with TPR commands and caches the result in _targetTable,
 * so later calls do not touch the serial line. RemoteMeasurementPolling runs a 200 ms loop until
 * it is cancelled or a communication error occurs, passing each triggered measurement to
 * _onRemoteMeasured.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, ISensorInspection
    {
        public static class CM700dVariables
        {
            /// <summary>
            /// Fixed counts of values in spectrum data and lamp-check data.
            /// </summary>
            public const int SpectrumDataCount = 31;
            public const int LampCheckDataCount = 72;

        }

        private enum ToleranceKindEnum
        {
            ToleranceKindA = 1,
            ToleranceKindB = 2,
            ToleranceKindC = 3,
            ToleranceKindE = 4,
            ToleranceKindI = 5
        }

        private enum IllumDeltaEnum
        {
            None,
            Illum1DeltaA,
            Illum1DeltaB,
            Illum1DeltaC,
            Illum1DeltaE,
            Illum1DeltaI,
            Illum2DeltaA,
            Illum2DeltaB,
            Illum2DeltaC,
            Illum2DeltaE,
            Illum2DeltaI,

        }

        /// <summary>
        /// Lazy iterator, so no serial command runs until the caller enumerates it, and each group
        /// costs one TTR round trip. If any group's TTR reports RES_TptNotSet, the whole sequence
        /// ends there and no later groups are produced.
        /// </summary>
        private IEnumerable<TTS_Command> GenerateTTSCommands(int targetNumber, BankToleranceCollection bankToleranceCollection, SensorObserverIlluminant[] sensorObserverIlluminants, LegacyParametricCoefficientCollection legacyParametricCoefficientCollection, TPR_Command tprCommand)
        {
            foreach (GroupTrait groupTrait in bankToleranceCollection.Keys)
            {
                TTS_Command ttsCommand = new TTS_Command()
                {
                    Send_TargetNo = { Value = targetNumber },
                    Send_KindofLimitValue = { Value = TTS_KindofLimitValueEnum.DEFAULT }
                };
                GroupTrait trait = groupTrait;
                TTR_Command ttrCommand = new TTR_Command
                {
                    Send_TargetNo = { Value = targetNumber }
                };

                // A group without its own trait follows the SCI/SCE mode that the target's TPR
                // reports. If TPR reports SCI, the group is treated as SCI; any other mode is
                // treated as SCE.
                if (GroupTrait.NoTrait.Equals(groupTrait))
                {
                    trait = tprCommand.Recv_MeasCondMode.Value == TPR_MeasCondModeEnum.SCI ? GroupTrait.Sci : GroupTrait.Sce;
                }
                else
                {
                    trait = groupTrait;
                }

                if (GroupTrait.Sci.Equals(trait))
                {
                    ttsCommand.Send_MeasCondMode.Value = TTS_MeasCondModeEnum.SCI;
                    ttrCommand.Send_MeasCondMode.Value = TTR_MeasCondModeEnum.SCI;
                }
                else if (GroupTrait.Sce.Equals(trait))
                {
                    ttsCommand.Send_MeasCondMode.Value = TTS_MeasCondModeEnum.SCE;
                    ttrCommand.Send_MeasCondMode.Value = TTR_MeasCondModeEnum.SCE;
                }

                // The TTR response code is checked before anything is yielded, so a failed
                // read-back surfaces during enumeration rather than as a half-filled TTS.
                _serialCommandRunner.Execute(ttrCommand);

                if (CM700dConst.RES_TptNotSet.Equals(ttrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII)))
                {
                    ttrCommand = null;
                }
                else
                {
                    this.CommandResponseValidate(ttrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }

                if (ttrCommand == null)
                {
                    yield break;
                }

                // The defaults come from the TTR read-back first, so tolerance fields that the
                // bank does not set keep the values the instrument already has.
                ttsCommand = SetDefaultToleranceData(ttrCommand, ttsCommand);

                foreach (KeyValuePair<IListItem, ITolerance> pair in bankToleranceCollection[groupTrait].Tolerances)
                {
                    ObservationConditionItem obs = (pair.Key as ICalcColorListItem).ObservationConditionItem;

                    SetTTSCommand(GetObsIll(sensorObserverIlluminants, obs), pair.Key, pair.Value,
                        legacyParametricCoefficientCollection[groupTrait], ref ttsCommand);
                }

                // Coefficients are looked up by the original group key, not by the resolved
                // SCI/SCE trait.
                SetParametricCoefficient(legacyParametricCoefficientCollection[groupTrait], ref ttsCommand);

                yield return ttsCommand;
            }
        }

        private IEnumerable<int> GetMeasurementDataTable(CancellationTokenSource cancellationTokenSource)
        {
            // A null source gives a null token, and every cancellation check below then does
            // nothing.
            CancellationToken? cancellationToken = cancellationTokenSource?.Token;

            if (_targetTable != null)
            {
                foreach (int targetNo in _targetTable.Keys)
                {
                    yield return targetNo;
                }

                yield break;
            }

            StatusUpdate();
            cancellationToken?.ThrowIfCancellationRequested();
            var TPR_CommandList = new Dictionary<int, TPR_Command>();

            // Target numbers are probed from 1 to 1000. The scan stops early once
            // _standardDataCount entries have been found, so with a count of 3 and data at targets
            // 1, 4 and 9, the scan ends after probing 9.
            for (int i = 1; i <= 1000; i++)
            {
                if (TPR_CommandList.Count >= _standardDataCount)
                {
                    break;
                }

                TPR_Command tprCommand = new TPR_Command();
                tprCommand.Send_TargetNo.Value = i;

                _serialCommandRunner.Execute(tprCommand);

                // A target answering ERR_ERROR_20 is skipped without validation. Any other
                // response is validated before the target is recorded and yielded.
                if (!CM700dConst.ERR_ERROR_20.Equals(tprCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII)))
                {
                    this.CommandResponseValidate(tprCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                    TPR_CommandList.Add(i, tprCommand);
                    yield return i;
                }

                cancellationToken?.ThrowIfCancellationRequested();
            }

            // This line runs only when enumeration reaches the end. If the caller stops early or
            // cancellation throws, no cache is stored and the next call probes the instrument
            // again.
            _targetTable = TPR_CommandList;
        }

        /// <summary>
        /// Async void, so callers cannot await it. It stops only through the token or a
        /// communication error.
        /// </summary>
        private async void RemoteMeasurementPolling(CancellationToken remoteToken)
        {
            while (true)
            {
                try
                {
                    remoteToken.ThrowIfCancellationRequested();
                    // Cancellation during the delay exits the loop quietly instead of propagating.
                    await Task.Delay(200, remoteToken);
                }
                catch (OperationCanceledException)
                {
                    break;
                }

                try
                {
                    // While the app drives a trigger measurement itself, polling skips reading so
                    // the two do not interleave on the serial line.
                    if (UnderAppCommandInTriggerMeasurementProcess)
                    {
                        continue;
                    }

                    if (IsTriggerDataExist())
                    {
                        var data = GetRemoteMeasuredData();
                        _onRemoteMeasured?.Invoke(data);
                        // The SWS ON command is sent only after the callback has returned.
                        ExecuteSWS(SWS_RemoteStatusEnum.ON);
                    }
                }
                catch (WelrevelRuntimeException e)
                {
                    // The flag is cleared here so that a failure does not leave polling blocked on
                    // the check above.
                    UnderAppCommandInTriggerMeasurementProcess = false;
                    _onRemoteMeasuredError?.Invoke(e);

                    // Other sensor errors are reported and polling continues; a communication
                    // error ends the loop for good.
                    if (e is WelrevelSensorException welrevelSensorException &&
                        welrevelSensorException.IsCommunicationError())
                    {
                        break;
                    }
                }
            }
        }

    }
}
