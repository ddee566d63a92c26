/*
 * Converts records read from an imported measurement file into list-item observation settings and
 * canvas label models for the MesFileData partial class. SetObservableCondition fixes a colour
 * list item's observer and illuminant from its numeric id, falling back to a supplied observation
 * condition. ConvertStringLabelModel and ConvertListItemLabelModel map the same Graph fields onto
 * a model: position, size, font, colours, alignment and margin. The numeric variant also builds
 * its list item through CreateListItem, picks sample or target measurement and a display mode, and
 * selects groups through ConvertGroupTraits. All five methods are static and keep no shared state.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Nx.FileImport
{
    public partial class MesFileData
    {
        /// <summary>
        /// Sets item.ObservationConditionItem in two independent passes over the same id, first the
        /// observer and then the illuminant, so a code listed in only one switch takes its other
        /// setting from obsCondition. For example, -3022 forces D50, but its observer comes from
        /// obsCondition.Observer.
        /// </summary>
        [SuppressMessage("StyleCop.CSharp.ReadabilityRules", "SA1117:", Justification = "Switch statement formatting.")]
        private static void SetObservableCondition(ICalcColorListItem item, ObservationConditionItem obsCondition)
        {
            // The explicit cast throws InvalidCastException if the runtime object does not also
            // implement IListItem; the id is then narrowed to int so it can be matched against the
            // case labels.
            int code = (int)((IListItem)item).Id;

            // Several codes, such as 2210 and -2210, are listed with both signs, so each sign
            // needs its own case label to take the fixed observer.
            switch (code)
            {
                case -4264:
                case -4263:
                case -4254:
                case -4253:
                case -4236:
                case -4232:
                case -4114:
                case -4113:
                case -4112:
                case -4111:
                case -4110:
                case -4102:
                case -2701:
                case -2610:
                case -2210:
                case 2210:
                case 2610:
                case 2701:
                    item.ObservationConditionItem.Observer = ObserverEnum.Deg2;
                    break;
                case -4262:
                case -4261:
                case -4252:
                case -4251:
                case -4246:
                case -4242:
                case -4235:
                case -4231:
                case -4109:
                case -4108:
                case -4107:
                case -4106:
                case -4105:
                case -4101:
                case -3021:
                case -3011:
                case -3001:
                case -2912:
                case -2911:
                case -2902:
                case -2901:
                case -2400:
                case -2302:
                case -2205:
                case -2204:
                case -2203:
                case -2202:
                case 1701:
                case 1702:
                case 1703:
                case 1801:
                case 1802:
                case 1803:
                case 2030:
                case 2031:
                case 2032:
                case 2033:
                case 2034:
                case 2035:
                case 2036:
                case 2037:
                case 2038:
                case 2039:
                case 2120:
                case 2202:
                case 2203:
                case 2204:
                case 2205:
                case 2302:
                case 2305:
                case 2400:
                case 2901:
                case 2902:
                case 2911:
                case 2912:
                case 3001:
                case 3011:
                case 3021:
                    item.ObservationConditionItem.Observer = ObserverEnum.Deg10;
                    break;
                // Any id not listed above inherits the observer from the supplied condition
                // unchanged.
                default:
                    item.ObservationConditionItem.Observer = obsCondition.Observer;
                    break;
            }

            // The illuminant lists differ from the observer lists, and a few codes such as -4246
            // and -4242 appear in different groups in the two switches. Keep the two switches
            // separate when adding codes.
            switch (code)
            {
                case -4264:
                case -4263:
                case -4254:
                case -4253:
                case -4246:
                case -4242:
                case -4236:
                case -4232:
                case -4114:
                case -4113:
                case -4112:
                case -4111:
                case -4110:
                case -4102:
                case -3022:
                case -3012:
                case -3002:
                case -2701:
                case -2610:
                case -2609:
                case -2601:
                case -2306:
                case -2304:
                case -2210:
                case -2209:
                case -2206:
                case -2201:
                case 1801:
                case 1802:
                case 1803:
                case 2201:
                case 2206:
                case 2209:
                case 2210:
                case 2304:
                case 2306:
                case 2601:
                case 2609:
                case 2610:
                case 2701:
                case 3002:
                case 3012:
                case 3022:
                    item.ObservationConditionItem.Illuminant = IlluminantEnum.D50;
                    break;

                case -4262:
                case -4261:
                case -4252:
                case -4251:
                case -4245:
                case -4241:
                case -4235:
                case -4231:
                case -4109:
                case -4108:
                case -4107:
                case -4106:
                case -4105:
                case -4101:
                case -3021:
                case -3011:
                case -3001:
                case -2912:
                case -2901:
                case -2607:
                case -2400:
                case -2305:
                case -2303:
                case -2302:
                case -2301:
                case -2207:
                case -2205:
                case -2204:
                case -2203:
                case -2202:
                case 1701:
                case 1702:
                case 1703:
                case 2030:
                case 2031:
                case 2032:
                case 2033:
                case 2034:
                case 2035:
                case 2036:
                case 2037:
                case 2038:
                case 2039:
                case 2120:
                case 2202:
                case 2203:
                case 2204:
                case 2205:
                case 2207:
                case 2301:
                case 2302:
                case 2303:
                case 2305:
                case 2400:
                case 2607:
                case 2901:
                case 2912:
                case 3001:
                case 3011:
                case 3021:
                    item.ObservationConditionItem.Illuminant = IlluminantEnum.D65;
                    break;

                case -3023:
                case -3013:
                case -3003:
                case -2911:
                case -2902:
                case 2902:
                case 2911:
                case 3003:
                case 3013:
                case 3023:
                    item.ObservationConditionItem.Illuminant = IlluminantEnum.F11;
                    break;
                case -2608:
                case -2208:
                case 2208:
                case 2608:
                    item.ObservationConditionItem.Illuminant = IlluminantEnum.A;
                    break;

                // Only this fallback copies UserIlluminant, and only when the inherited illuminant
                // is USER. Codes mapped to a fixed illuminant leave the item's existing
                // UserIlluminant untouched.
                default:
                    item.ObservationConditionItem.Illuminant = obsCondition.Illuminant;
                    if (obsCondition.Illuminant == IlluminantEnum.USER)
                    {
                        item.ObservationConditionItem.UserIlluminant = obsCondition.UserIlluminant;
                    }

                    break;
            }
        }

        /// <summary>
        /// Returns true only for the eight UserEquation1 to UserEquation8 members; every other
        /// code, including any future member, returns false.
        /// </summary>
        private static bool IsUserEquation(ListItemCode listItemCode)
        {
            switch (listItemCode)
            {
                case ListItemCode.UserEquation1:
                case ListItemCode.UserEquation2:
                case ListItemCode.UserEquation3:
                case ListItemCode.UserEquation4:
                case ListItemCode.UserEquation5:
                case ListItemCode.UserEquation6:
                case ListItemCode.UserEquation7:
                case ListItemCode.UserEquation8:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds a plain text label from the graph's header rectangle and label settings.
        /// Properties are only set when the source flags ask for them, so anything skipped keeps
        /// the StringLabelModel default.
        /// </summary>
        private static ICanvasItemModel ConvertStringLabelModel(Graph graph)
        {
            StringLabelModel model = new StringLabelModel();

            model.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            // The stored top coordinate is negated for the canvas, for example rectHeaderTop 120
            // gives PositionY_Px -120.
            model.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            model.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;

            // Height is forced positive because the header rectangle may store bottom above top,
            // for example bottom 40 and top 120 give -80, corrected to 80.
            if (model.Height_Px < 0)
            {
                model.Height_Px = model.Height_Px * -1;
            }

            // Width is taken as right minus left without the sign correction applied to height.
            model.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            model.CaptionLabel.Label.Text = graph.label.itemName;
            model.CaptionLabel.Label.Font.SizeInPoints = graph.label.labelFontSize;
            // The italic value is cast straight to HtFontStyle, so the stored number passes
            // through unchanged as the style.
            model.CaptionLabel.Label.Font.Style = (HtFontStyle)graph.label.labelFont.lfItalic;

            // Only a weight of exactly 700 maps to Bold; any other weight, lighter or heavier,
            // gives Normal.
            model.CaptionLabel.Label.Font.Weight = graph.label.labelFont.lfWeight == 700 ?
                                                        HtFontweight.Bold : HtFontweight.Normal;

            model.CaptionLabel.Label.Color = ConvertColorCodeToHex(graph.label.stringColor);

            // Alignment code 2 is right and 1 is center; 0 and any unknown value fall back to
            // left.
            switch (graph.label.textAlign)
            {
                case 2:
                    model.CaptionLabel.TextHorizontalAlignment = HtAlignment.Right;
                    break;
                case 1:
                    model.CaptionLabel.TextHorizontalAlignment = HtAlignment.Center;
                    break;
                case 0:
                default:
                    model.CaptionLabel.TextHorizontalAlignment = HtAlignment.Left;
                    break;
            }

            // A zero noneFill means the label has a fill, so the background colour is applied; any
            // other value keeps the model's default background.
            if (graph.label.noneFill == 0)
            {
                model.BackGround.BackColor = ConvertColorCodeToHex(graph.label.bkColor);
            }

            // A zero noneFrame means a border is drawn, so both its colour and thickness are
            // copied; otherwise neither is set.
            if (graph.label.noneFrame == 0)
            {
                model.Border.BorderColor = ConvertColorCodeToHex(graph.label.frameColor);
                model.Border.BorderThickness.EditValue = graph.label.frameSize;
            }

            // Centered text gets no margin. Otherwise the margin scales with font size and is
            // rounded, for example a font size of 10 gives 27.8, stored as 28, and 9 gives 25.02,
            // stored as 25.
            if (graph.label.textAlign == (int)HtAlignment.Center)
            {
                model.Margin = 0;
            }
            else
            {
                model.Margin = Math.Round(graph.label.labelFontSize * 2.78);
            }

            return model;
        }

        /// <summary>
        /// Builds a numeric label bound to a list item and returns null when that list item cannot
        /// be created, so callers must handle a null model. groupTraits may stay null only when
        /// bankCnt is 1, because any other bank count passes it to ConvertGroupTraits, which reads
        /// its Count.
        /// </summary>
        private static ICanvasItemModel ConvertListItemLabelModel(
            Graph graph,
            List<IListItem> listItems,
            int bankCnt,
            ObservationConditionItem obsConditionPrimary,
            ObservationConditionItem obsConditionSecondary,
            ObservationConditionItem obsConditionTertiary,
            UserDefinedInformationList userDefinedInformationRecords,
            MesFileData mesFileData,
            List<GroupTrait> groupTraits = null)
        {
            NumericLabelModel model = new NumericLabelModel();
            // The list item is resolved from the graph's colorId together with the three
            // observation conditions and the user-defined records. A null result means no label is
            // produced at all.
            model.NumericItem.ListItem = CreateListItem(
                                            graph.oCXSerialization.colorId,
                                            obsConditionPrimary,
                                            obsConditionSecondary,
                                            obsConditionTertiary,
                                            userDefinedInformationRecords,
                                            mesFileData);
            if (model.NumericItem.ListItem == null)
            {
                return null;
            }

            model.PositionX_Px = graph.oCXSerialization.rectHeaderLeft;
            model.PositionY_Px = graph.oCXSerialization.rectHeaderTop * -1;
            model.Height_Px = graph.oCXSerialization.rectHeaderBottom - graph.oCXSerialization.rectHeaderTop;

            if (model.Height_Px < 0)
            {
                model.Height_Px = model.Height_Px * -1;
            }

            model.Width_Px = graph.oCXSerialization.rectHeaderRight - graph.oCXSerialization.rectHeaderLeft;
            model.CaptionLabel.Label.Font.SizeInPoints = graph.label.labelFontSize;
            model.CaptionLabel.Label.Font.Style = (HtFontStyle)graph.label.labelFont.lfItalic;

            model.CaptionLabel.Label.Font.Weight = graph.label.labelFont.lfWeight == 700 ?
                                                        HtFontweight.Bold : HtFontweight.Normal;

            model.CaptionLabel.Label.Color = ConvertColorCodeToHex(graph.label.stringColor);

            switch (graph.label.textAlign)
            {
                case 2:
                    model.CaptionLabel.TextHorizontalAlignment = HtHorizontalAlignment.Right;
                    break;
                case 1:
                    model.CaptionLabel.TextHorizontalAlignment = HtHorizontalAlignment.Center;
                    break;
                case 0:
                default:
                    model.CaptionLabel.TextHorizontalAlignment = HtHorizontalAlignment.Left;
                    break;
            }

            // The caption shows the item name only when hasItemName is exactly 1; its text itself
            // is not set here.
            model.CaptionLabel.Label.Visible = graph.label.hasItemName == 1;
            model.CaptionLabel.Label.Color = ConvertColorCodeToHex(graph.label.stringColor);

            if (graph.label.noneFill == 0)
            {
                model.BackGround.BackColor = ConvertColorCodeToHex(graph.label.bkColor);
            }

            if (graph.label.noneFrame == 0)
            {
                model.Border.BorderColor = ConvertColorCodeToHex(graph.label.frameColor);
                model.Border.BorderThickness.EditValue = graph.label.frameSize;
            }

            // The tolerance type derived from colorId drives both the target flag and the default
            // display mode below.
            MesFileData.ToleranceType toleranceType = CheckToleranceListItem(graph.oCXSerialization.colorId);

            // A sampleFlag of 1 marks a sample-only label and leaves HasMasterTarget at its
            // default. Otherwise the label counts as a target only when colorId is not a tolerance
            // item, and masterFlag 1 enables the master target.
            if (graph.label.drawOleLabelObj.sampleFlag == 1)
            {
                model.NumericItem.MeasurementType.IsSample = true;
                model.NumericItem.MeasurementType.IsTarget = false;
            }
            else
            {
                model.NumericItem.MeasurementType.IsSample = false;
                model.NumericItem.MeasurementType.IsTarget =
                    toleranceType == ToleranceType.None;
                model.NumericItem.MeasurementType.HasMasterTarget = graph.label.drawOleLabelObj.masterFlag == 1;
            }

            // Format flag 1 shows a judgement and 2 shows a numeric value with judgement. Flag 0
            // and any unknown flag display tolerance data or a plain number, depending on the
            // tolerance type.
            switch (graph.label.drawOleLabelObj.formatFlag)
            {
                case 1:
                    model.NumericItem.DisplayItem = DisplayItemEnum.Judgement;
                    break;
                case 2:
                    model.NumericItem.DisplayItem = DisplayItemEnum.NumericJudgemnt;
                    break;
                case 0:
                default:
                    model.NumericItem.DisplayItem = ConvertToleranceTypeToDisplayItem(toleranceType);
                    break;
            }

            // With a single bank the label is tied to one enabled NoTrait group, and
            // graph.oCXSerialization.groupId is ignored.
            if (bankCnt == 1)
            {
                model.UpdateGroupList(new Dictionary<GroupTrait, bool> { { GroupTrait.NoTrait, true } });
            }
            else
            {
                model.UpdateGroupList(ConvertGroupTraits(graph, groupTraits));
            }

            if (graph.label.textAlign == (int)HtAlignment.Center)
            {
                model.Margin = 0;
            }
            else
            {
                model.Margin = Math.Round(graph.label.labelFontSize * 2.78);
            }

            return model;
        }

        /// <summary>
        /// Maps the graph's groupId to a dictionary that marks which group traits are enabled. An
        /// id that matches no case yields an empty or all-false map rather than an error, and equal
        /// traits in the list make Dictionary.Add throw ArgumentException.
        /// </summary>
        private static Dictionary<GroupTrait, bool> ConvertGroupTraits(Graph graph, List<GroupTrait> groupTraits)
        {
            Dictionary<GroupTrait, bool> result = new Dictionary<GroupTrait, bool>();

            // For exactly three CMYK traits the group ids are not positional: 1 enables the second
            // trait, 2 the third and 4 the first. Any other groupId returns an empty dictionary.
            if (groupTraits.Count == 3 && groupTraits[0].Property.ID == Core.Property.PropertyCode.Cmyk)
            {
                // CMYK参照モードの定義
                if (graph.oCXSerialization.groupId == 1)
                {
                    result.Add(groupTraits[0], false);
                    result.Add(groupTraits[1], true);
                    result.Add(groupTraits[2], false);
                }
                else if (graph.oCXSerialization.groupId == 2)
                {
                    result.Add(groupTraits[0], false);
                    result.Add(groupTraits[1], false);
                    result.Add(groupTraits[2], true);
                }
                else if (graph.oCXSerialization.groupId == 4)
                {
                    result.Add(groupTraits[0], true);
                    result.Add(groupTraits[1], false);
                    result.Add(groupTraits[2], false);
                }
            }
            else if (groupTraits.Count == 3 && groupTraits[0].Property.ID == Core.Property.PropertyCode.Cielch)
            {
                // CIELCh参照モードの定義
                if (graph.oCXSerialization.groupId == 1)
                {
                    result.Add(groupTraits[0], true);
                    result.Add(groupTraits[1], false);
                    result.Add(groupTraits[2], false);
                }
                else if (graph.oCXSerialization.groupId == 2)
                {
                    result.Add(groupTraits[0], false);
                    result.Add(groupTraits[1], true);
                    result.Add(groupTraits[2], false);
                }
                else if (graph.oCXSerialization.groupId == 4)
                {
                    result.Add(groupTraits[0], false);
                    result.Add(groupTraits[1], false);
                    result.Add(groupTraits[2], true);
                }
            }
            else
            {
                // Otherwise groupId is a one-based position, for example groupId 2 with four
                // traits enables only the second. A groupId of 0 or greater than the count leaves
                // every trait false.
                for (int i = 0; i < groupTraits.Count; i++)
                {
                    if (graph.oCXSerialization.groupId == i + 1)
                    {
                        result.Add(groupTraits[i], true);
                    }
                    else
                    {
                        result.Add(groupTraits[i], false);
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Both plain and equation-based upper tolerances show upper tolerance data, and likewise
        /// for lower. None and every other type fall back to a plain numeric display.
        /// </summary>
        private static DisplayItemEnum ConvertToleranceTypeToDisplayItem(ToleranceType toleranceType)
        {
            switch (toleranceType)
            {
                case ToleranceType.UpperTolerance:
                case ToleranceType.EquationUpperTolerance:
                    return DisplayItemEnum.UpperToleranceData;

                case ToleranceType.LowerTolerance:
                case ToleranceType.EquationLowerTolerance:
                    return DisplayItemEnum.LowerToleranceData;

                default:
                    return DisplayItemEnum.Numeric;
            }
        }
    }
}
