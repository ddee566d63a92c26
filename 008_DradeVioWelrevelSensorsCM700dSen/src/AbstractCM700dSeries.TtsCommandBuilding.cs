using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using Prism.Events;
using Prism.Ioc;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    /// <summary>
    /// CM700dシリーズセンサ関連のクラス
    /// </summary>
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, ISensorInspection
    {
        /// <summary>
        /// Writes one item's tolerance into the illuminant-1 fields of ttsCommand; item codes not
        /// listed in the switch leave the command unchanged.
        /// </summary>
        private void SetTTSCommandFirstIlluminant(ICalcColorListItem calcColorListItem, ITolerance tolerance, LegacyParametricCoefficient legacyParametricCoefficient, ref TTS_Command ttsCommand)
        {
            // The item's Id is read as a ListItemCode, which chooses the slot. Every case except
            // the ΔE group reads upperLowerTolerance, and the ΔE group reads normTolerance, so the
            // caller must pass the matching tolerance type for each code.
            var partCode = (ListItemCode)calcColorListItem.Id;
            var upperLowerTolerance = tolerance as UpperLowerTolerance;
            var normTolerance = tolerance as NormTolerance;
            switch (partCode)
            {
                // The first component of each colour space (X, ΔL, Hunter L) goes to slot A, with
                // the upper bound as the positive limit and the lower bound as the negative limit.
                case ListItemCode.Diff_XYZ_X:
                case ListItemCode.Diff_Lab_DL:
                case ListItemCode.Diff_LabHunter_L:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1PosDeltaAUsePresence, ttsCommand.Send_Illum1PosDeltaAValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1NegDeltaAUsePresence, ttsCommand.Send_Illum1NegDeltaAValue, upperLowerTolerance.Lower);
                    break;
                // Y moves with the display colour space: in Yxy it is the first component (slot
                // A), in XYZ the second (slot B). In any other colour space nothing is written for
                // Y.
                case ListItemCode.Diff_XYZ_Y:
                    if (ttsCommand.Send_DispCondColorSpace.Value == TTS_DispCondColorSpaceEnum.YXY)
                    {
                        SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1PosDeltaAUsePresence, ttsCommand.Send_Illum1PosDeltaAValue, upperLowerTolerance.Upper);
                        SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1NegDeltaAUsePresence, ttsCommand.Send_Illum1NegDeltaAValue, upperLowerTolerance.Lower);
                    }
                    else if (ttsCommand.Send_DispCondColorSpace.Value == TTS_DispCondColorSpaceEnum.XYZ)
                    {
                        SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1PosDeltaBUsePresence, ttsCommand.Send_Illum1PosDeltaBValue, upperLowerTolerance.Upper);
                        SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1NegDeltaBUsePresence, ttsCommand.Send_Illum1NegDeltaBValue, upperLowerTolerance.Lower);
                    }
                    break;
                // Second components (Δa, C, x, Hunter a) go to slot B.
                case ListItemCode.Diff_Lab_Da:
                case ListItemCode.Diff_LCh_C:
                case ListItemCode.Diff_xy_x:
                case ListItemCode.Diff_LabHunter_a:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1PosDeltaBUsePresence, ttsCommand.Send_Illum1PosDeltaBValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1NegDeltaBUsePresence, ttsCommand.Send_Illum1NegDeltaBValue, upperLowerTolerance.Lower);
                    break;
                // Third components (Z, Δb, h, y, Hunter b) go to slot C.
                case ListItemCode.Diff_XYZ_Z:
                case ListItemCode.Diff_Lab_Db:
                case ListItemCode.Diff_LCh_h:
                case ListItemCode.Diff_xy_y:
                case ListItemCode.Diff_LabHunter_b:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1PosDeltaCUsePresence, ttsCommand.Send_Illum1PosDeltaCValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1NegDeltaCUsePresence, ttsCommand.Send_Illum1NegDeltaCValue, upperLowerTolerance.Lower);
                    break;
                // The parametric colour-difference formulas share the single ΔE field, which is
                // written only when the item's L/C/H coefficients match the given legacy
                // coefficient set.
                case ListItemCode.Delta_E94:
                case ListItemCode.CMC_lc:
                case ListItemCode.Delta_E99:
                case ListItemCode.Delta_E99o:
                case ListItemCode.Delta_E00:
                    if (IsMatchParametricCoefficient(calcColorListItem, legacyParametricCoefficient))
                    {
                        // The distance is scaled by 10 and truncated without taking its absolute
                        // value, so a distance of 1.57 is sent as 15.
                        ttsCommand.Send_Illum1DeltaEUsePresence.Value = GetToleranceEnabled(normTolerance.Distance.Enabled);
                        ttsCommand.Send_Illum1DeltaEValue.Value = (int)(normTolerance.Distance.Value * 10);
                    }
                    break;
                case ListItemCode.Delta_E1976:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1PosDeltaIUsePresence, ttsCommand.Send_Illum1PosDeltaIValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1NegDeltaIUsePresence, ttsCommand.Send_Illum1NegDeltaIValue, upperLowerTolerance.Lower);
                    break;
                case ListItemCode.WI_Ganz:
                case ListItemCode.WI_ASTM_E313_73:
                case ListItemCode.WI_CIE1982:
                case ListItemCode.YI_ASTM_D1925:
                case ListItemCode.ColorFactor_YI_D1925C:
                case ListItemCode.YI_ASTM_E313_73:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1PosDeltaIUsePresence, ttsCommand.Send_Illum1PosDeltaIValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum1NegDeltaIUsePresence, ttsCommand.Send_Illum1NegDeltaIValue, upperLowerTolerance.Lower);
                    break;
            }
        }

        /// <summary>
        /// Same routing as SetTTSCommandFirstIlluminant, but the values go into the illuminant-2
        /// fields of ttsCommand.
        /// </summary>
        private void SetTTSCommandSecondIlluminant(ICalcColorListItem calcColorListItem, ITolerance tolerance, LegacyParametricCoefficient legacyParametricCoefficient, ref TTS_Command ttsCommand)
        {
            var partCode = (ListItemCode)calcColorListItem.Id;
            var upperLowerTolerance = tolerance as UpperLowerTolerance;
            var normTolerance = tolerance as NormTolerance;
            switch (partCode)
            {
                case ListItemCode.Diff_XYZ_X:
                case ListItemCode.Diff_Lab_DL:
                case ListItemCode.Diff_LabHunter_L:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2PosDeltaAUsePresence, ttsCommand.Send_Illum2PosDeltaAValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2NegDeltaAUsePresence, ttsCommand.Send_Illum2NegDeltaAValue, upperLowerTolerance.Lower);
                    break;
                // As for illuminant 1, Y goes to slot A in Yxy, to slot B in XYZ, and is skipped
                // otherwise.
                case ListItemCode.Diff_XYZ_Y:
                    if (ttsCommand.Send_DispCondColorSpace.Value == TTS_DispCondColorSpaceEnum.YXY)
                    {
                        SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2PosDeltaAUsePresence, ttsCommand.Send_Illum2PosDeltaAValue, upperLowerTolerance.Upper);
                        SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2NegDeltaAUsePresence, ttsCommand.Send_Illum2NegDeltaAValue, upperLowerTolerance.Lower);
                    }
                    else if (ttsCommand.Send_DispCondColorSpace.Value == TTS_DispCondColorSpaceEnum.XYZ)
                    {
                        SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2PosDeltaBUsePresence, ttsCommand.Send_Illum2PosDeltaBValue, upperLowerTolerance.Upper);
                        SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2NegDeltaBUsePresence, ttsCommand.Send_Illum2NegDeltaBValue, upperLowerTolerance.Lower);
                    }
                    break;
                case ListItemCode.Diff_Lab_Da:
                case ListItemCode.Diff_LCh_C:
                case ListItemCode.Diff_xy_x:
                case ListItemCode.Diff_LabHunter_a:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2PosDeltaBUsePresence, ttsCommand.Send_Illum2PosDeltaBValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2NegDeltaBUsePresence, ttsCommand.Send_Illum2NegDeltaBValue, upperLowerTolerance.Lower);
                    break;
                case ListItemCode.Diff_XYZ_Z:
                case ListItemCode.Diff_Lab_Db:
                case ListItemCode.Diff_LCh_h:
                case ListItemCode.Diff_xy_y:
                case ListItemCode.Diff_LabHunter_b:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2PosDeltaCUsePresence, ttsCommand.Send_Illum2PosDeltaCValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2NegDeltaCUsePresence, ttsCommand.Send_Illum2NegDeltaCValue, upperLowerTolerance.Lower);
                    break;
                case ListItemCode.Delta_E94:
                case ListItemCode.CMC_lc:
                case ListItemCode.Delta_E99:
                case ListItemCode.Delta_E99o:
                case ListItemCode.Delta_E00:
                    // A coefficient mismatch leaves the illuminant-2 ΔE fields as they were.
                    if (IsMatchParametricCoefficient(calcColorListItem, legacyParametricCoefficient))
                    {
                        ttsCommand.Send_Illum2DeltaEUsePresence.Value = GetToleranceEnabled(normTolerance.Distance.Enabled);
                        ttsCommand.Send_Illum2DeltaEValue.Value = (int)(normTolerance.Distance.Value * 10);
                    }
                    break;
                case ListItemCode.Delta_E1976:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2PosDeltaIUsePresence, ttsCommand.Send_Illum2PosDeltaIValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2NegDeltaIUsePresence, ttsCommand.Send_Illum2NegDeltaIValue, upperLowerTolerance.Lower);
                    break;
                case ListItemCode.WI_Ganz:
                case ListItemCode.WI_ASTM_E313_73:
                case ListItemCode.WI_CIE1982:
                case ListItemCode.YI_ASTM_D1925:
                case ListItemCode.ColorFactor_YI_D1925C:
                case ListItemCode.YI_ASTM_E313_73:
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2PosDeltaIUsePresence, ttsCommand.Send_Illum2PosDeltaIValue, upperLowerTolerance.Upper);
                    SetSendUsePresenceValue(partCode, ttsCommand.Send_Illum2NegDeltaIUsePresence, ttsCommand.Send_Illum2NegDeltaIValue, upperLowerTolerance.Lower);
                    break;
            }
        }

        /// <summary>
        /// Maps the first measurement-area property found in the target's banks to the TDS area
        /// enum.
        /// </summary>
        private TDS_MeasCondAreaEnum ConvertToTdsMeasCondArea(Target target)
        {
            var propertyMeasurementArea = GetProperties<MeasurementArea>(target, PropertyCode.MeasurementArea).FirstOrDefault(); ;
            // SAV is the result for LAV_30mm and for any area value not listed below; only MAV_8mm
            // yields MAV.
            TDS_MeasCondAreaEnum measCondArea = TDS_MeasCondAreaEnum.SAV;

            switch (propertyMeasurementArea.Value)
            {
                case MeasurementAreaEnum.LAV_30mm:
                    measCondArea = TDS_MeasCondAreaEnum.SAV;
                    break;
                case MeasurementAreaEnum.MAV_8mm:
                    measCondArea = TDS_MeasCondAreaEnum.MAV;
                    break;
            }
            return measCondArea;
        }

        /// <summary>
        /// Turns the target's specular-component properties into the TDS measurement mode.
        /// </summary>
        private TDS_MeasCondModeEnum ConvertToTdsMeasCondMode(Target target)
        {
            var propertySpecularComponents = GetProperties<SpecularComponent>(target, PropertyCode.SpecularComponent).ToArray();
            // More than one specular-component property across the banks means both components
            // were measured, so the mode is SCI+SCE.
            if (propertySpecularComponents.Length > 1)
            {
                return TDS_MeasCondModeEnum.SCISCE;
            }
            // With a single property, SCI or SCE is copied across, and any other value falls back
            // to SCI.
            TDS_MeasCondModeEnum measCondMode = TDS_MeasCondModeEnum.SCI;
            switch (propertySpecularComponents[0].Value)
            {
                case SpecularComponentEnum.SCI:
                    measCondMode = TDS_MeasCondModeEnum.SCI;
                    break;
                case SpecularComponentEnum.SCE:
                    measCondMode = TDS_MeasCondModeEnum.SCE;
                    break;
            }
            return measCondMode;
        }

        /// <summary>
        /// 許容値をUsePresenceとValueにセット
        /// </summary>
        private void SetSendUsePresenceValue(ListItemCode listItemCode, EnumCommandParameter<TTS_UsePresenceEnum> usePresenceParam, IntCommandParameter valueParam, IToleranceItem item)
        {
            // The enabled flag becomes USE or UNUSED, and the value is written on the same call
            // whether or not the flag is enabled.
            usePresenceParam.Value = GetToleranceEnabled(item.Enabled);
            // The sign is dropped because the positive/negative field pair already carries the
            // direction, so a lower bound of -1.25 is sent as a magnitude.
            var value = Math.Abs((decimal)item.Value);
            // xy chromaticity differences are small fractions, so they are scaled by 1000: 0.0035
            // becomes 3.5 and is truncated to 3.
            if (listItemCode == ListItemCode.Diff_xy_x || listItemCode == ListItemCode.Diff_xy_y)
            {
                valueParam.Value = (int)(value * 1000);
                return;
            }
            // All other codes use a factor of 10, and the int cast truncates toward zero: 1.25
            // becomes 12.5 and is sent as 12.
            valueParam.Value = (int)(value * 10);
        }

        /// <summary>
        /// パラメトリック係数が指定のものと一致するかを判定する
        /// </summary>
        /// <param name="listItem">一致するかを確認する対象</param>
        /// <param name="item">比較するパラメトリック係数</param>
        /// <returns>true : 一致、false : 一致ではない</returns>
        private bool IsMatchParametricCoefficient(IListItem listItem, LegacyParametricCoefficient item)
        {
            // Only a ColorListItem carries coefficients to compare; any other list item returns
            // false.
            if (listItem is ColorListItem colorItem)
            {
                // An item with no parametric parameters counts as a match, so its ΔE tolerance is
                // always written.
                if (colorItem.CalcColorParameters == null || !colorItem.CalcColorParameters.Any())
                {
                    return true;
                }

                // When L, C and H are all present, all three must equal the legacy set exactly.
                // Otherwise only L and C are compared, using whatever values TryGetValue produced
                // for them.
                var existL = colorItem.CalcColorParameters.TryGetValue(CalcColorParameterEnum.L, out double l);
                var existC = colorItem.CalcColorParameters.TryGetValue(CalcColorParameterEnum.C, out double c);
                var existH = colorItem.CalcColorParameters.TryGetValue(CalcColorParameterEnum.H, out double h);

                if (existL && existC && existH)
                {
                    if (item.ParametricCoefficientL == l && item.ParametricCoefficientC == c && item.ParametricCoefficientH == h)
                    {
                        return true;
                    }
                }
                else if (item.ParametricCoefficientL == l && item.ParametricCoefficientC == c)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 許容値判定設定として、UNUSEDかUSEの結果を返却
        /// </summary>
        private TTS_UsePresenceEnum GetToleranceEnabled(bool enabled)
        {
            // Maps a tolerance's enabled flag onto the command's use/unused enum.
            TTS_UsePresenceEnum result = TTS_UsePresenceEnum.UNUSED;
            if (enabled)
            {
                result = TTS_UsePresenceEnum.USE;
            }
            return result;
        }

        /// <summary>
        /// Returns the given property code from each bank that implements IMeasuredDataComponent
        /// and has that property, in bank order.
        /// </summary>
        private IEnumerable<T> GetProperties<T>(Sample sample, PropertyCode pCode)
        {
            // A property that is not of type T yields default(T) instead of being skipped. The
            // query is lazy, so the banks are read only when the result is enumerated.
            return sample.Data.Banks
                .Where(b => b is IMeasuredDataComponent && (b as IMeasuredDataComponent).HasProperty(pCode))
                .Select(b => (b as IMeasuredDataComponent).Property(pCode) is T property ? property : default(T));
        }
        /// <summary>
        /// 指定した Target から MeasuredDate を取得
        /// </summary>
        /// <param name="target">Targetオブジェクト</param>
        /// <returns>日時情報</returns>
        private DateTimeOffset GetMeasuredDateFromTarget(Target target)
        {
            // Background targets, including temporary background values, use the target's creation
            // date because they are not read from measured-date properties.
            DateTimeOffset? dateTime = null;
            if (DataAttribute.Background == target.Data.DataAttribute ||
               DataAttribute.BackgroundTempValue == target.Data.DataAttribute)
            {
                dateTime = target.CreatedDate.Value.Value;
            }
            else
            {
                // Target.Data.Banks に含まれる PropertyItemCollection を木構造からたどって
                // MeasurementDate の Value プロパティ から DateTimeOffset を取得
                dateTime = GetProperties<MeasuredDate>(target, PropertyCode.MeasurementDate).Select(x => x.Value).Max();
            }
            // The nullable is unwrapped here, so both branches must have produced a value.
            return dateTime.Value;
        }
        /// <summary>
        /// センサー情報を、QC設定情報のObserverに変換します。
        /// </summary>
        private SensorObserverEnum ConvertToSensorObserver(ECR_DispCondObsEnum value)
        {
            // Deg2 is the result for ANGLE2 and for any observer value not listed below.
            SensorObserverEnum observer = SensorObserverEnum.Deg2;
            switch (value)
            {
                case ECR_DispCondObsEnum.ANGLE2:
                    observer = SensorObserverEnum.Deg2;
                    break;
                case ECR_DispCondObsEnum.ANGLE10:
                    observer = SensorObserverEnum.Deg10;
                    break;
            }
            return observer;
        }
        /// <summary>
        /// センサー情報を、QC設定情報のIlluminantに変換します。
        /// </summary>
        private SensorIlluminantEnum ConvertToSensorIlluminant(ECR_DispCondIllEnum value)
        {
            // NONE and any illuminant not listed below map to None. Each listed illuminant maps to
            // the enum member of the same name.
            SensorIlluminantEnum illuminant = SensorIlluminantEnum.None;
            switch (value)
            {
                case ECR_DispCondIllEnum.A:
                    illuminant = SensorIlluminantEnum.A;
                    break;
                case ECR_DispCondIllEnum.C:
                    illuminant = SensorIlluminantEnum.C;
                    break;
                case ECR_DispCondIllEnum.D50:
                    illuminant = SensorIlluminantEnum.D50;
                    break;
                case ECR_DispCondIllEnum.D65:
                    illuminant = SensorIlluminantEnum.D65;
                    break;
                case ECR_DispCondIllEnum.F2:
                    illuminant = SensorIlluminantEnum.F2;
                    break;
                case ECR_DispCondIllEnum.F6:
                    illuminant = SensorIlluminantEnum.F6;
                    break;
                case ECR_DispCondIllEnum.F7:
                    illuminant = SensorIlluminantEnum.F7;
                    break;
                case ECR_DispCondIllEnum.F8:
                    illuminant = SensorIlluminantEnum.F8;
                    break;
                case ECR_DispCondIllEnum.F10:
                    illuminant = SensorIlluminantEnum.F10;
                    break;
                case ECR_DispCondIllEnum.F11:
                    illuminant = SensorIlluminantEnum.F11;
                    break;
                case ECR_DispCondIllEnum.F12:
                    illuminant = SensorIlluminantEnum.F12;
                    break;
                case ECR_DispCondIllEnum.NONE:
                    illuminant = SensorIlluminantEnum.None;
                    break;
            }
            return illuminant;
        }

        /// <summary>
        /// TTSコマンド作成処理
        /// </summary>
        private IEnumerable<TTS_Command> CreateTTSCommand(
            int targetNumber,
            BankToleranceCollection bankToleranceCollection,
            SensorObserverIlluminant[] sensorObserverIlluminants,
            LegacyParametricCoefficientCollection legacyParametricCoefficientCollection,
            TPR_Command tprCommand)
        {
            // The display colour space, equation and index come from the current environment, as
            // for a target written with WriteTarget.
            var ecrCommand = GetEcrCommand(GetEnvironmentNumber());
            // A group with no trait follows the target's measurement mode read with TPR: SCE only if it is SCE.
            var noTraitGroupTrait = tprCommand.Recv_MeasCondMode.Value == TPR_MeasCondModeEnum.SCE ? GroupTrait.Sce : GroupTrait.Sci;
            // This method is an iterator, so the ECR and TPR reads above run only when the caller
            // starts enumerating. The overload's commands are then passed through one by one.
            foreach (var ttsCommand in CreateTTSCommand(targetNumber, bankToleranceCollection, noTraitGroupTrait, sensorObserverIlluminants, legacyParametricCoefficientCollection, ecrCommand))
            {
                yield return ttsCommand;
            }
        }

    }
}
