/*
 * Turns tolerance settings into one outgoing target-property serial command, and rebuilds Target
 * objects from the data a target-read command returns, either as spectra or as colorimetric
 * values. On the sending side, each group of tolerances is walked in key order. Illuminant changes
 * and per-type counters decide which command slot each tolerance fills. The command is then
 * executed and its response code checked. On the receiving side, lookup tables turn device enums
 * into measurement area, specular components, UV condition, observer and illuminant. The resulting
 * per-component data goes through CM2600dDataPropertyCreator and SensorTargetBuilder, together
 * with the shared _info and _status.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;
using DradeVio.Welrevel.Libs.Sensor.SerialCommandRunner;
using MethodDecorator.Fody.Interfaces;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// デバイスインターフェース実装クラス
    /// </summary>
    public abstract partial class AbstractCM2600dSeries : BindableBase, ISensor
    {
        #region Serial command

        /// <summary>
        /// Fills one TDS_Property_Command from bankToleranceCollection and sends it, then validates
        /// the response. Slots are chosen by position, not by name. An UpperLowerTolerance lands in
        /// the "Illum1" or "Illum2" slots by how many illuminant changes have been seen, and in
        /// A/B/C by its order within that illuminant. A NormTolerance lands by its order within the
        /// group. Reordering the tolerance keys therefore changes which fields receive which
        /// values.
        /// </summary>
        private void ExecuteTdsPropertyCommand(
            BankToleranceCollection bankToleranceCollection,
            int targetNumber,
            TDS_SpecularComponentEnum specularComponent,
            TDS_MeasUVEnum measUv,
            TDS_ReflectanceColorEnum reflectanceColor,
            string name)
        {
            // The firmware version is handed to the command, so the command layout can depend on
            // the connected instrument's firmware.
            var command = new TDS_Property_Command(_info.FirmwareVersion);
            // The target index is always sent as 1; only the target number varies per call.
            command.Send_TargetIndex.Value = 1;
            command.Send_TargetNo.Value = targetNumber;
            command.Send_SpecularComponent.Value = specularComponent;
            command.Send_MeasUV.Value = measUv;
            command.Send_ReflectanceColor.Value = reflectanceColor;
            // Every call sends the Box tolerance type, whatever tolerance objects are in the
            // collection.
            command.Send_Tolerance.Value = TDS_ToleranceEnum.Box;
            // The name is passed with the field length so the sent comment fits the fixed-size
            // Send_Comment field.
            command.Send_Comment.Value = GetSendComment(name, command.Send_Comment.Length);

            // ToleranceからTDS_Command用のパラメータへ変換
            foreach (GroupTrait group in bankToleranceCollection.Keys) // グループで回す
            {
                // These counters restart for every group, so each group fills its own Sci or Sce
                // fields from slot 0. normToleranceIndex is not reset when the illuminant changes,
                // unlike toleranceIndex.
                var normToleranceIndex = 0;
                var toleranceIndex = 0;
                int observationConditionIndex = 0; // 表示条件のインデックス
                GroupTrait groupTrait = group;
                // A group without a trait takes Sci or Sce from the specular component being sent.
                // For any other specular value it stays NoTrait, and every write below is skipped
                // for that group, because each one requires Sci or Sce.
                if (GroupTrait.NoTrait.Equals(groupTrait))
                {
                    switch (specularComponent)
                    {
                        case TDS_SpecularComponentEnum.MavSci:
                        case TDS_SpecularComponentEnum.SavSci:
                            groupTrait = GroupTrait.Sci;
                            break;

                        case TDS_SpecularComponentEnum.MavSce:
                        case TDS_SpecularComponentEnum.SavSce:
                            groupTrait = GroupTrait.Sce;
                            break;
                    }
                }

                // The original key group is used for the lookup, not the possibly remapped
                // groupTrait.
                BankTolerance tolerances = bankToleranceCollection[group]; // グループに対応するListItemとToleranceのペアのリスト

                // Starts at the enum default. The first item whose illuminant differs moves
                // observationConditionIndex to 1. If an item's illuminant equals the default, the
                // index stays 0, which only the NoObservationConditionItem branch below handles.
                IlluminantEnum illuminantStatus = default(IlluminantEnum);

                // Keys are walked in the dictionary's enumeration order, and that order decides
                // slot assignment.
                foreach ((IListItem listItem, int index) in tolerances.Tolerances.Keys.Select((k, i) => (k, i)))
                {
                    // 多条件値で回す　観察条件を探す
                    ObservationConditionItem observationConditionItem = null;
                    // List items that are neither kind are skipped completely and advance no
                    // counter.
                    if (listItem is ICalcColorListItem || listItem is IMultiConditionColorListItem)
                    {
                        if (listItem is ICalcColorListItem isCalcColorListItem)
                        {
                            observationConditionItem = isCalcColorListItem.ObservationConditionItem;
                        }
                        else if (listItem is IMultiConditionColorListItem isMultiConditionColorListItem)
                        {
                            // For multi-condition items the secondary observation condition is the
                            // one that decides the illuminant grouping.
                            observationConditionItem = isMultiConditionColorListItem.SecondaryObservationConditionItem;
                        }

                        // Example: upper/lower items with illuminants X, X, X, Y, Y, Y give
                        // (condition 1, index 0, 1, 2), then (condition 2, index 0, 1, 2). A third
                        // distinct illuminant gives condition 3, which no branch writes.
                        if (illuminantStatus != observationConditionItem.Illuminant)
                        {
                            illuminantStatus = observationConditionItem.Illuminant;
                            observationConditionIndex += 1;
                            toleranceIndex = 0;
                        }

                        // The key comes from the same dictionary's Keys, so this lookup finds an
                        // entry.
                        ITolerance tolerance = tolerances.Tolerances[listItem];
                        var listItemCode = (ListItemCode)listItem.Id;

                        // Upper is scaled with sign +1 and Lower with sign -1, so the lower
                        // bound's sign is flipped before sending.
                        if (tolerance is UpperLowerTolerance uppeLowerTolerance)
                        {
                            // 送信パラメータのセット
                            if (observationConditionIndex == 1)
                            {
                                // Only the first three upper/lower tolerances under an illuminant
                                // are written. A fourth or later one still increments
                                // toleranceIndex but matches no branch.
                                if (toleranceIndex == 0)
                                {
                                    // △L
                                    if (GroupTrait.Sci.Equals(groupTrait))
                                    {
                                        command.Send_Illum1PosDeltaAValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum1NegDeltaAValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                    else if (GroupTrait.Sce.Equals(groupTrait))
                                    {
                                        command.Send_Illum1PosDeltaAValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum1NegDeltaAValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                }
                                else if (toleranceIndex == 1)
                                {
                                    // △a*
                                    if (GroupTrait.Sci.Equals(groupTrait))
                                    {
                                        command.Send_Illum1PosDeltaBValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum1NegDeltaBValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                    else if (GroupTrait.Sce.Equals(groupTrait))
                                    {
                                        command.Send_Illum1PosDeltaBValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum1NegDeltaBValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                }
                                else if (toleranceIndex == 2)
                                {
                                    // △b*
                                    if (GroupTrait.Sci.Equals(groupTrait))
                                    {
                                        command.Send_Illum1PosDeltaCValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum1NegDeltaCValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                    else if (GroupTrait.Sce.Equals(groupTrait))
                                    {
                                        command.Send_Illum1PosDeltaCValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum1NegDeltaCValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                }
                            }
                            else if (observationConditionIndex == 2)
                            {
                                // Same layout as the first condition, writing into the Illum2
                                // fields.
                                if (toleranceIndex == 0)
                                {
                                    // △L
                                    if (GroupTrait.Sci.Equals(groupTrait))
                                    {
                                        command.Send_Illum2PosDeltaAValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum2NegDeltaAValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                    else if (GroupTrait.Sce.Equals(groupTrait))
                                    {
                                        command.Send_Illum2PosDeltaAValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum2NegDeltaAValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                }
                                else if (toleranceIndex == 1)
                                {
                                    // △a*
                                    if (GroupTrait.Sci.Equals(groupTrait))
                                    {
                                        command.Send_Illum2PosDeltaBValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum2NegDeltaBValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                    else if (GroupTrait.Sce.Equals(groupTrait))
                                    {
                                        command.Send_Illum2PosDeltaBValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum2NegDeltaBValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                }
                                else if (toleranceIndex == 2)
                                {
                                    // △b*
                                    if (GroupTrait.Sci.Equals(groupTrait))
                                    {
                                        command.Send_Illum2PosDeltaCValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum2NegDeltaCValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                    else if (GroupTrait.Sce.Equals(groupTrait))
                                    {
                                        command.Send_Illum2PosDeltaCValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                        command.Send_Illum2NegDeltaCValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    }
                                }
                            }
                            else if (observationConditionIndex == 0 && observationConditionItem is NoObservationConditionItem)
                            {
                                // With no observation condition, one bound pair is copied into
                                // both the Illum1 and Illum2 A fields. Because toleranceIndex is
                                // not consulted here, each further such item overwrites the same
                                // four fields.
                                if (GroupTrait.Sci.Equals(groupTrait))
                                {
                                    command.Send_Illum1PosDeltaAValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                    command.Send_Illum1NegDeltaAValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    command.Send_Illum2PosDeltaAValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                    command.Send_Illum2NegDeltaAValueSci.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                }
                                else if (GroupTrait.Sce.Equals(groupTrait))
                                {
                                    command.Send_Illum1PosDeltaAValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                    command.Send_Illum1NegDeltaAValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                    command.Send_Illum2PosDeltaAValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Upper.Value, 1);
                                    command.Send_Illum2NegDeltaAValueSce.Value = GetValue(listItemCode, uppeLowerTolerance.Lower.Value, -1);
                                }
                            }

                            // ToleranceがUpperLowerの場合だけToleranceのインデックスをインクリメント
                            toleranceIndex++;
                        }
                        else if (tolerance is NormTolerance normTolerance)
                        {
                            // 送信パラメータのセット
                            switch (normToleranceIndex)
                            {
                                // 単一条件値
                                case 0:
                                    // The first norm tolerance in a group goes to Illum1 ΔE, the
                                    // second to Illum2 ΔE, and any later ones are ignored by this
                                    // switch.
                                    if (GroupTrait.Sci.Equals(groupTrait))
                                    {
                                        command.Send_Illum1DeltaEValueSci.Value = GetValue(listItemCode, normTolerance.Distance.Value, 1);
                                    }
                                    else if (GroupTrait.Sce.Equals(groupTrait))
                                    {
                                        command.Send_Illum1DeltaEValueSce.Value = GetValue(listItemCode, normTolerance.Distance.Value, 1);
                                    }
                                    break;

                                // 多条件値定義(副条件)
                                case 1:
                                    if (GroupTrait.Sci.Equals(groupTrait))
                                    {
                                        command.Send_Illum2DeltaEValueSci.Value = GetValue(listItemCode, normTolerance.Distance.Value, 1);
                                    }
                                    else if (GroupTrait.Sce.Equals(groupTrait))
                                    {
                                        command.Send_Illum2DeltaEValueSce.Value = GetValue(listItemCode, normTolerance.Distance.Value, 1);
                                    }
                                    break;

                                default:
                                    break;
                            }

                            // 多条件値定義(注目条件)
                            if ((ListItemCode)listItem.Id == ListItemCode.MI_DIN)
                            {
                                // Reached only for an MI_DIN item, which fills the Mi field in
                                // addition to whatever ΔE slot the switch above assigned, and also
                                // consumes a norm index.
                                if (GroupTrait.Sci.Equals(groupTrait))
                                {
                                    command.Send_Illum2MiValueSci.Value = GetValue(listItemCode, normTolerance.Distance.Value, 1);
                                }
                                else if (GroupTrait.Sce.Equals(groupTrait))
                                {
                                    command.Send_Illum2MiValueSce.Value = GetValue(listItemCode, normTolerance.Distance.Value, 1);
                                }
                            }

                            // ToleranceがNormの場合だけToleranceのインデックスをインクリメント
                            normToleranceIndex++;
                        }
                    }
                }
            }

            // 送信
            _serialCommandRunner.Execute(command);

            // 返信チェック
            CommandResponseValidate(command.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
        }

        /// <summary>
        /// Converts a tolerance value to the integer the command carries. The sign comes from code,
        /// and the scale from the list item code. The cast to int truncates toward zero: 1.27 with
        /// code 1 gives 12 (12.7 → 12), and 2.5 with code -1 gives -25.
        /// </summary>
        private int GetValue(ListItemCode listItemCode, double value, int code)
        {
            // The double is converted to decimal before scaling, so the multiplication and
            // truncation work on a decimal value rather than on binary floating point.
            decimal decimalValue = (decimal)value;
            // These two item codes are sent with three decimal places: 0.123 becomes 123.
            if (listItemCode == ListItemCode.WI_CIE1982 || listItemCode == ListItemCode.YI_ASTM_D1925)
            {
                return (int)(decimalValue * 1000 * code);
            }
            // All other items keep one decimal place: 3.4 becomes 34.
            return (int)(decimalValue * 10 * code);
        }

        /// <summary>
        /// Lazily gathers property pCode from every measured-data bank that has it, in bank order.
        /// Each value is cast to T while the sequence is enumerated, so a mismatched T fails at
        /// that point rather than when this method is called.
        /// </summary>
        private IEnumerable<T> GetProperties<T>(Sample sample, Libs.Core.Property.PropertyCode pCode)
        {
            return sample.Data.Banks.OfType<IMeasuredDataComponent>()
                .Where(b => b.HasProperty(pCode))
                .Select(b => (T)b.Property(pCode));
        }

        /// <summary>
        /// ReadTarget(Spectrum)で受信したデータからTargetを構築する
        /// </summary>
        /// <param name="tdrCommand"></param>
        /// <returns></returns>
        private Target BuildTargetForReadTargetSpectrum(TDR_Command tdrCommand, out bool isSuccessDateTime)
        {
            // 日付変換
            isSuccessDateTime = GetDateTime(tdrCommand.Recv_Comment.AsString(SensorStringCharSet.ASCII), out DateTime dateTime);

            // The received specular component selects both the measurement area and the array of
            // specular components the response holds data for. A value missing from the table
            // throws a KeyNotFoundException.
            var measurementAreaAndSpecularComponents = _specularComponentToMeasurementAreaSpecularComponent[tdrCommand.Recv_SpecularComponent.Value];

            // The date is stored as year, month, day, hour, minute, second, taken from whatever
            // GetDateTime produced; isSuccessDateTime tells the caller whether the parse
            // succeeded.
            var targetProperty = new TargetDataProperty
            {
                MeasurementArea = measurementAreaAndSpecularComponents.measurementArea,
                Date = new int[] { dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second },
                DataAttribute = 0, // Target
                UvCondition = _measUvToUvCondition[tdrCommand.Recv_MeasUV.Value],
            };

            // count advances in step with i, so it always equals the component index used to
            // address the received data.
            var count = 0;
            var dataPropertyDatas = new List<DataPropertyData>();
            for (int i = 0; i < measurementAreaAndSpecularComponents.specularComponents.Length; ++i)
            {
                // Each specular component carries a fixed block of 39 reflectance values.
                var spectrumReflectanceFactors = new double[39];
                for (int j = 0; j < spectrumReflectanceFactors.Length; ++j)
                {
                    // Values are read by (component, wavelength position), so component 0 fills
                    // the first DataPropertyData, component 1 the second, and so on.
                    spectrumReflectanceFactors[j] = tdrCommand.RefValue(count, j);
                }

                dataPropertyDatas.Add(new DataPropertyData(measurementAreaAndSpecularComponents.specularComponents[i], spectrumReflectanceFactors));
                ++count;
            }

            // Spectrum data is built with DataAttribute 0, while the colorimetric path below uses
            // 1. The creator also receives the shared instrument info and status.
            MeasuredData measuredData = new CM2600dDataPropertyCreator().CreateMeasuredDataForTarget(_info, _status, targetProperty, dataPropertyDatas);

            // The measurement condition is derived from the measured data just built, so it must
            // come after that data is created.
            IMeasurementCondition measurementCondition = GetMeasurementCondition(measuredData);

            var target = new SensorTargetBuilder()
                .MeasuredData(measuredData)
                .SampleMeasurementCondition(measurementCondition)
                .Build();

            return target;
        }

        /// <summary>
        /// ReadTarget(Colorimetric)で受信したデータからTargetを構築する
        /// </summary>
        /// <param name="tdrCommand"></param>
        /// <returns></returns>
        private Target BuildTargetForReadTargetColorimetric(TDR_Command tdrCommand, out bool isSuccessDateTime)
        {
            // 日付変換
            isSuccessDateTime = GetDateTime(tdrCommand.Recv_Comment.AsString(SensorStringCharSet.ASCII), out DateTime dateTime);

            var measurementAreaAndSpecularComponents = _specularComponentToMeasurementAreaSpecularComponent[tdrCommand.Recv_SpecularComponent.Value];

            // Colorimetric data sets DataAttribute 1, which distinguishes it from the spectrum
            // path's 0.
            var targetProperty = new TargetDataProperty
            {
                MeasurementArea = measurementAreaAndSpecularComponents.measurementArea,
                Date = new int[] { dateTime.Year, dateTime.Month, dateTime.Day, dateTime.Hour, dateTime.Minute, dateTime.Second },
                DataAttribute = 1, // Target
                UvCondition = _measUvToUvCondition[tdrCommand.Recv_MeasUV.Value],
            };

            // As in the spectrum path, count tracks the component index used to read the
            // per-component received values.
            var count = 0;
            var dataPropertyDatas = new List<DataPropertyData>();
            for (int i = 0; i < measurementAreaAndSpecularComponents.specularComponents.Length; ++i)
            {
                // Each component always gets one entry for the first illuminant, with its color
                // space, observer and three color values.
                dataPropertyDatas.Add(new DataPropertyDataColor(
                        measurementAreaAndSpecularComponents.specularComponents[i],
                        tdrCommand.Recv_ColorSpace.Value(count),
                        _tdrDispCondObsToObserver[(TDR_DispCondObsEnum)tdrCommand.Recv_CondObs.Value(count)],
                        _TdrDispCondIllToIilluminant[(TDR_DispCondIllEnum)tdrCommand.Recv_illuminant1.Value(count)],
                        tdrCommand.Recv_Light1Color1.Value(count),
                        tdrCommand.Recv_Light1Color2.Value(count),
                        tdrCommand.Recv_Light1Color3.Value(count)
                    ));
                // A second entry is added only when a second illuminant was received. With two
                // components and a second illuminant on both, the list becomes comp0-ill1,
                // comp0-ill2, comp1-ill1, comp1-ill2. Without it, there is one entry per
                // component.
                if (tdrCommand.Recv_illuminant2.Value(count) != (int)TDR_DispCondIllEnum.None)
                {
                    dataPropertyDatas.Add(new DataPropertyDataColor(
                        measurementAreaAndSpecularComponents.specularComponents[i],
                        tdrCommand.Recv_ColorSpace.Value(count),
                        _tdrDispCondObsToObserver[(TDR_DispCondObsEnum)tdrCommand.Recv_CondObs.Value(count)],
                        _TdrDispCondIllToIilluminant[(TDR_DispCondIllEnum)tdrCommand.Recv_illuminant2.Value(count)],
                        tdrCommand.Recv_Light2Color1.Value(count),
                        tdrCommand.Recv_Light2Color2.Value(count),
                        tdrCommand.Recv_Light2Color3.Value(count)
                    ));
                }
                ++count;
            }
            // The creator receives the entries in the interleaved order built above.
            MeasuredData measuredData = new CM2600dDataPropertyCreator().CreateMeasuredDataForTarget(_info, _status, targetProperty, dataPropertyDatas);

            IMeasurementCondition measurementCondition = GetMeasurementCondition(measuredData);

            var target = new SensorTargetBuilder()
                .MeasuredData(measuredData)
                .SampleMeasurementCondition(measurementCondition)
                .Build();

            return target;
        }

        #endregion Serial command
    }
}
