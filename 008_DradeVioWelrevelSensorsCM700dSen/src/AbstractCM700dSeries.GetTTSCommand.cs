/*
 * Lazily builds the TTS_Command messages that write tolerance settings to the instrument,
 * producing one command for each tolerance group key. Two overloads do this: one reads tolerances
 * from a BankToleranceCollection and display settings from a TPR_Command reply, and the other
 * reads them from a Target and an ECR_Command reply. For each group, the steps run in a fixed
 * order. The target number, the limit kind and the measurement mode are set first, then default
 * tolerance data, then the display settings copied from the reply. Next come per-tolerance values
 * through SetTTSCommand, and the group's parametric coefficients come last.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Utilities;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Interface;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.Result;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Sensors.CM700dSensor.Properties;
using ResultProperty = DradeVio.Welrevel.Sensors.CM700dSensor.SensorResult.ResultProperty;
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d {
	public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection {
        /// <summary>
        ///     Setする適正な設定項目分のTPR_Commandを列挙します.
        /// </summary>
        /// <param name="targetNumber"></param>
        /// <param name="bankToleranceCollection"> </param>
        /// <returns></returns>
        [LogOperation(LogType.Debug, LogOverride = LogOverride.All), 
         SuppressMessage("ReSharper", "LoopCanBePartlyConvertedToQuery")]
        public IEnumerable<TTS_Command> GetTTSCommand(int targetNumber, BankToleranceCollection bankToleranceCollection,
            LegacyParametricCoefficientCollection legacyParametricCoefficientCollection,
            TPR_Command tprCommand, SensorObserverIlluminant[] sensorObserverIlluminants) {
                // This is an iterator, so nothing runs until the caller enumerates the result.
                // Each new enumeration builds fresh commands, one per key in the collection.
                foreach (var item in bankToleranceCollection.Keys) {
                    var tts_Command = new TTS_Command();

                    tts_Command.Send_TargetNo.Value = targetNumber;
                    tts_Command.Send_KindofLimitValue.Value = TTS_KindofLimitValueEnum.DEFAULT;
                    // A NoTrait group takes its mode from the target's specular component: SCI if
                    // that property is SCI, otherwise SCE. A missing property also falls to SCE.
                    var groupTrait = ((item == GroupTrait.NoTrait) ? (bankToleranceCollection.Target.GetProperties<SpecularComponent>(PropertyCode.Specular_Component).FirstOrDefault()?.Value != SpecularComponentEnum.SCI ? GroupTrait.Sce : GroupTrait.Sci) : item);
                    // If the resolved trait is neither Sci nor Sce, Send_MeasCondMode is left at
                    // the value the new command was constructed with.
                    if (GroupTrait.Sci.Equals(groupTrait)) {
                        tts_Command.Send_MeasCondMode.Value = TTS_MeasCondModeEnum.SCI;
                    } else if (GroupTrait.Sce.Equals(groupTrait)) {
                        tts_Command.Send_MeasCondMode.Value = TTS_MeasCondModeEnum.SCE;
                    }
                    // 基準値が変更されていない場合はECRの値が答えになる
                    tts_Command = SetDefaultToleranceDataForNoData(tts_Command);
                    tts_Command.Send_DispCondColorSpace.Value = (TTS_DispCondColorSpaceEnum)tprCommand.Recv_DispCondColorSpace
                    .Value;
                    tts_Command.Send_DispCondEquation.Value =
                        (TTS_DispCondEquationEnum)tprCommand.Recv_DispCondEquation.Value;
                // The target index is copied from the TPR display colour index by plain enum cast,
                // so both enums must share numeric values.
                tts_Command.Send_TargetIndex.Value = (TTS_TargetIndexEnum)tprCommand.Recv_DispCondColorIndex.Value;

                // Tolerance keys and values are read in parallel by position, and the same
                // position also selects the observation condition. For example, i = 2 pairs the
                // third tolerance with the target's observation condition at color value index 2.
                for (var i = 0; i < bankToleranceCollection[item].Tolerances.Keys.Count; i++) {
                    // The loop index is cast to ushort and mapped to the property that holds that
                    // observation condition on the target.
                    var obsIllItem = bankToleranceCollection.Target.GetProperty<ObservationConditionItem>(ExtensionUtilities.ObsIllByColorValueIndex((ushort)i));
                    // The command is passed by ref, so SetTTSCommand may replace it as well as
                    // fill it. The coefficient collection is indexed with the raw group key, not
                    // the resolved trait.
                    SetTTSCommand(GetObsIll(sensorObserverIlluminants, obsIllItem),
                        bankToleranceCollection[item].Tolerances.Keys[i],
                        bankToleranceCollection[item].Tolerances.Values[i], legacyParametricCoefficientCollection[item],
                        ref tts_Command);
                }
                // ParametricCoefficientをセット
                SetParametricCoefficient(legacyParametricCoefficientCollection[item], ref tts_Command);

                    // Each group yields its own command object, so later groups never alter an
                    // earlier one.
                    yield return tts_Command;
                }
            }
    /// <summary>
    ///     ECR_Command版
    /// </summary>
    /// <param name="targetNumber"></param>
    /// <param name="target"></param>
    /// <param name="sensorObserverIlluminants"></param>
    /// <param name="legacyParametricCoefficientCollection"></param>
    /// <param name="ecrCommand"></param>
    /// <returns></returns>
    [LogOperation(LogType.Debug, LogOverride = LogOverride.All), 
     SuppressMessage("ReSharper", "LoopCanBePartlyConvertedToQuery")]
        public virtual IEnumerable<TTS_Command> GetTTSCommand(int targetNumber, Target target,
            SensorObserverIlluminant[] sensorObserverIlluminants,
            LegacyParametricCoefficientCollection legacyParametricCoefficientCollection,
            ECR_Command ecrCommand) {
            // Overridable variant fed by an ECR_Command reply, with tolerances taken directly from
            // the Target.
            foreach (var item in target.Tolerances.Keys) {
                var tts_Command = new TTS_Command();
                tts_Command.Send_TargetNo.Value = targetNumber;
                // DEFAULT is always sent here, whatever the tolerance values.
                tts_Command.Send_KindofLimitValue.Value = TTS_KindofLimitValueEnum.DEFAULT;
                // When the tolerance group has no trait, the measurement mode follows the target's
                // specular component property: SCI only if it is SCI, otherwise SCE. A missing
                // property gives null, which is not SCI, so the group falls to SCE.
                var groupTrait = (GroupTrait.NoTrait.Equals(item) ? (GetProperties<SpecularComponent>(target, PropertyCode.Specular_Component).FirstOrDefault()?.Value != SpecularComponentEnum.SCI ? GroupTrait.Sce : GroupTrait.Sci) : item);
                // As in the other overload, a trait other than Sci or Sce leaves the mode unset.
                if (GroupTrait.Sci.Equals(groupTrait)) {
                    tts_Command.Send_MeasCondMode.Value = TTS_MeasCondModeEnum.SCI;
                } else if (GroupTrait.Sce.Equals(groupTrait)) {
                    tts_Command.Send_MeasCondMode.Value = TTS_MeasCondModeEnum.SCE;
                }
                // 基準値が変更されていない場合はECRの値が答えになる
                tts_Command = SetDefaultToleranceDataForNoData(tts_Command);

                // The color space, equation and index are carried over by numeric enum cast from
                // the ECR reply, so each pair of enums must share values.
                tts_Command.Send_DispCondColorSpace.Value =
                         (TTS_DispCondColorSpaceEnum)ecrCommand.Recv_DispCondColorSpace.Value;
                tts_Command.Send_DispCondEquation.Value =
                    (TTS_DispCondEquationEnum)ecrCommand.Recv_DispCondEquation.Value;
                tts_Command.Send_TargetIndex.Value = (TTS_TargetIndexEnum)ecrCommand.Recv_DispCondColorIndex.Value;

                // Here the observation condition comes from each tolerance key itself, not from
                // its position as in the other overload.
                foreach (var kvp in target.Tolerances[item].Tolerances) {
                    // Each key must implement ICalcColorListItem to supply its observation
                    // condition.
                    var observationCondition = (kvp.Key as ICalcColorListItem).ObservationConditionItem;
                    // The coefficients are looked up by the original group key, so a NoTrait group
                    // uses the NoTrait entry.
                    SetTTSCommand(GetObsIll(sensorObserverIlluminants, observationCondition), kvp.Key,
                        kvp.Value, legacyParametricCoefficientCollection[item],
                        ref tts_Command);
                }
                // ParametricCoefficientをセット

                SetParametricCoefficient(legacyParametricCoefficientCollection[item], ref tts_Command);

                // The command is yielded only after its coefficients are set, so the caller
                // receives a complete command for the group.
                yield return tts_Command;
            }
        }
    }
}
