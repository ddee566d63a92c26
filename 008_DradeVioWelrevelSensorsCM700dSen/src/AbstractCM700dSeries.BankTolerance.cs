/*
 * Builds the per-group and total tolerance collection for one stored target, and runs the serial
 * exchanges that read tolerance, target and colorimetric data from the instrument.
 * GetBankToleranceCollection walks the observer/illuminant conditions and asks GetTtrCommand for
 * each group's tolerance reply. It records the resulting list items keyed by list item and group,
 * then feeds them to a ToleranceSetCollectionBuilder. Commands sent here go through the shared
 * _serialCommandRunner, and their response codes are passed to CommandResponseValidate, except
 * that GetTtrCommand returns null on the target-not-set code. The remaining helpers turn received
 * command fields into dates, reflectance arrays, comment bytes, tolerance parameters and
 * calculation parameters.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries : BindableBase, ISensor, IDisposable, ISensorInspection
    {
        /// <summary>
        /// Gathers tolerance entries for every usable observation condition and group, then replays
        /// them into the builder per group and for the total. A group is marked judgeable only if
        /// at least one value was set for it. The total is never marked judgeable.
        /// </summary>
        private BankToleranceCollection GetBankToleranceCollection(
            int targetNumber,
            CM700dConst.CM700dMeasurementModeEnum measurementMode)
        {
            var toleranceBuilder = new ToleranceSetCollectionBuilder();

            IDictionary<(IListItem listItem, GroupTrait groupTrait), ToleranceBaseData> toleranceBaseDataDic = new Dictionary<(IListItem listItem, GroupTrait groupTrait), ToleranceBaseData>();
            // Holds one entry per list item Id across all conditions and groups. The Id checks
            // below keep the first entry seen for each Id.
            IDictionary<IListItem, ToleranceBaseData> totalListItemDic = new Dictionary<IListItem, ToleranceBaseData>();

            var observerIlluminants = ReadObservationIlluminantsMain();
            var targetGroupTraits = ConvertToGroupTraits(measurementMode);

            var observationConditionNumber = 0;
            // Holds the first pair whose illuminant is not None, so that a later repeat of it can
            // end the scan.
            SensorObserverIlluminant laterSensorObserverIlluminant = null;

            foreach (var observerIlluminant in observerIlluminants)
            {
                if (observerIlluminant.Illuminant == SensorIlluminantEnum.None) { continue;}

                if (laterSensorObserverIlluminant == null)
                {
                    laterSensorObserverIlluminant = observerIlluminant;
                }
                else
                {
                    // Example: for the pairs D65/10°, F2/10°, D65/10°, the first two become
                    // conditions 0 and 1, and the third ends the loop.
                    if (laterSensorObserverIlluminant.Observer == observerIlluminant.Observer
                        && laterSensorObserverIlluminant.Illuminant == observerIlluminant.Illuminant)
                    {
                        break;
                    }
                }

                var observationConditionItem = new ObservationConditionItem()
                {
                    Observer = observerIlluminant.Observer.ConvertToObserverEnum(),
                    Illuminant = observerIlluminant.Illuminant.ConvertToIlluminantEnum()
                };

                foreach (var groupTrait in targetGroupTraits)
                {
                    // A missing tolerance for any group discards everything gathered so far and
                    // returns the default group tolerance for all target groups instead.
                    var ttrCommand = GetTtrCommand(targetNumber, groupTrait, measurementMode);
                    if (ttrCommand == null)
                    {
                        return new ToleranceBuilderForCmmisdk().DefaultGroup(targetGroupTraits).Build();
                    }

                    GetListItemCodes(ttrCommand, observationConditionItem, out var toleranceEquationArray, out var deltaF, out var deltaI);

                    // 算出色彩パラメータ.
                    var calcColorParameters = CreateCalcColorParametersFromTtrCommand(ttrCommand, deltaF);

                    foreach (var (equationListItemCode, equationIndex) in toleranceEquationArray.Select((element, index) => (element, index)))
                    {
                        // EquationA, EquationB の場合は色差式のみ.
                        var listItem = CreateColorListItem(equationListItemCode, observationConditionItem, new CalcColorParameterCollection(Enumerable.Empty<CalcColorParameter>()));
                        // Adding the index to ToleranceKindA maps equation 0 to ToleranceKindA and
                        // equation 1 to the enum member that follows it.
                        var toleranceBaseData = new ToleranceBaseData(observationConditionNumber, (ToleranceKindEnum)equationIndex + (int)ToleranceKindEnum.ToleranceKindA, ttrCommand);
                        toleranceBaseDataDic.Add((listItem, groupTrait), toleranceBaseData);
                        if (!totalListItemDic.Any(kvp => kvp.Key.Id == listItem.Id))
                        {
                            totalListItemDic.Add(listItem, toleranceBaseData);
                        }
                    }

                    {
                        var listItemE = CreateColorListItem(deltaF, observationConditionItem, calcColorParameters);
                        var toleranceBaseDataE = new ToleranceBaseData(observationConditionNumber, ToleranceKindEnum.ToleranceKindE, ttrCommand);
                        toleranceBaseDataDic.Add((listItemE, groupTrait), toleranceBaseDataE);
                        if (!totalListItemDic.Any(kvp => kvp.Key.Id == listItemE.Id))
                        {
                            totalListItemDic = AddTotalListItemDic(totalListItemDic, listItemE, toleranceBaseDataE);
                        }

                        if (deltaI != default(ListItemCode))
                        {
                            var listItemI = CreateColorListItem(deltaI, observationConditionItem, new CalcColorParameterCollection(Enumerable.Empty<CalcColorParameter>()));
                            var toleranceBaseDataI = new ToleranceBaseData(observationConditionNumber, ToleranceKindEnum.ToleranceKindI, ttrCommand);
                            if (!toleranceBaseDataDic.ContainsKey((listItemI, groupTrait)))
                            {
                                toleranceBaseDataDic.Add((listItemI, groupTrait), toleranceBaseDataI);
                            }

                            if (!totalListItemDic.Any(kvp => kvp.Key.Id == listItemI.Id))
                            {
                                totalListItemDic.Add(listItemI, toleranceBaseDataI);
                            }
                        }
                    }
                }

                // Counts only processed conditions, so skipped None entries do not shift the
                // ObsIll index stored in each entry.
                observationConditionNumber++;
            }

            // A deferred query that is re-run on every enumeration. It yields each group once, in
            // the order the groups are first met among the keys.
            var orderedGroups = toleranceBaseDataDic.Keys.GroupBy(k => k.groupTrait).Select(g => g.Key);
            // Union drops repeats by IListItem equality, so items that appear under several groups
            // are visited once.
            var allListItems = totalListItemDic.Keys.Union(toleranceBaseDataDic.Keys.GroupBy(key => key.listItem).Select(g => g.Key));

            // グループごとの以下情報を保持.
            var judgeableInfo = new Dictionary<GroupTrait, int>();

            foreach (var listItem in allListItems)
            {
                foreach (var gt in orderedGroups)
                {
                    var setCount = 0;
                    // A direct entry passes its own tolerance reply. The fallback below passes
                    // null and borrows the first group's observation index and kind.
                    if (toleranceBaseDataDic.TryGetValue((listItem, gt), out var toleranceBaseData))
                    {
                        setCount = SetToleranceBuilderValue(toleranceBuilder.ToleranceFor(gt).Add(listItem), (ListItemCode)listItem.Id, toleranceBaseData.ObsIll, toleranceBaseData.ToleranceKind, toleranceBaseData.TtrCommand);
                    }
                    else
                    {
                        var baseGt = orderedGroups.FirstOrDefault(); // GroupTrait carries no illumination bit: every group of this instrument shares one.
                        if (baseGt != null && toleranceBaseDataDic.TryGetValue((listItem, baseGt), out var td))
                        {
                            setCount = SetToleranceBuilderValue(toleranceBuilder.ToleranceFor(gt).Add(listItem), (ListItemCode)listItem.Id, td.ObsIll, td.ToleranceKind, null);
                        }
                        else
                        {
                            continue;
                        }
                    }

                    // Remove followed by Add accumulates per group. Example: counts of 2 and then
                    // 3 for the same group leave 5.
                    if (judgeableInfo.TryGetValue(gt, out var currentCount))
                    {
                        judgeableInfo.Remove(gt);
                        setCount += currentCount;
                    }
                    judgeableInfo.Add(gt, setCount);
                }
            }

            // Total values are set without a tolerance reply, and their counts do not affect
            // judgeability.
            var totalListItemToleranceBuilder = toleranceBuilder.ToleranceForTotal();
            foreach (var listItem in allListItems)
            {
                if (totalListItemDic.TryGetValue(listItem, out var totalToleranceBaseData))
                {
                    SetToleranceBuilderValue(totalListItemToleranceBuilder.Add(listItem), (ListItemCode)listItem.Id, totalToleranceBaseData.ObsIll, totalToleranceBaseData.ToleranceKind, null);
                }
            }

            var isGroupJudgeable = new Dictionary<GroupTrait, bool>();
            foreach (var groupTrait in orderedGroups)
            {
                bool isJudgeable = false;
                if (judgeableInfo.TryGetValue(groupTrait, out var setCount))
                {
                    // A group with no recorded count, or a total of zero, stays not judgeable.
                    isJudgeable = setCount > 0;
                }
                isGroupJudgeable.Add(groupTrait, isJudgeable);
            }
            toleranceBuilder.SetGroupJudgeable(isGroupJudgeable);
            toleranceBuilder.SetTotalJudgeable(false);

            var bankToleranceCollection = toleranceBuilder.Build();

            return bankToleranceCollection;
        }

        /// <summary>
        /// <see cref="TTR_Command"/> で取得した許容差のパラメータを設定.
        /// 取得できない場合、null.
        /// </summary>
        /// <param name="targetNumber">マンセル番号.</param>
        /// <param name="groupTrait">グループ.</param>
        /// <param name="measurementMode">測定モード.</param>
        /// <returns></returns>
        private TTR_Command GetTtrCommand(int targetNumber, GroupTrait groupTrait, CM700dConst.CM700dMeasurementModeEnum measurementMode)
        {
            // SCI is the default when neither the group nor the mode selects a condition.
            var measCondMode = TTR_MeasCondModeEnum.SCI;

            // The SCI test runs first, so an SCI measurement mode wins over an Sce group. Example:
            // group Sce with mode SCI sends SCI.
            if (GroupTrait.Sci.Equals(groupTrait) || measurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI)
            {
                measCondMode = TTR_MeasCondModeEnum.SCI;
            }
            else if (GroupTrait.Sce.Equals(groupTrait) || measurementMode == CM700dConst.CM700dMeasurementModeEnum.SCE)
            {
                measCondMode = TTR_MeasCondModeEnum.SCE;
            }

            var ttrCommand = new TTR_Command
            {
                Send_TargetNo = { Value = targetNumber },
                Send_MeasCondMode = { Value = measCondMode }
            };
            _serialCommandRunner.Execute(ttrCommand);
            // The target-not-set code is returned as null without validation, so the caller can
            // fall back to default tolerances.
            if (ttrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) == CM700dConst.RES_TptNotSet)
            {
                return null;
            }
            CommandResponseValidate(ttrCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            return ttrCommand;
        }

        /// <summary>
        /// 測色値を送信します.
        /// </summary>
        /// <param name="measCondMode">測定モード.</param>
        /// <param name="tdrCommand">色値.</param>
        /// <param name="targetIndex">測色値番号.</param>
        private void SetColorimetricData(TDS_MeasCondModeEnum measCondMode, TDR_1_Command tdrCommand, int targetIndex)
        {
            // Copies every display condition and both lights' three colour values from the TDR
            // reply into a TDS command for the given target index.
            var tdsCommand = new TDS_Colorimetric_Command()
            {
                Send_TargetIndex = { Value = targetIndex },
                Send_DispCondColorSpace = { Value = (TDS_DispCondColorSpaceEnum)tdrCommand.Recv_DispCondColorSpace.Value },
                Send_Light1ColorValue1 = { Value = tdrCommand.Recv_Light1ColorValue1.Value },
                Send_Light1ColorValue2 = { Value = tdrCommand.Recv_Light1ColorValue2.Value },
                Send_Light1ColorValue3 = { Value = tdrCommand.Recv_Light1ColorValue3.Value },
                Send_Light2ColorValue1 = { Value = tdrCommand.Recv_Light2ColorValue1.Value },
                Send_Light2ColorValue2 = { Value = tdrCommand.Recv_Light2ColorValue2.Value },
                Send_Light2ColorValue3 = { Value = tdrCommand.Recv_Light2ColorValue3.Value },
                Send_DispCondObs = { Value = (TDS_DispCondObsEnum)tdrCommand.Recv_DispCondObs.Value },
                Send_DispCondIll1 = { Value = (TDS_DispCondIllEnum)tdrCommand.Recv_DispCondIll1.Value },
                Send_DispCondIll2 = { Value = (TDS_DispCondIllEnum)tdrCommand.Recv_DispCondIll2.Value }
            };

            _serialCommandRunner.Execute(tdsCommand);
            CommandResponseValidate(tdsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// <see cref="SPR_Command"/> から <see cref="DateTimeOffset"/> クラスへ変換する.
        /// </summary>
        /// <param name="sprCommand">コマンド引数.</param>
        /// <returns>時間オフセット.</returns>
        private DateTimeOffset ConvertToDateTimeOffset(SPR_Command sprCommand)
        {
            // The DateTime has Unspecified kind, so this constructor applies the local time zone
            // offset. Out-of-range fields such as month 13 throw ArgumentOutOfRangeException.
            return new DateTimeOffset(
                new DateTime(sprCommand.Recv_Year.Value, sprCommand.Recv_Month.Value, sprCommand.Recv_Day.Value,
                    sprCommand.Recv_Hour.Value, sprCommand.Recv_Minute.Value,sprCommand.Recv_Second.Value));
        }

        /// <summary>
        /// <see cref="SPR_Command"/>から取得した分光反射率をdouble配列にする.
        /// </summary>
        /// <param name="refValList">分光反射率のリスト(<see cref="SPR_Command"/>より取得).</param>
        /// <param name="spectrumDataCount">取得した分光反射率のデータ数(<see cref="SPR_Command"/>より取得).</param>
        /// <returns></returns>
        private double[] SetReflectanceValue(PoweredFloatCommandParameter[] refValList, int spectrumDataCount)
        {
            // <see cref="refValList"/> に格納された値の抽出可能数は <see cref="spectrumDataCount"/> の値と同数であるため、同数判定を行う.
            WelrevelAssert.Assert2(refValList.Length == spectrumDataCount, "The number of spectrum data and spectrum data counts is inconsistency.");
            // Copies the first spectrumDataCount powered values in order.
            var reflectanceArray = new double[spectrumDataCount];
            for (var i = 0; i < spectrumDataCount; i++)
            {
                reflectanceArray[i] = refValList[i].Value;
            }
            return reflectanceArray;
        }

        public void UpdateMeasurementConditionData(IMeasurementCondition measurementCondition)
        {
        }

        /// <summary>
        /// <see cref="TPR_Command"/> で取得したターゲット値を保持しているか判別して、保持していたらキャッシュから取り出す.
        /// 保持していない場合 <see cref="TPR_Command"/> にて、指定したマンセル番号に該当するターゲットの呈示を行う.
        /// </summary>
        /// <param name="targetNumber">target値(マンセル番号).</param>
        private TPR_Command GetTprCommand(int targetNumber)
        {
            // Targets already in _targetTable are served without a serial exchange.
            if (_targetTable != null && _targetTable.ContainsKey(targetNumber))
            {
                return _targetTable[targetNumber];
            }

            // A freshly read command is returned to the caller but is not stored in _targetTable
            // here.
            var tprCommand = new TPR_Command { Send_TargetNo = { Value = targetNumber } };
            _serialCommandRunner.Execute(tprCommand);
            CommandResponseValidate(tprCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            return tprCommand;
        }

        /// <summary>
        /// <see cref="value"/>の文字列をASCIIバイナリ配列に変換した値を返却.
        /// 引数<see cref="value"/>の文字列が引数<see cref="maxLength"/>以上の場合は,
        /// <see cref="value"/>の文字列を<see cref="maxLength"/>で切り捨てます.
        /// </summary>
        /// <param name="value">バイナリ配列に変更したい値.</param>
        /// <param name="maxLength"><see cref="value"/>の最大文字数を指定.</param>
        private byte[] GetSendComment(string value, int maxLength)
        {
            // PadRight fills with spaces, and the Substring below cuts longer text. Example: "AB"
            // with maxLength 4 becomes "AB  ", and "ABCDEF" becomes "ABCD".
            var targetString = value.PadRight(maxLength);
            if (targetString.Length > maxLength)
            {
                targetString = targetString.Substring(0, maxLength);
            }

            // Encoding.ASCII replaces characters outside ASCII with '?', so the result normally
            // has one byte per character.
            return Encoding.ASCII.GetBytes(targetString);
        }

        /// <summary>
        /// パラメトリックファクタを設定する.
        /// </summary>
        /// <param name="parametricCoefficient">パラメトリックファクタ.</param>
        /// <param name="ttsCommand">設定先の<see cref="TTS_Command"/>.</param>
        private void SetParametricCoefficient(
            LegacyParametricCoefficient parametricCoefficient, ref TTS_Command ttsCommand)
        {
            // Only the parameter fields of the equation already set on the command are written.
            // For any other equation the command is left unchanged.
            switch (ttsCommand.Send_DispCondEquation.Value)
            {
                // CMC takes only the l and c factors, while DE1994 and DE2000 also take h.
                case TTS_DispCondEquationEnum.CMC:
                    ttsCommand.Send_ToleranceCMCParaml.Value = parametricCoefficient.ParametricCoefficientL;
                    ttsCommand.Send_ToleranceCMCParamc.Value = parametricCoefficient.ParametricCoefficientC;
                    return;
                case TTS_DispCondEquationEnum.DE1994:
                    ttsCommand.Send_ToleranceE1994Paraml.Value = parametricCoefficient.ParametricCoefficientL;
                    ttsCommand.Send_ToleranceE1994Paramc.Value = parametricCoefficient.ParametricCoefficientC;
                    ttsCommand.Send_ToleranceE1994Paramh.Value = parametricCoefficient.ParametricCoefficientH;
                    return;
                case TTS_DispCondEquationEnum.DE2000:
                    ttsCommand.Send_ToleranceE2000Paraml.Value = parametricCoefficient.ParametricCoefficientL;
                    ttsCommand.Send_ToleranceE2000Paramc.Value = parametricCoefficient.ParametricCoefficientC;
                    ttsCommand.Send_ToleranceE2000Paramh.Value = parametricCoefficient.ParametricCoefficientH;
                    return;
            }
        }

        /// <summary>
        /// 算出色彩パラメータを作成する.
        /// </summary>
        /// <param name="ecrCommand">（CM-L700dのみ）<see cref="ECR_Command"/>のクラス.</param>
        /// <param name="equationListItemCode">色差式のリストアイテムコード.</param>
        /// <returns></returns>
        private CalcColorParameterCollection CreateCalcColorParameters(ECR_Command ecrCommand, ListItemCode equationListItemCode)
        {
            // Only the ΔE1976, ΔE94 and ΔE00 items carry parameters; every other list item code
            // gets an empty collection.
            if (equationListItemCode != ListItemCode.Delta_E1976
                && equationListItemCode != ListItemCode.Delta_E94
                && equationListItemCode != ListItemCode.Delta_E00)
            {
                return new CalcColorParameterCollection(Enumerable.Empty<CalcColorParameter>());
            }

            var calcColorParameterList = new List<CalcColorParameter>
            {
                new CalcColorParameter(CalcColorParameterEnum.L, 1),
                new CalcColorParameter(CalcColorParameterEnum.C, 1)
            };
            // H is added only when an ECR reply is present and its equation is DE1994 or DE2000.
            // Example: ΔE00 with a DE2000 reply yields L, C and H, each set to 1; ΔE1976 with a
            // null reply yields only L and C.
            if (ecrCommand != null
                && (ecrCommand.Recv_DispCondEquation.Value == ECR_DispCondEquationEnum.DE1994
                    || ecrCommand.Recv_DispCondEquation.Value == ECR_DispCondEquationEnum.DE2000))
            {
                calcColorParameterList.Add(new CalcColorParameter(CalcColorParameterEnum.H, 1));
            }

            return new CalcColorParameterCollection(calcColorParameterList);
        }
    }
}
