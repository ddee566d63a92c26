/*
 * Converts tolerance and target data between the object model and the instrument's serial records.
 * When reading, SetToleranceBuilderValue takes the limits of a received TTR record for one
 * illuminant and tolerance kind, reads the flags with IsEnabled, scales the raw integers with
 * GetValue and loads the results into a norm or upper/lower builder. When writing, WriteTargetMain
 * sends a target as TDD, TDS property, TDS spectrum or colorimetric, and TTS records through the
 * shared _serialCommandRunner, checking each reply before building the next record. The TTS
 * records come lazily from CreateTTSCommand, one per tolerance group. Each one resolves SCI or
 * SCE, copies display settings from an ECR reply, and routes every tolerance to the first or
 * second illuminant through GetObsIll and SetTTSCommand.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk.DataBuilder;
using DradeVio.Welrevel.Libs.Sensor.Extension;
using DradeVio.Welrevel.Libs.Sensor.SerialCommand;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public abstract partial class AbstractCM700dSeries
    {
        private int SetToleranceBuilderValue(IToleranceBuilder toleranceBuilder, ListItemCode listItem, int illCount, ToleranceKindEnum kind, TTR_Command command)
        {
            var count = 0;

            // Defaults used when nothing is read: both sides off with magnitude 1.0, the same
            // value GetValue returns for a raw zero.
            var posDeltaUsePresence = false;
            var posDeltaValue = 1.0;
            var negDeltaUsePresence = false;
            var negDeltaValue = 1.0;

            if (command != null)
            {
                if (illCount == 0)
                {
                    if (kind == ToleranceKindEnum.ToleranceKindA)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1PosDeltaAUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum1PosDeltaAValue.Value);
                        negDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1NegDeltaAUsePresence.Value);
                        negDeltaValue = GetValue(listItem, command.Recv_Illum1NegDeltaAValue.Value);
                    }
                    else if (kind == ToleranceKindEnum.ToleranceKindB)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1PosDeltaBUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum1PosDeltaBValue.Value);
                        negDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1NegDeltaBUsePresence.Value);
                        negDeltaValue = GetValue(listItem, command.Recv_Illum1NegDeltaBValue.Value);
                    }
                    else if (kind == ToleranceKindEnum.ToleranceKindC)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1PosDeltaCUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum1PosDeltaCValue.Value);
                        negDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1NegDeltaCUsePresence.Value);
                        negDeltaValue = GetValue(listItem, command.Recv_Illum1NegDeltaCValue.Value);
                    }
                    else if (kind == ToleranceKindEnum.ToleranceKindE)
                    {
                        // Delta E has a single received limit, so only the positive side is read
                        // and the negative side keeps its defaults.
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1DeltaEUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum1DeltaEValue.Value);
                    }
                    else if (kind == ToleranceKindEnum.ToleranceKindI)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1PosDeltaIUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum1PosDeltaIValue.Value);
                        negDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum1NegDeltaIUsePresence.Value);
                        negDeltaValue = GetValue(listItem, command.Recv_Illum1NegDeltaIValue.Value);
                    }
                }
                else if (illCount == 1)
                {
                    if (kind == ToleranceKindEnum.ToleranceKindA)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2PosDeltaAUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum2PosDeltaAValue.Value);
                        negDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2NegDeltaAUsePresence.Value);
                        negDeltaValue = GetValue(listItem, command.Recv_Illum2NegDeltaAValue.Value);
                    }
                    else if (kind == ToleranceKindEnum.ToleranceKindB)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2PosDeltaBUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum2PosDeltaBValue.Value);
                        negDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2NegDeltaBUsePresence.Value);
                        negDeltaValue = GetValue(listItem, command.Recv_Illum2NegDeltaBValue.Value);
                    }
                    else if (kind == ToleranceKindEnum.ToleranceKindC)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2PosDeltaCUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum2PosDeltaCValue.Value);
                        negDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2NegDeltaCUsePresence.Value);
                        negDeltaValue = GetValue(listItem, command.Recv_Illum2NegDeltaCValue.Value);
                    }
                    else if (kind == ToleranceKindEnum.ToleranceKindE)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2DeltaEUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum2DeltaEValue.Value);
                    }
                    else if (kind == ToleranceKindEnum.ToleranceKindI)
                    {
                        posDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2PosDeltaIUsePresence.Value);
                        posDeltaValue = GetValue(listItem, command.Recv_Illum2PosDeltaIValue.Value);
                        negDeltaUsePresence = this.IsEnabled((int)command.Recv_Illum2NegDeltaIUsePresence.Value);
                        negDeltaValue = GetValue(listItem, command.Recv_Illum2NegDeltaIValue.Value);
                    }
                }
            }

            // A norm builder has one distance, fed only from the positive side, so any negative
            // fields read above are ignored here and the count is 1 or 0.
            if (toleranceBuilder is NormToleranceBuilder normTolBuilder)
            {
                normTolBuilder.Distance.Enabled = posDeltaUsePresence;
                normTolBuilder.Distance.Value = posDeltaValue;
                count = normTolBuilder.Distance.Enabled ? 1 : 0;
            }
            else if (toleranceBuilder is UpperLowerToleranceBuilder upperollerTolbuildert)
            {
                // The received negative limit is a magnitude, so it is negated to become the lower
                // bound. A raw 15 on an ordinary item gives 1.5 from GetValue and a lower value of
                // -1.5. The count adds one for each enabled side, giving 0 to 2.
                upperollerTolbuildert.Lower.Enabled = negDeltaUsePresence;
                upperollerTolbuildert.Lower.Value = negDeltaValue * -1.0D;
                upperollerTolbuildert.Upper.Enabled = posDeltaUsePresence;
                upperollerTolbuildert.Upper.Value = posDeltaValue;
                count += upperollerTolbuildert.Lower.Enabled ? 1 : 0;
                count += upperollerTolbuildert.Upper.Enabled ? 1 : 0;
            }

            return count;
        }

        /// <summary>
        /// Only exactly 1 means enabled; 0, 2 or any other raw value reads as disabled.
        /// </summary>
        private bool IsEnabled(int enable)
        {
            return (enable == 1) ? true : false;
        }

        /// <summary>
        /// Turns a raw integer limit into a double. A raw 0 yields 1.0, matching the default in
        /// SetToleranceBuilderValue. The two Delta E items listed divide by 1000 and every other
        /// item divides by 10. So a raw 25 gives 2.5 for an ordinary item, while the listed items
        /// need a raw 2500 for the same 2.5.
        /// </summary>
        private double GetValue(ListItemCode listItem, int value)
        {
            if (value == 0)
            {
                return 1.0;
            }
            else
            {
                var val = (double)value;
                if (listItem == ListItemCode.DeltaEPerlCode || listItem == ListItemCode.MaxDeltaEBlackCode)
                {
                    return val / 1000.0;
                }
                else
                {
                    return val / 10.0;
                }
            }
        }

        /// <summary>
        /// Writes one target to the instrument as a fixed sequence of records: a TDD for the target
        /// number, one TDS property record, the TDS data records, then one TTS tolerance record per
        /// group. Each Execute is followed by a response check before the next record is built.
        /// </summary>
        private void WriteTargetMain(Target target, int targetNumber, LegacyParametricCoefficientCollection parametricCoefficientCollection)
        {
            var TDDCommand = new TDD_Command();
            TDDCommand.Send_TargetNo.Value = targetNumber;
            _serialCommandRunner.Execute(TDDCommand);
            // Here the check runs only when the response differs from RES_OK, whereas every later
            // record passes its response straight to CommandResponseValidate.
            if (TDDCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII) != CM700dConst.RES_OK)
            {
                this.CommandResponseValidate(TDDCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }

            var TDSCommand = new TDS_Property_Command();
            // The property record always uses index 1; the data records below start at 2.
            TDSCommand.Send_TargetIndex.Value = 1;
            TDSCommand.Send_TargetNo.Value = targetNumber;
            TDSCommand.Send_MeasCondArea.Value = this.ConvertToTdsMeasCondArea(target);
            TDSCommand.Send_MeasCondMode.Value = this.ConvertToTdsMeasCondMode(target);
            // Spectral data wins over colorimetric data when a target has both. With neither,
            // Send_DataAttr keeps the value the record starts with and no data records are sent
            // below.
            if (target.Data.Spectrums.Count() > 0)
            {
                TDSCommand.Send_DataAttr.Value = TDS_DataAttrEnum.REFLECTIVITY;
            }
            else if (target.Data.Colors.Count() > 0)
            {
                TDSCommand.Send_DataAttr.Value = TDS_DataAttrEnum.COLORIMETRIC;
            }

            var dt = this.GetMeasuredDateFromTarget(target);
            TDSCommand.Send_Year.Value = dt.Year;
            TDSCommand.Send_Month.Value = dt.Month;
            TDSCommand.Send_Day.Value = dt.Day;
            TDSCommand.Send_Hour.Value = dt.Hour;
            TDSCommand.Send_Minute.Value = dt.Minute;
            TDSCommand.Send_Second.Value = dt.Second;
            // The comment field's Length is passed along with the target name so the text can be
            // fitted to the field.
            TDSCommand.Send_Comment.Value = this.GetSendComment(target.Name, TDSCommand.Send_Comment.Length);

            _serialCommandRunner.Execute(TDSCommand);
            this.CommandResponseValidate(TDSCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));

            if (target.Data.Spectrums.Count() > 0)
            {
                // The first data record uses index 2 and every later one uses 3, so a target with
                // three spectra sends indexes 2, 3, 3.
                var targetIndex = 2;
                foreach (var spectrum in target.Data.Spectrums)
                {
                    var TDSSpectrumCommand = new TDS_Spectrum_Commnad();
                    var specularComponent = (SpecularComponent)spectrum.Property(PropertyCode.SpecularComponent);
                    TDSSpectrumCommand.Send_TargetIndex.Value = targetIndex;
                    targetIndex = 3;

                    var builder = new CmmisdkDataBuilder();
                    double[] factors = null;
                    // ConvertSpectrumData supplies factors, and each entry is copied to the same
                    // position in Send_ReflectanceData, so that array must be at least as long as
                    // factors.
                    builder.ConvertSpectrumData(spectrum, (400, 700, 10), out factors);
                    for (int i = 0; i < factors.Length; i++)
                    {
                        TDSSpectrumCommand.Send_ReflectanceData[i].Value = factors[i];
                    }

                    _serialCommandRunner.Execute(TDSSpectrumCommand);
                    this.CommandResponseValidate(TDSSpectrumCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
            }
            else if (target.Data.Colors.Count() > 0)
            {
                var targetIndex = 2;
                foreach (var color in target.Data.Colors)
                {
                    // Only the first two values of each color are used: color[0] fills the Light1
                    // fields, and color[1], when present, fills the Light2 fields.
                    var colorimetricDataValue1 = color[0];
                    double c1, c2, c3;
                    // Start from XYZ. A Lab or Hunter Lab original space replaces the three
                    // numbers with the converted coordinates, and any other space is sent as XYZ.
                    c1 = colorimetricDataValue1.X;
                    c2 = colorimetricDataValue1.Y;
                    c3 = colorimetricDataValue1.Z;
                    if (colorimetricDataValue1.OriginalColorSpace == ColorSpaceEnum.Lab)
                    {
                        ColorimetricConverter.ConvertXyzToLab(colorimetricDataValue1, out c1, out c2, out c3);
                    }
                    else if (colorimetricDataValue1.OriginalColorSpace == ColorSpaceEnum.Hunter_Lab)
                    {
                        ColorimetricConverter.ConvertXyzToHunterLab(colorimetricDataValue1, out c1, out c2, out c3);
                    }

                    var TDSColorimetricCommand = new TDS_Colorimetric_Command();
                    TDSColorimetricCommand.Send_TargetIndex.Value = targetIndex;
                    targetIndex = 3;
                    // The display color space and the observer come from the first value only.
                    TDSColorimetricCommand.Send_DispCondColorSpace.Value = this._colorSpaceToTdsDispCondColorSpace[colorimetricDataValue1.OriginalColorSpace];
                    // Each value is rounded to two decimals, so 56.784 becomes 56.78 and -56.786
                    // becomes -56.79.
                    TDSColorimetricCommand.Send_Light1ColorValue1.Value = Math.Round(c1, 2, MidpointRounding.AwayFromZero);
                    TDSColorimetricCommand.Send_Light1ColorValue2.Value = Math.Round(c2, 2, MidpointRounding.AwayFromZero);
                    TDSColorimetricCommand.Send_Light1ColorValue3.Value = Math.Round(c3, 2, MidpointRounding.AwayFromZero);
                    TDSColorimetricCommand.Send_DispCondObs.Value = this._observerToTdsDispCondObs[colorimetricDataValue1.Observer];
                    TDSColorimetricCommand.Send_DispCondIll1.Value = this._illuminantToTdsDispCondIll[colorimetricDataValue1.Illuminant];

                    if (color.Count > 1)
                    {
                        var colorimetricDataValue2 = color[1];
                        double d1, d2, d3;
                        d1 = colorimetricDataValue2.X;
                        d2 = colorimetricDataValue2.Y;
                        d3 = colorimetricDataValue2.Z;
                        // The second value is converted according to the first value's original
                        // color space, so both lights are sent in the same coordinates.
                        if (colorimetricDataValue1.OriginalColorSpace == ColorSpaceEnum.Lab)
                        {
                            ColorimetricConverter.ConvertXyzToLab(colorimetricDataValue2, out d1, out d2, out d3);
                        }
                        else if (colorimetricDataValue1.OriginalColorSpace == ColorSpaceEnum.Hunter_Lab)
                        {
                            ColorimetricConverter.ConvertXyzToHunterLab(colorimetricDataValue2, out d1, out d2, out d3);
                        }

                        TDSColorimetricCommand.Send_Light2ColorValue1.Value = Math.Round(d1, 2, MidpointRounding.AwayFromZero);
                        TDSColorimetricCommand.Send_Light2ColorValue2.Value = Math.Round(d2, 2, MidpointRounding.AwayFromZero);
                        TDSColorimetricCommand.Send_Light2ColorValue3.Value = Math.Round(d3, 2, MidpointRounding.AwayFromZero);
                        TDSColorimetricCommand.Send_DispCondIll2.Value = this._illuminantToTdsDispCondIll[colorimetricDataValue2.Illuminant];
                    }
                    else
                    {
                        // With a single value the Light2 fields are zeroed, and the second
                        // illuminant is whatever NONE maps to.
                        TDSColorimetricCommand.Send_Light2ColorValue1.Value = 0.0;
                        TDSColorimetricCommand.Send_Light2ColorValue2.Value = 0.0;
                        TDSColorimetricCommand.Send_Light2ColorValue3.Value = 0.0;
                        TDSColorimetricCommand.Send_DispCondIll2.Value = this._illuminantToTdsDispCondIll[IlluminantEnum.NONE];
                    }

                    _serialCommandRunner.Execute(TDSColorimetricCommand);
                    this.CommandResponseValidate(TDSColorimetricCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
                }
            }

            // The TTS records copy display settings from this ECR reply and route tolerances by
            // position in the sensor's observer-illuminant list, so both are read before any
            // tolerance is written.
            var ecrCommand = this.GetEcrCommand(this.GetEnvironmentNumber());

            var sensorObserverIlluminants = this.ReadObservationIlluminantsMain().ToArray();

            // CreateTTSCommand is an iterator, so each record is built only when the loop asks for
            // it, then sent and checked before the next one is built.
            foreach (var ttsCommand in this.CreateTTSCommand(targetNumber, target, sensorObserverIlluminants, parametricCoefficientCollection, ecrCommand))
            {
                _serialCommandRunner.Execute(ttsCommand);
                CommandResponseValidate(ttsCommand.Recv_ResponseCode.AsString(SensorStringCharSet.ASCII));
            }

            // Reached only after every record above has been sent without an exception escaping.
            _targetTable = null;
        }

        /// <summary>
        /// Yields one tolerance record per tolerance group of the target (the builder of the older
        /// GetTTSCommand copy in .GetTTSCommand.cs, which is left out).
        /// </summary>
        private IEnumerable<TTS_Command> CreateTTSCommand(int targetNumber, Target target, SensorObserverIlluminant[] sensorObserverIlluminants, LegacyParametricCoefficientCollection legacyParametricCoefficientCollection, ECR_Command ecrCommand)
        {
            // A group with no trait follows the target's specular component: SCI only if it is SCI.
            var noTraitGroupTrait = GetProperties<SpecularComponent>(target, PropertyCode.SpecularComponent).FirstOrDefault()?.Value != SpecularComponentEnum.SCI ? GroupTrait.Sce : GroupTrait.Sci;
            // When the target has no SpecularComponent property, the null-conditional above yields
            // null, which is not SCI, so such groups default to SCE.
            return CreateTTSCommand(targetNumber, target.Tolerances, noTraitGroupTrait, sensorObserverIlluminants, legacyParametricCoefficientCollection, ecrCommand);
        }

        /// <summary>
        /// Yields one tolerance record per tolerance group; a group with no trait is sent as
        /// noTraitGroupTrait.
        /// </summary>
        private IEnumerable<TTS_Command> CreateTTSCommand(int targetNumber, BankToleranceCollection bankToleranceCollection, GroupTrait noTraitGroupTrait, SensorObserverIlluminant[] sensorObserverIlluminants, LegacyParametricCoefficientCollection legacyParametricCoefficientCollection, ECR_Command ecrCommand)
        {
            // Runs lazily. Nothing happens until the caller enumerates, and if the caller stops
            // enumerating early, the later groups are never built.
            foreach (var item in bankToleranceCollection.Keys)
            {
                var ttsCommand = new TTS_Command();
                ttsCommand.Send_TargetNo.Value = targetNumber;
                ttsCommand.Send_KindofLimitValue.Value = TTS_KindofLimitValueEnum.DEFAULT;
                // Only a NoTrait key is replaced. The resolved trait sets the measurement mode,
                // and a trait that is neither SCI nor SCE leaves Send_MeasCondMode at its initial
                // value.
                var groupTrait = GroupTrait.NoTrait.Equals(item) ? noTraitGroupTrait : item;
                if (GroupTrait.Sci.Equals(groupTrait))
                {
                    ttsCommand.Send_MeasCondMode.Value = TTS_MeasCondModeEnum.SCI;
                }
                else if (GroupTrait.Sce.Equals(groupTrait))
                {
                    ttsCommand.Send_MeasCondMode.Value = TTS_MeasCondModeEnum.SCE;
                }
                // 基準値が変更されていない場合はECRの値が答えになる
                ttsCommand = SetDefaultToleranceDataForNoData(ttsCommand);

                // Display color space, equation and target index are copied from the ECR reply by
                // enum casts, which keep the numeric codes unchanged. Send_TargetIndex takes the
                // reply's color index field.
                ttsCommand.Send_DispCondColorSpace.Value = (TTS_DispCondColorSpaceEnum)ecrCommand.Recv_DispCondColorSpace.Value;
                ttsCommand.Send_DispCondEquation.Value = (TTS_DispCondEquationEnum)ecrCommand.Recv_DispCondEquation.Value;
                ttsCommand.Send_TargetIndex.Value = (TTS_TargetIndexEnum)ecrCommand.Recv_DispCondColorIndex.Value;

                // Every key must be an ICalcColorListItem, since the as-cast result is
                // dereferenced at once. Its observation condition picks the illuminant slot
                // through GetObsIll.
                foreach (var kvp in bankToleranceCollection[item].Tolerances)
                {
                    var observationCondition = (kvp.Key as ICalcColorListItem).ObservationConditionItem;
                    // Coefficients are looked up by the unresolved key, so a NoTrait group uses
                    // the NoTrait entry even when it is sent as SCI or SCE.
                    SetTTSCommand(GetObsIll(sensorObserverIlluminants, observationCondition), kvp.Key,
                        kvp.Value, legacyParametricCoefficientCollection[item], ref ttsCommand);
                }
                // ParametricCoefficientをセット
                SetParametricCoefficient(legacyParametricCoefficientCollection[item], ref ttsCommand);

                yield return ttsCommand;
            }
        }

        /// <summary>
        /// Returns the position of the first sensor entry whose illuminant matches the condition's
        /// illuminant. It returns -1 when the item has no observation condition or nothing matches.
        /// With two sensor entries where only the second matches, the result is 1, which
        /// SetTTSCommand routes to the second-illuminant fields.
        /// </summary>
        private int GetObsIll(SensorObserverIlluminant[] sensorObserverIlluminants, ObservationConditionItem observationConditionItem)
        {
            if (observationConditionItem is NoObservationConditionItem)
            {
                return -1;
            }

            for (var ii = 0; ii < sensorObserverIlluminants.Length; ii++)
            {
                if (sensorObserverIlluminants[ii].Illuminant.ConvertToIlluminantEnum() == observationConditionItem.Illuminant)
                {
                    return ii;
                }
            }

            return -1;
        }

        private void SetTTSCommand(int obsIll, IListItem listItem, ITolerance tolerance, LegacyParametricCoefficient legacyParametricCoefficient, ref TTS_Command ttsCommand)
        {
            // Items that are not color items add nothing to the record.
            if (!(listItem is ICalcColorListItem))
            {
                return;
            }

            var colorListItem = (ICalcColorListItem)listItem;

            // The judgement item is written to both illuminant slots, whatever obsIll is.
            if (colorListItem.Id == (int)ListItemCode.Judgement)
            {
                this.SetTTSCommandFirstIlluminant(colorListItem, tolerance, legacyParametricCoefficient, ref ttsCommand);
                this.SetTTSCommandSecondIlluminant(colorListItem, tolerance, legacyParametricCoefficient, ref ttsCommand);
                return;
            }

            // The record has only slots 0 and 1. An obsIll of -1 or anything higher writes
            // nothing, so that tolerance stays at the defaults set earlier by
            // SetDefaultToleranceDataForNoData.
            if (obsIll == 0)
            {
                this.SetTTSCommandFirstIlluminant(colorListItem, tolerance, legacyParametricCoefficient, ref ttsCommand);
            }
            else if (obsIll == 1)
            {
                this.SetTTSCommandSecondIlluminant(colorListItem, tolerance, legacyParametricCoefficient, ref ttsCommand);
            }
        }
    }
}
