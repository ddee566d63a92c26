/*
 * Shared static helpers for the graph canvas: layout, color and format constants, lookups that
 * turn a data-tree node's Evaluation into per-group numbers and legend text, min/max folding over
 * plotted series for axis ranges, conversion of stored tolerance settings into limit and warning
 * lines, and checks on manually entered axis settings. Row values go through TryGetGroupTrait,
 * which resolves each row's evaluation group and its display group, then GetEvaluationResult and
 * TryGetListItemValue; GetGroupedListItemData bundles them per row. Tolerance lines go from a
 * Target's per-group BankTolerance through TryGetUpperLowerTolerance into GroupedToleranceData.
 * Shared state is only static readonly values, including one GroupTraitListItem reused for
 * availability checks, and the nested classes are plain data holders.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.IO;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Calculation;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;


namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Every member is static and the class keeps no per-instance state, so callers use it without
    /// creating an instance; the nested classes carry results between its helpers and their
    /// callers.
    /// </summary>
    public class GraphDataUtil
    {
        #region Define

        /// <summary>
        /// Read once, when the type is first initialized, so a later change to the default font
        /// does not reach this value for the rest of the process.
        /// </summary>
        public static readonly string Font = WelrevelFont.GetDefaultFont().Name;

        /// <summary>
        /// Point size for ordinary graph text; legend entries use the smaller
        /// LegendFontSizeInPoints below.
        /// </summary>
        public static readonly double FontSizeInPoints = 15;
        public static readonly double LegendFontSizeInPoints = 8;

        /// <summary>
        /// Total number of legend entries allowed; GetAvailabLelegendMaxCount divides it by the
        /// number of observation conditions, so each condition gets an equal integer share.
        /// </summary>
        public static readonly int LegendDataMaxCount = 30;

        /// <summary>
        /// デフォルトの二位までの小数点のインクリメント
        ///  
        /// SpinEdit.IncrementのProperty属性Bindingsには、
        /// Update Sourceの属性が見当たらず、自動更新できない。
        /// しかしデータコンマ小数点の位置だけが違うで、一緒で変更したい時が多い
        /// そのため、よくつかうインクリメントを共通にする
        /// </summary>
        public static readonly decimal SpinEditTwoDecimalPointIncrement = new decimal(1, 0, 0, false, 2);

        /// <summary>
        /// デフォルトの四位までの小数点のインクリメント
        ///  
        /// SpinEdit.IncrementのProperty属性Bindingsには、
        /// Update Sourceの属性が見当たらず、自動更新できない。
        /// しかしデータコンマ小数点の位置だけが違うで、一緒で変更したい時が多い
        /// そのため、よくつかうインクリメントを共通にする
        /// </summary>
        public static readonly decimal SpinEditFourDecimalPointIncrement = new decimal(1, 0, 0, false, 4);

        /// <summary>
        /// デフォルトの二位までの小数点の書式マスク
        /// </summary>
        public static readonly string SpinEditTwoDecimalPointMask = "0.##";

        /// <summary>
        /// デフォルトの四位までの小数点の書式マスク
        /// </summary>
        public static readonly string SpinEditFourDecimalPointMask = "0.####";

        /// <summary>
        /// 桁数＝1 四位までの小数点の書式マスク
        /// </summary>
        public static readonly string SpinEditOneDigitsFourDecimalPointMask = "0.0####";

        /// <summary>
        /// 桁数＝4 二位までの小数点の書式マスク
        /// </summary>
        public static readonly string SpinEditFourDigitsTwoDecimalPointMask = "0000.##";

        /// <summary>
        /// 桁数＝4 四位までの小数点の書式マスク
        /// </summary>
        public static readonly string SpinEditFourDigitsFourDecimalPointMask = "0000.####";

        /// <summary>
        /// 桁数＝5 二位までの小数点の書式マスク
        /// </summary>
        public static readonly string SpinEditFiveDigitsTwoDecimalPointMask = "00000.##";

        /// <summary>
        /// 桁数＝5 四位までの小数点の書式マスク
        /// </summary>
        public static readonly string SpinEditFiveDigitsFourDecimalPointMask = "00000.####";

        /// <summary>
        /// デフォルトの小数点のインクリメント
        /// </summary>
        public static readonly decimal DecimalPlaceSpinEditIncrement = decimal.One;

        /// <summary>
        /// デフォルトの小数点の書式マスク
        /// </summary>
        public static readonly string DecimalPlaceSpinEditMask = "0";

        /// <summary>
        /// デフォルトの五数字の書式マスク
        /// </summary>
        public static readonly string SpinEditFiveDigitsMask = "00000";

        /// <summary>
        /// ラベルの最大文字数
        /// </summary>
        public static readonly int TextMaxLength = 32;

        // Axis Labelは制限なし
        /// <summary>
        /// ラベルの最大文字数、制限なし
        /// </summary>
        public static readonly int TextMaxLengthUnlimited = 0;

        /// <summary>
        /// テキスト項目の幅
        /// </summary>
        public static readonly double TextWidth = 200;

        /// <summary>
        /// 文字列テキスト項目の幅
        /// </summary>
        public static readonly double StringLabelTextWidth = 285;

        /// <summary>
        /// 複数行で表示するテキスト項目のデフォルト行数
        /// </summary>
        public static readonly int StringLabelDispLines = 5;

        /// <summary>
        /// 小数点２桁の項目の幅
        /// </summary>
        public static readonly double NumericalTwoDecimalPointWidth = 100;

        /// <summary>
        /// 小数点４桁の項目の幅
        /// </summary>
        public static readonly double NumericalFourDecimalPointWidth = 110;

        /// <summary>
        /// 整数5桁小数点2桁の項目の幅
        /// </summary>
        public static readonly double NumericalFiveDigitsTwoDecimalPointWidth = 115;

        /// <summary>
        /// 整数5桁小数点4桁の項目の幅
        /// </summary>
        public static readonly double NumericalFiveDigitsFourDecimalPointWidth = 130;

        /// <summary>
        /// テーブルの平均値を出す場合に使う可能ラインの最大数
        /// </summary>
        public static readonly int OservationConditionMaxCount = 3;

        /// <summary>
        /// 除外したサンプル線の色
        /// </summary>
        public static readonly Color UnselectedSampleColor = Color.LightGray;

        /// <summary>
        /// 公差線の色
        /// </summary>
        public static readonly Color ToleranceColor = Color.Red;

        /// <summary>
        /// 警告線の色
        /// </summary>
        public static readonly Color WarningColor = System.Drawing.Color.Yellow;

        /// <summary>
        /// 背景色のデフォルト値
        /// </summary>
        public static readonly Color BackGroundDefaultColor = Color.Transparent;

        /// <summary>
        /// プロットペインのデフォルト値
        /// </summary>
        public static readonly Color PaneBackDefaultColor = Color.White;

        /// <summary>
        /// プロットペイン枠線のデフォルト値
        /// </summary>
        public static readonly Color PaneBorderDefaultColor = Color.Black;

        /// <summary>
        /// 目盛線のデフォルト値
        /// </summary>
        public static readonly Color GridDefaultColor = Color.Black;

        /// <summary>
        /// プロパティ ＞ 名前
        /// </summary>
        public static readonly IListItem ListItemDataName 
            = new PropertyListItem(ListItemCode.DataName, ListItemScope.Data, null, null, "");
        /// <summary>
        /// Plain count kept with the other layout constants; no helper in this class reads it.
        /// </summary>
        public static readonly int GraphPanelItemsCount = 2;
        /// <summary>
        /// One instance shared by every call to TryGetGroupTrait; it is passed as the list item
        /// whose row result tells whether a row has a usable group, and it is never mutated here.
        /// </summary>
        private static readonly GroupTraitListItem _groupTraitListItem = new GroupTraitListItem();
        #endregion Define

        #region Methode

        /// <summary>
        /// 未定義の多条件観察オブジェクト（観察条件を定義しない）
        /// </summary>
        /// <returns></returns>
        public static MultiObservationConditionItem UndefinedMultiObservationConditionItem
        {
            // A new object is built on every read, so a caller that changes the returned item
            // never affects what other callers get.
            get
            {
                // IsObservationCondition is false, so GetAvailableObservationConditionListCount
                // does not count this item; the Deg10 observer and D65 illuminant are filled in
                // only so the inner item is not left empty.
                return new MultiObservationConditionItem()
                {
                    ObservationConditionItem = new ObservationConditionItem
                    {
                        Observer = ObserverEnum.Deg10,
                        Illuminant = IlluminantEnum.D65,
                        UserIlluminant = null    // UserIlluminantDocumentData
                    },
                    IsObservationCondition = false // 観察条件を定義しない
                };
            }
        }

        /// <summary>
        /// legend 1 + space + legend 2　のTextを返す関数
        /// </summary>
        /// <param name="text1"></param>
        /// <param name="text2"></param>
        /// <returns></returns>
        public static string GetLegendText(string text1, string text2)
        {
            // Only a non-empty first part gets a joining space; for example ("CH1", "Sample")
            // gives "CH1 Sample", while ("", "Sample") gives "Sample" with no leading space.
            if (!string.IsNullOrEmpty(text1))
            {
                return text1 + " " + text2;
            }
            else
            {
                // A null second part becomes an empty string here, but if the first part is
                // non-empty a null second part simply adds nothing after the space, giving "CH1 ".
                return text2 ?? "";
            }
        }

        /// <summary>
        /// チャンネル表示名 + space + legend 2　のTextを返す関数
        /// </summary>
        /// <param name="group"></param>
        /// <param name="text"></param>
        /// <returns></returns>
        public static string GetGroupLegendText(GroupTrait group, string text)
        {
            string groupText;
            // A group marked as having no trait contributes no prefix, so the legend is just the
            // translated text.
            if (!group.IsNoTrait)
            {
                // A null display string from the settings model is turned into an empty prefix,
                // which GetLegendText then drops entirely.
                groupText = GroupTraitSettingModel.GetGroupDispString(group) ?? "";
            }
            else
            {
                groupText = string.Empty;
            }

            // The second part is passed through the translation lookup, so callers give a resource
            // key rather than display text; the group prefix itself is not translated.
            return GraphDataUtil.GetLegendText(groupText, TheGlobalization.Default.T(text));
        }

        /// <summary>
        /// Evaluation差分内、Evaluation計算にいるかを判断する
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns></returns>
        public static bool IsDiffEvaluation(IListItem listItem)
        {
            // Any negative Id counts as a difference item; every Id accepted by IsDiffEquation
            // below is also accepted here, because that range is a subset of the negatives.
            return listItem.Id < 0;
        }

        /// <summary>
        /// Evaluation差分内、Equation計算にいるかを判断する
        /// </summary>
        /// <param name="listItem"></param>
        /// <returns></returns>
        public static bool IsDiffEquation(IListItem listItem)
        {
            // A narrower band of negative Ids; for example Id -6000 or -7000 passes both checks,
            // while -10 passes only IsDiffEvaluation.
            return listItem.Id <= -6000;
        }

        /// <summary>
        /// 現在選択フォルダタイプはAllTargetFolderNodeかどうを確認する
        /// </summary>
        /// <param name="dataTree"></param>
        /// <returns></returns>
        public static bool IsAllTargetFolder(DataTree dataTree)
        {
            // True when the selected node itself or its current parent is an all-target folder, so
            // selecting a child inside that folder also counts.
            return dataTree.TheCurrentSelectedNode is AllTargetFolderNode || dataTree.CurrentParentNode is AllTargetFolderNode;
        }

        /// <summary>
        /// 指定した行CHのGroupTraitを取得する
        /// </summary>
        /// <param name="evaluation"></param>
        /// <param name="rowCount"></param>
        /// <param name="groupList"></param>
        /// <param name="evaluationGroup"></param>
        /// <param name="dispGroup"></param>
        /// <returns></returns>
        public static bool TryGetGroupTrait(Evaluation evaluation, int rowCount, IList<GroupTrait> groupList, out GroupTrait evaluationGroup, out GroupTrait dispGroup)
        {
            // Both outputs start as null so every early false return leaves defined values.
            evaluationGroup = null;
            dispGroup = null;

            // The row result for the shared group-trait item is used only as a gate: a row that
            // reports not-available is skipped before any group is read for it.
            if (GraphDataUtil.GetEvaluationResult(evaluation, rowCount, _groupTraitListItem) is NotAvailableEvaluationResult)
            {
                return false;
            }

            // The row's own group is set before the display lookup, so when the next check fails
            // the caller still receives evaluationGroup while dispGroup stays null.
            evaluationGroup = evaluation.GetGroupTrait(rowCount);
            // Maps the evaluation's group onto the matching entry of the caller's display list; a
            // group not in that list makes the row unusable for display.
            if (!GroupTraitSettingModel.TryGetGroupTrait(groupList, evaluationGroup, out GroupTrait dispGroupTrait))
            {
                return false;
            }
            dispGroup = dispGroupTrait;

            return true;
        }
        
        /// <summary>
        /// The byte array must hold image data that GDI+ can read; otherwise the Bitmap constructor
        /// throws ArgumentException, which is not caught here.
        /// </summary>
        public static Bitmap CreateBitmap(byte[] binary)
        {
            // The stream is left open, because GDI+ bitmaps normally need their source stream to
            // stay open for their lifetime.
            MemoryStream memoryStream = new MemoryStream(binary);
            return new Bitmap(memoryStream);
        }
        
        /// <summary>
        /// Markerと直線のグループ毎と線の種類が合ったStyleを返す
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="styleInfoCollection"></param>
        /// <returns></returns>
        public static MarkerLineSeriesStyleInfo GetMarkerLineSeriesStyleInfo(GroupTrait groupTrait, MarkerLineSeriesStyleInfoCollection styleInfoCollection)
        {
            // CHと線の色を一致させる。
            var markerLineSeriesStyleInfos = styleInfoCollection.Where((item) => item.GroupTrait.Equals(groupTrait));
            // When no style entry matches the group, the first entry of the collection is used as
            // the style; an empty collection makes First throw InvalidOperationException.
            if (!markerLineSeriesStyleInfos.Any())
            {
                // The Where query is deferred, so it runs once for Any and again for First; with
                // duplicate group entries the earliest one in collection order wins.
                return styleInfoCollection.First().MarkerSeriesStyleInfo;
            }
            return markerLineSeriesStyleInfos.First().MarkerSeriesStyleInfo;
        }
        
        /// <summary>
        /// 直線のグループ毎と線の種類が合ったStyleを返す
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="styleInfoCollection"></param>
        /// <returns></returns>
        public static LineSeriesStyleInfo GetLineSeriesStyleInfo(GroupTrait groupTrait, LineSeriesStyleInfoCollection styleInfoCollection)
        {
            // CHと線の色を一致させる。
            var seriesStyleInfos = styleInfoCollection.Where((item) => item.GroupTrait.Equals(groupTrait));
            // Same fallback as the marker-and-line lookup: unmatched groups share the first
            // entry's style, and an empty collection throws from First.
            if (!seriesStyleInfos.Any())
            {
                return styleInfoCollection.First().LineSeriesStyleInfo;
            }
            return seriesStyleInfos.First().LineSeriesStyleInfo;
        }
        
        /// <summary>
        /// Markerのグループ毎と線の種類が合ったStyleを返す
        /// </summary>
        /// <param name="groupTrait"></param>
        /// <param name="styleInfoCollection"></param>
        /// <returns></returns>
        public static MarkerSeriesStyleInfo GetMarkerSeriesStyleInfo(GroupTrait groupTrait, MarkerSeriesStyleInfoCollection styleInfoCollection)
        {
            // CHと線の色を一致させる。
            var markerSeriesStyleInfos = styleInfoCollection.Where((item) => item.GroupTrait.Equals(groupTrait));
            // Same fallback rule for marker-only styles: unmatched groups take the first entry,
            // and an empty collection throws.
            if (!markerSeriesStyleInfos.Any())
            {
                return styleInfoCollection.First().MarkerSeriesStyleInfo;
            }
            return markerSeriesStyleInfos.First().MarkerSeriesStyleInfo;
        }

        /// <summary>
        /// 指定したdataTreeNodeより、Targetを取得する
        /// </summary>
        /// <param name="evaluationNode"></param>
        /// <param name="target"></param>
        /// <returns></returns>
        public static bool TryGetTarget(IDataTreeNode evaluationNode, out Target target)
        {
            target = null;

            // The three node kinds are tried in a fixed order and the first cast that succeeds
            // supplies the Target; any other node kind returns false with target left null.
            var targetEvaluationNode = evaluationNode as TargetEvaluationNode;
            if (targetEvaluationNode != null)
            {
                target = targetEvaluationNode.Target;
            }
            else
            {
                // Reached only when the node is not a plain target evaluation node.
                var masterTargetEvaluationNode = evaluationNode as MasterTargetEvaluationNode;
                if (masterTargetEvaluationNode != null)
                {
                    target = masterTargetEvaluationNode.Target;
                }
                else
                {
                    // Last candidate kind before giving up.
                    var workingTargetEvaluationNode = evaluationNode as WorkingTargetEvaluationNode;
                    if (workingTargetEvaluationNode != null)
                    {
                        target = workingTargetEvaluationNode.Target;
                    }
                    else
                    {
                        // Nodes of any other type, including a null node, end here with target
                        // still null.
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Finds the target node above the current selection and reports it through two outputs;
        /// both stay null when no parent target node exists or its type is not one of the three
        /// handled below.
        /// </summary>
        public static bool TryGetParentTarget(DataTree dataTree, out IDataTreeNode workingTarget, out IDataTreeNode masterTarget)
        {
            workingTarget = null;
            masterTarget = null;
            IDataTreeNode parentNode;
            // The search for the parent target node is delegated to DisplayNodeSelector; a false
            // result ends the method with both outputs null.
            if (!DisplayNodeSelector.TryGetParentTargetNode(dataTree, out parentNode))
            {
                return false;
            }

            // A plain target node is reported as workingTarget only; masterTarget stays null.
            if (parentNode.NodeType == DataTreeNodeTypeID.TargetEvaluationNodeID)
            {
                workingTarget = parentNode;
            }
            else if (parentNode.NodeType == DataTreeNodeTypeID.WorkingTargetEvaluationNodeID)
            {
                // For a working target the master is its direct parent, so both outputs are filled
                // only in this branch.
                masterTarget = parentNode.Parent;
                workingTarget = parentNode;
            }
            else if (parentNode.NodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID)
            {
                // A master target node is also reported through workingTarget, with masterTarget
                // left null, so callers must check the node type rather than rely on which output
                // is set.
                workingTarget = parentNode;
            }
            else
            {
                // Any other node type fails even though a parent node was found.
                return false;
            }

            return true;
        }

        /// <summary>
        /// CHのリストより、GroupTrait毎で区別して計算しているリストアイテムの値を取得する
        /// </summary>
        /// <param name="dataTreeNode"></param>
        /// <param name="groupList"></param>
        /// <param name="dataLlistItems"></param>
        /// <param name="defaultValue"></param>
        /// <returns></returns>
        public static IList<GroupedListItemData> GetGroupedListItemData(
            IDataTreeNode dataTreeNode,
            IList<GroupTrait> groupList,
            IList<IListItem> dataLlistItems,
            double defaultValue = 0.0)
        {
            // Produces one entry per usable evaluation row, in row order, each holding that row's
            // display group, the evaluation's data name and a value for every requested list item.
            IList<GroupedListItemData> result = new List<GroupedListItemData>();

            // Rows are visited from 0 to Rows - 1; with Rows = 0 the result is an empty list.
            for (int i = 0; i < dataTreeNode.Evaluation.Rows; i++)
            {
                GroupTrait evaluationGroup;
                GroupTrait dispGroup;
                // Rows without an available group or without a matching display group are skipped,
                // so the result can be shorter than Rows; for example with 3 rows and row 1 not
                // available, two entries come back, for rows 0 and 2.
                if (GraphDataUtil.TryGetGroupTrait(dataTreeNode.Evaluation, i, groupList, out evaluationGroup, out dispGroup))
                {
                    Dictionary<int, double> values = new Dictionary<int, double>();
                    foreach (IListItem listItem in dataLlistItems)
                    {
                        double value;
                        if (TryGetListItemValue(dataTreeNode.Evaluation, evaluationGroup, listItem, out value))
                        {
                            // Values are keyed by list item Id, so two list items with the same Id
                            // make Dictionary.Add throw ArgumentException.
                            values.Add(listItem.Id, value);
                        }
                        else
                        {
                            // A list item whose value cannot be read still gets an entry, filled
                            // with defaultValue (0.0 unless given), so every entry has the same
                            // set of keys.
                            values.Add(listItem.Id, defaultValue);
                        }
                    }

                    // The data name is read from the evaluation as a whole, so every entry from
                    // one node carries the same name.
                    result.Add(new GroupedListItemData(dispGroup, GetListItemDataName(dataTreeNode.Evaluation), values));
                }
            }

            return result;
        }

        /// <summary>
        /// 指定したリストアイテムが計算し、結果を取り出す
        /// </summary>
        /// <param name="evaluation"></param>
        /// <param name="groupTrait"></param>
        /// <param name="listItem"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TryGetListItemValue(Evaluation evaluation, GroupTrait groupTrait, IListItem listItem, out double value)
        {
            // A null list item counts as success with value 0.0, so callers can pass an empty slot
            // without a check.
            if (listItem == null)
            {
                value = 0.0;
                return true;
            }

            // Scope decides whether the result is read for the whole evaluation or for the given
            // group; see GetEvaluationResult.
            IEvaluationResult evaluationResult = GetEvaluationResult(evaluation, groupTrait, listItem);
            NumericalEvaluationResult numberResult = evaluationResult as NumericalEvaluationResult;
            if (numberResult != null)
            {
                value = numberResult.Value;
                return true;
            }

            // Colorimetric results carry text; they always report success even when the text does
            // not parse.
            ColorimetricEvaluationResult colorimetricResult = evaluationResult as ColorimetricEvaluationResult;
            if (colorimetricResult != null)
            {
                value = 0.0;
                double colorimetricValue;
                // double.TryParse uses the current culture, so a decimal separator that does not
                // match it leaves value at 0.0 while still returning true.
                if (double.TryParse(colorimetricResult.Value, out colorimetricValue))
                {
                    value = colorimetricValue;
                }
                return true;
            }

            // Any other result type, such as a string or not-available result, yields NaN and
            // false; GetGroupedListItemData then substitutes its default value.
            value = double.NaN;
            return false;
        }


        /// <summary>
        /// 指定したリストアイテムが計算し、結果を取り出す
        /// </summary>
        /// <param name="evaluation"></param>
        /// <param name="groupTrait"></param>
        /// <param name="listItem"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public static bool TryGetEvaluationResultValue(Evaluation evaluation, GroupTrait groupTrait, IListItem listItem, out double value)
        {
            // Same as TryGetListItemValue, plus string results converted through HueConverter; the
            // try block turns the listed exceptions from any step into a NaN and false result.
            try
            {
                if (listItem == null)
                {
                    value = 0.0;
                    return true;
                }

                IEvaluationResult evaluationResult = GetEvaluationResult(evaluation, groupTrait, listItem);
                NumericalEvaluationResult numberResult = evaluationResult as NumericalEvaluationResult;
                if (numberResult != null)
                {
                    value = numberResult.Value;
                    return true;
                }

                ColorimetricEvaluationResult colorimetricResult = evaluationResult as ColorimetricEvaluationResult;
                if (colorimetricResult != null)
                {
                    value = 0.0;
                    double colorimetricValue;
                    if (double.TryParse(colorimetricResult.Value, out colorimetricValue))
                    {
                        value = colorimetricValue;
                    }
                    return true;
                }

                // String results are handled only in this variant; TryGetListItemValue returns
                // false for them.
                StringEvaluationResult stringResult = evaluationResult as StringEvaluationResult;
                if (stringResult != null)
                {
                    // A string HueConverter cannot convert is expected to surface as
                    // ConvertHueException or ArgumentException, which the catch blocks below turn
                    // into a failed lookup.
                    value = HueConverter.ConvertStringToNumber(stringResult.Value);
                    return true;
                }
            }
            catch (ConvertHueException)
            {
            }
            catch (System.ArgumentException)
            {
            }
            // Reached either by an unhandled result type or by one of the caught exceptions; both
            // cases look the same to the caller.
            value = double.NaN;
            return false;
        }
        
        /// <summary>
        /// 指定したグループトレィト、指定したリストアイテムより、Evaluationクラスから結果を取り出す
        /// ListItemScopeがTargetItemの場合、グループトレィトでの絞り込みなし、その他の場合、
        /// グループトレィトで絞り込み
        /// </summary>
        /// <param name="evaluation"></param>
        /// <param name="evaluationGroup"></param>
        /// <param name="listItem"></param>
        public static IEvaluationResult GetEvaluationResult(Evaluation evaluation, GroupTrait evaluationGroup, IListItem listItem)
        {
            // Only ListItemScope.Data reads the evaluation-wide result and ignores the group;
            // every other scope is read for the given group.
            if (listItem.Scope == ListItemScope.Data)
            {
                return evaluation.GetOrCalculateResult(listItem);
            }
            else
            {
                return evaluation.GetOrCalculateResult(evaluationGroup, listItem);
            }
        }

        /// <summary>
        /// 行CHと（指定したグループトレィト、指定したリストアイテム）より、Evaluationクラスから結果を取り出す
        /// ListItemScopeがTargetItemの場合、グループトレィトでの絞り込みなし、その他の場合、
        /// 行CHで絞り込み
        /// </summary>
        /// <param name="evaluation"></param>
        /// <param name="row"></param>
        /// <param name="listItem"></param>
        public static IEvaluationResult GetEvaluationResult(Evaluation evaluation, int row, IListItem listItem)
        {
            // Same scope rule as the group overload, but non-Data items are read by row index
            // instead of by group.
            if (listItem.Scope == ListItemScope.Data)
            {
                return evaluation.GetOrCalculateResult(listItem);
            }
            else
            {
                return evaluation.GetOrCalculateResult(row, listItem);
            }
        }

        /// <summary>
        /// プロパティ＞名前を取得する
        /// </summary>
        /// <param name="evaluation"></param>
        /// <returns></returns>
        public static string GetListItemDataName(Evaluation evaluation)
        {
            // Uses the shared ListItemDataName item, whose scope is Data, so the name comes from
            // the evaluation as a whole rather than a row or group.
            StringEvaluationResult result = evaluation.GetOrCalculateResult(ListItemDataName) as StringEvaluationResult;
            if (result != null)
            {
                return result.Value;
            }
            // Any non-string or missing result gives an empty name rather than null.
            return string.Empty;
        }
        /// <summary>
        /// 指定したLineSeriesGroup内に一番小さい値と一番大きい値を探って、座標軸の計算に使う
        /// </summary>
        /// <param name="lineSeries"></param>
        /// <param name="minX"></param>
        /// <param name="maxX"></param>
        /// <param name="minY"></param>
        /// <param name="maxY"></param>
        public static void ExtractLineMinMaxValue(IList<HtLineSeries> lineSeries, ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            //add min max y for Graph Axis
            foreach (var series in lineSeries)
            {
                // Each series is reduced to its own extremes first, then folded into the running
                // ref values; LINQ Min and Max throw InvalidOperationException on a series with no
                // marker points, and Min returns NaN if any coordinate is NaN.
                double currentMinX = series.MarkerPoints.Min((p) => p.Point.X);
                double currentMinY = series.MarkerPoints.Min((p) => p.Point.Y);
                double currentMaxX = series.MarkerPoints.Max((p) => p.Point.X);
                double currentMaxY = series.MarkerPoints.Max((p) => p.Point.Y);

                // The caller's incoming values act as the starting range, so passing the previous
                // extremes widens a range across several calls.
                minX = GraphScaling.GetMinValue(currentMinX, minX);
                minY = GraphScaling.GetMinValue(currentMinY, minY);
                maxX = GraphScaling.GetMaxValue(currentMaxX, maxX);
                maxY = GraphScaling.GetMaxValue(currentMaxY, maxY);
            }
        }

        /// <summary>
        /// Y-only variant: the X range is left untouched, for axes whose X scale is set another
        /// way.
        /// </summary>
        public static void ExtractLineMinMaxValue(IList<HtLineSeries> lineSeries, ref double minY, ref double maxY)
        {
            //add min max y for Graph Axis
            foreach (var series in lineSeries)
            {
                double currentMinY = series.MarkerPoints.Min((p) => p.Point.Y);
                double currentMaxY = series.MarkerPoints.Max((p) => p.Point.Y);

                minY = GraphScaling.GetMinValue(currentMinY, minY);
                maxY = GraphScaling.GetMaxValue(currentMaxY, maxY);
            }
        }

        /// <summary>
        /// X-only counterpart of the Y-only overload; the same empty-series rule applies.
        /// </summary>
        public static void ExtractXLineMinMaxValue(IList<HtLineSeries> lineSeries, ref double minX, ref double maxX)
        {
            //add min max x for Graph Axis
            foreach (var series in lineSeries)
            {
                double currentMinX = series.MarkerPoints.Min((p) => p.Point.X);
                double currentMaxX = series.MarkerPoints.Max((p) => p.Point.X);

                minX = GraphScaling.GetMinValue(currentMinX, minX);
                maxX = GraphScaling.GetMaxValue(currentMaxX, maxX);
            }
        }

        /// <summary>
        /// Constant lines contribute a single value each, folded into min and max the same way as
        /// the point-based overloads; an empty list leaves both unchanged.
        /// </summary>
        public static void ExtractConstantLineMinMaxValue(IList<HtConstantLineSeries> constantLineSeries,ref double min,ref double max)
        {
            foreach (var series in constantLineSeries)
            {
                min = GraphScaling.GetMinValue(series.Point, min);
                max = GraphScaling.GetMaxValue(series.Point, max);
            }
        }

        /// <summary>
        /// Bar series use their bars' points; like the line overloads, a series with no bars throws
        /// from Min.
        /// </summary>
        public static void ExtractLineMinMaxValue(IList<HtBarSeries> barSeries, ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            foreach (var series in barSeries)
            {
                double currentMinX = series.Bars.Min((p) => p.Point.X);
                double currentMinY = series.Bars.Min((p) => p.Point.Y);
                double currentMaxX = series.Bars.Max((p) => p.Point.X);
                double currentMaxY = series.Bars.Max((p) => p.Point.Y);

                minX = GraphScaling.GetMinValue(currentMinX, minX);
                minY = GraphScaling.GetMinValue(currentMinY, minY);
                maxX = GraphScaling.GetMaxValue(currentMaxX, maxX);
                maxY = GraphScaling.GetMaxValue(currentMaxY, maxY);
            }
        }

        /// <summary>
        /// Y-only bar variant, folding just the bar heights into the range.
        /// </summary>
        public static void ExtractLineMinMaxValue(IList<HtBarSeries> barSeries, ref double minY, ref double maxY)
        {
            foreach (var series in barSeries)
            {
                double currentMinY = series.Bars.Min((p) => p.Point.Y);
                double currentMaxY = series.Bars.Max((p) => p.Point.Y);

                minY = GraphScaling.GetMinValue(currentMinY, minY);
                maxY = GraphScaling.GetMaxValue(currentMaxY, maxY);
            }
        }

        /// <summary>
        /// Point series overload, identical in rule to the line series one: per-series extremes
        /// folded into the running values.
        /// </summary>
        public static void ExtractLineMinMaxValue(IList<HtPointSeries> pointSeries, ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            //add min max y for Graph Axis
            foreach (var series in pointSeries)
            {
                double currentMinX = series.MarkerPoints.Min((p) => p.Point.X);
                double currentMinY = series.MarkerPoints.Min((p) => p.Point.Y);
                double currentMaxX = series.MarkerPoints.Max((p) => p.Point.X);
                double currentMaxY = series.MarkerPoints.Max((p) => p.Point.Y);

                minX = GraphScaling.GetMinValue(currentMinX, minX);
                minY = GraphScaling.GetMinValue(currentMinY, minY);
                maxX = GraphScaling.GetMaxValue(currentMaxX, maxX);
                maxY = GraphScaling.GetMaxValue(currentMaxY, maxY);
            }
        }

        /// <summary>
        /// 指定したRangePointSeriesGroup内に一番小さい値と一番大きい値を探って、座標軸の計算に使う
        /// 再度二次下限・上限の幅で比較する
        /// </summary>
        /// <param name="rangePointSeries"></param>
        /// <param name="minX"></param>
        /// <param name="maxX"></param>
        /// <param name="minY"></param>
        /// <param name="maxY"></param>
        public static void ExtractToleranceLineMinMaxValue(IList<HtRangePointSeries> rangePointSeries, ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            // X extremes are taken from every point without filtering NaN, while Y extremes are
            // filtered below.
            foreach (var series in rangePointSeries)
            {
                // An empty Points collection throws InvalidOperationException here, before the
                // NaN-filtered Y checks are reached.
                double currentMinX = series.Points.Min((p) => p.X);
                double currentMaxX = series.Points.Max((p) => p.X);

                minX = GraphScaling.GetMinValue(currentMinX, minX);
                maxX = GraphScaling.GetMaxValue(currentMaxX, maxX);

                // Lower bounds come only from Y1 and upper bounds only from Y2, ignoring NaN
                // entries, so a band drawn with only one side still widens the range on that side.
                IEnumerable<double> minYs = series.Points.Where((p) => !double.IsNaN(p.Y1)).Select((p) => p.Y1);
                IEnumerable<double> maxYs = series.Points.Where((p) => !double.IsNaN(p.Y2)).Select((p) => p.Y2);

                // If every Y1 is NaN the lower bound is left as it was instead of being pushed to
                // NaN.
                if (minYs.Any())
                {
                    double yMin = minYs.Min();
                    minY = GraphScaling.GetMinValue(yMin, minY);
                }

                if (maxYs.Any())
                {
                    double yMax = maxYs.Max();
                    maxY = GraphScaling.GetMaxValue(yMax, maxY);
                }
            }
        }

        /// <summary>
        /// 指定したLineSeriesGroup内に一番小さい値と一番大きい値を探って、座標軸の計算に使う
        /// 再度二次下限・上限の幅で比較する
        /// </summary>
        /// <param name="lineSeries"></param>
        /// <param name="minX"></param>
        /// <param name="maxX"></param>
        /// <param name="minY"></param>
        /// <param name="maxY"></param>
        public static void ExtractToleranceLineMinMaxValue(IList<HtLineSeries> lineSeries, ref double minX, ref double maxX, ref double minY, ref double maxY)
        {
            // Unlike ExtractLineMinMaxValue, both axes are NaN-filtered, so a series with empty or
            // all-NaN points leaves the range unchanged rather than throwing or producing NaN.
            foreach (var series in lineSeries)
            {
                // minXs and minYs hold all non-NaN X and Y coordinates; each feeds both the
                // minimum and maximum for its axis despite the names.
                IEnumerable<double> minXs = series.MarkerPoints.Where((p) => !double.IsNaN(p.Point.X)).Select((p) => p.Point.X);
                IEnumerable<double> minYs = series.MarkerPoints.Where((p) => !double.IsNaN(p.Point.Y)).Select((p) => p.Point.Y);

                // The X range is updated only when at least one X coordinate is a number.
                if (minXs.Any())
                {
                    double xMin = minXs.Min();
                    double xMax = minXs.Max();
                    minX = GraphScaling.GetMinValue(xMin, minX);
                    maxX = GraphScaling.GetMaxValue(xMax, maxX);
                }

                if (minYs.Any())
                {
                    double yMin = minYs.Min();
                    double yMax = minYs.Max();
                    minY = GraphScaling.GetMinValue(yMin, minY);
                    maxY = GraphScaling.GetMaxValue(yMax, maxY);
                }
            }
        }

        /// <summary>
        /// XスケールをYスケールにコピー
        /// </summary>
        /// <param name="axisX"></param>
        /// <param name="scaleX"></param>
        /// <param name="axisY"></param>
        /// <param name="scaleY"></param>
        public static void CopyScaleYFromScaleX(HtAxis axisX, HtScale scaleX, HtAxis axisY, HtScale scaleY)
        {
            // Copies decimal places and the main and sub grid spacings from X to Y; axis limits
            // and other settings are not copied, so the Y range can still differ.
            axisY.DecimalPlace = axisX.DecimalPlace;
            scaleY.MainScale.GridSpacing.CopyFrom(scaleX.MainScale.GridSpacing);
            scaleY.SubScale.GridSpacing.CopyFrom(scaleX.SubScale.GridSpacing);
        }

        /// <summary>
        /// lineSeries(Line,Marker)グループから、Legend文字列とLEGEND線の色、線の種類をもってLegendを作る、HtLegendData図形リストにADDする
        /// </summary>
        /// <param name="lineSeries"></param>
        /// <param name="legendDataList"></param>
        public static void LegendDataListAdd(List<HtLineSeries> lineSeries, List<HtLegendData> legendDataList)
        {
            // Appends, in series order, one legend entry per series that has a visible, non-empty
            // label; the caller's list keeps its earlier entries.
            List<HtLegendData> updateLegendDataList = CreateLegendData(lineSeries);

            if (updateLegendDataList.Any())
            {
                legendDataList.AddRange(updateLegendDataList);
            }
        }

        /// <summary>
        /// pointSeriesグループから、Legend文字列とLEGEND線の色、線の種類をもってLegendを作る、HtLegendData図形リストにADDする
        /// </summary>
        /// <param name="pointSeries"></param>
        /// <param name="legendDataList"></param>
        public static void LegendDataListAdd(List<HtPointSeries> pointSeries, List<HtLegendData> legendDataList)
        {
            // Point series variant; entries carry a marker only, with no line style.
            List<HtLegendData> updateLegendDataList = CreateLegendData(pointSeries);

            if (updateLegendDataList.Any())
            {
                legendDataList.AddRange(updateLegendDataList);
            }
        }

        /// <summary>
        /// barSeriesグループから、Legend文字列とLEGEND線の色、線の種類をもってLegendを作る、HtLegendData図形リストにADDする
        /// </summary>
        /// <param name="barSeries"></param>
        /// <param name="legendDataList"></param>
        public static void LegendDataListAdd(List<HtBarSeries> barSeries, List<HtLegendData> legendDataList)
        {
            // Bar series variant; entries use a square marker in the first bar's color.
            List<HtLegendData> updateLegendDataList = CreateLegendData(barSeries);

            if (updateLegendDataList.Any())
            {
                legendDataList.AddRange(updateLegendDataList);
            }
        }

        /// <summary>
        /// constantLineSeriesグループから、Legend文字列とLEGEND線の色、線の種類をもってLegendを作る、HtLegendData図形リストにADDする
        /// </summary>
        /// <param name="constantLineSeries"></param>
        /// <param name="legendDataList"></param>
        public static void LegendDataListAdd(List<HtConstantLineSeries> constantLineSeries, List<HtLegendData> legendDataList)
        {
            // Constant line variant; entries carry a line style only.
            List<HtLegendData> updateLegendDataList = CreateLegendData(constantLineSeries);

            if (updateLegendDataList.Any())
            {
                legendDataList.AddRange(updateLegendDataList);
            }
        }

        /// <summary>
        /// lineSeriesグループから、Legend文字列とLEGEND線の色、線の種類をもってLegendを作る、HtLegendData図形リストにReturnする
        /// </summary>
        /// <param name="lineSeries"></param>
        public static List<HtLegendData> CreateLegendData(List<HtLineSeries> lineSeries)
        {
            // Returns a new list; series with a hidden label or empty label text are left out, so
            // the result can be shorter than the input.
            List<HtLegendData> legendDataList = new List<HtLegendData>();

            foreach (HtLineSeries line in lineSeries)
            {
                // Visibility and text are both required; a visible label with empty text adds
                // nothing.
                if (line.SeriesLegendLabel.Visible && !string.IsNullOrEmpty(line.SeriesLegendLabel.Text))
                {
                    // The marker style and color come from the first marker point only, so a
                    // series whose points differ is shown by its first point's look.
                    legendDataList.Add(new HtLegendData(
                        line.LineOptions.Style,
                        line.LineOptions.Color,
                        line.MarkerPoints.FirstOrDefault().MarkerStyle,
                        line.MarkerPoints.FirstOrDefault().Color,
                        line.SeriesLegendLabel.Text));
                }
            }

            return legendDataList;
        }

        /// <summary>
        /// pointSeriesグループから、Legend文字列とLEGEND線の色、線の種類をもってLegendを作る、HtLegendData図形リストにReturnする
        /// </summary>
        /// <param name="pointSeries"></param>
        public static List<HtLegendData> CreateLegendData(List<HtPointSeries> pointSeries)
        {
            // Marker-only legend entries built from each point series with a visible, non-empty
            // label.
            List<HtLegendData> legendDataList = new List<HtLegendData>();

            foreach (HtPointSeries point in pointSeries)
            {
                if (point.SeriesLegendLabel.Visible && !string.IsNullOrEmpty(point.SeriesLegendLabel.Text))
                {
                    // The first marker point alone supplies the legend marker and color.
                    legendDataList.Add(new HtLegendData(
                        point.MarkerPoints.FirstOrDefault().MarkerStyle,
                        point.MarkerPoints.FirstOrDefault().Color,
                        point.SeriesLegendLabel.Text));
                }
            }

            return legendDataList;
        }

        /// <summary>
        /// barSeriesグループから、Legend文字列とLEGEND線の色、線の種類をもってLegendを作る、HtLegendData図形リストにReturnする
        /// </summary>
        /// <param name="barSeries"></param>
        public static List<HtLegendData> CreateLegendData(List<HtBarSeries> barSeries)
        {
            // Legend entries for bar series, using the same visibility and text test as the other
            // overloads.
            List<HtLegendData> legendDataList = new List<HtLegendData>();

            foreach (HtBarSeries bar in barSeries)
            {
                if (bar.SeriesLegendLabel.Visible && !string.IsNullOrEmpty(bar.SeriesLegendLabel.Text))
                {
                    // Bars have no marker style of their own, so a square stands in for every bar
                    // series, colored like the first bar.
                    legendDataList.Add(new HtLegendData(
                        HtMarkerStyle.Square,
						bar.Bars.FirstOrDefault().Color,
                        bar.SeriesLegendLabel.Text));
                }
            }

            return legendDataList;
        }

        /// <summary>
        /// constantLineSeriesグループから、Legend文字列とLEGEND線の色、線の種類をもってLegendを作る、HtLegendDataListにReturnする
        /// </summary>
        /// <param name="constantLineSeries"></param>
        public static List<HtLegendData> CreateLegendData(List<HtConstantLineSeries> constantLineSeries)
        {
            // Line-only legend entries for constant line series with a visible, non-empty label.
            List<HtLegendData> legendDataList = new List<HtLegendData>();

            foreach (HtConstantLineSeries constantLine in constantLineSeries)
            {
                if (constantLine.SeriesLegendLabel.Visible && !string.IsNullOrEmpty(constantLine.SeriesLegendLabel.Text))
                {
                    // Only line style, line color and text are passed; constant lines have no
                    // marker.
                    legendDataList.Add(new HtLegendData(
                        constantLine.LineOptions.Style,
                        constantLine.LineOptions.Color,
                        constantLine.SeriesLegendLabel.Text));
                }
            }
            return legendDataList;
        }

        /// <summary>
        /// Legend文字列をもってデータ名を作る
        /// </summary>
        /// <param name="legendVisible">凡例を表示</param>
        /// <param name="groupName"></param>
        /// <param name="dataName"></param>
        /// <param name="observationConditionString"></param>
        /// <returns></returns>
        public static string GetLegendText(bool legendVisible, string groupName, string dataName, string observationConditionString)
        {
            // A hidden legend or an empty data name gives an empty string, whatever the group and
            // condition are.
            if (!legendVisible || string.IsNullOrEmpty(dataName))
            {
                return string.Empty;
            }
            else
            {
                // Without a condition the result is "group data", or just "data" when the group is
                // empty, through the two-part GetLegendText.
                if(string.IsNullOrEmpty(observationConditionString))
                {
                    return GetLegendText(groupName, dataName);
                }
                else
                {
                    // With a condition but no group, the condition takes the group's place, for
                    // example "Cond Sample".
                    if (string.IsNullOrEmpty(groupName))
                    {
                        return GetLegendText(observationConditionString, dataName);
                    }
                    else
                    {
                        // All three parts joined by single spaces in the order condition, group,
                        // data, for example "Cond CH1 Sample".
                        return observationConditionString + " " + groupName + " " + dataName;
                    }
                }
            }
        }

        /// <summary>
        /// 観察条件数が複数の場合、Legend用観察条件文字列を返す
        /// </summary>
        /// <param name="observationTotalCount"></param>
        /// <param name="currentObservation"></param>
        /// <returns></returns>
        public static string GetObservationLegendString(int observationTotalCount, ObservationConditionItem currentObservation)
        {
            // With one or no conditions, including zero or negative counts, the legend carries no
            // condition text, so single-condition graphs show just group and data.
            if (observationTotalCount <= 1)
            {
                return string.Empty;
            }
            else
            {
                // Only here is the condition's display string used; currentObservation must be
                // non-null on this path.
                return currentObservation.DispString();
            }
        }

        /// <summary>
        /// Adds at most one entry to the caller's list: only when the target has tolerances for
        /// evaluationGroup and the list item has an enabled limit; the entry is labeled with
        /// dispGroup, not evaluationGroup.
        /// </summary>
        public static void GetToleranceData(
            Target target,
            GroupTrait evaluationGroup,
            GroupTrait dispGroup,
            IListItem listItem,
            ref IList<GroupedToleranceData> toleranceDataList)
        {
            BankTolerance groupTolerances;
            // Tolerances are looked up by the evaluation group, while the stored entry uses the
            // display group, so the two groups must correspond to the same channel.
            if (target.Tolerances.TryGetValue(evaluationGroup, out groupTolerances))
            {
                double lower;
                double upper;
                double warningLower;
                double warningUpper;
                double warningLowerLevel;
                double warningUpperLevel;
                // Values that were not found arrive as NaN and are passed on as NaN in the new
                // entry.
                if (TryGetUpperLowerTolerance(
                    groupTolerances,
                    listItem,
                    out lower,
                    out upper,
                    out warningLower,
                    out warningUpper,
                    out warningLowerLevel,
                    out warningUpperLevel))
                {
                    toleranceDataList.Add(new GroupedToleranceData(dispGroup, lower, upper, warningLower, warningUpper, warningLowerLevel, warningUpperLevel));
                }
            }
        }

        /// <summary>
        /// リストアイテムに公差値と警告値を取る
        /// </summary>
        /// <param name="bankTolerance"></param>
        /// <param name="listItem"></param>
        /// <param name="upper"></param>
        /// <param name="lower"></param>
        /// <param name="warningUpper"></param>
        /// <param name="warningLower"></param>
        /// <param name="warningLowerLevel"></param>
        /// <param name="warningUpperLevel"></param>
        /// <returns></returns>
        public static bool TryGetUpperLowerTolerance(
            BankTolerance bankTolerance,
            IListItem listItem,
            out double lower,
            out double upper,
            out double warningLower,
            out double warningUpper,
            out double warningLowerLevel,
            out double warningUpperLevel)
        {
            // All six outputs start as NaN; NaN is how later code tells an absent limit or warning
            // from a real one.
            lower = double.NaN;
            upper = double.NaN;
            warningLower = double.NaN;
            warningUpper = double.NaN;
            warningLowerLevel = double.NaN;
            warningUpperLevel = double.NaN;

            // The result is true when either side has a limit, so a one-sided tolerance still
            // counts as found.
            bool isUpperFound = false;
            bool isLowerFound = false;

            ITolerance tolerance;
            // A list item with no tolerance entry in the bank returns false with everything NaN.
            if (!bankTolerance.Tolerances.TryGetValue(listItem, out tolerance))
            {
                return false;
            }

            // Two tolerance kinds are handled; any other kind found in the bank leaves both flags
            // false and returns false.
            UpperLowerTolerance upperLowerTolerance = tolerance as UpperLowerTolerance;
            if (upperLowerTolerance != null)
            {
                double warningLevel;
                UpperLowerToleranceWarningValue(
                    upperLowerTolerance,
                    out upper,
                    out lower,
                    out warningUpper,
                    out warningLower,
                    out warningLevel,
                    out isUpperFound,
                    out isLowerFound);

                // The upper-lower form has one warning level, copied to both sides.
                warningUpperLevel = warningLevel;
                warningLowerLevel = warningLevel;
            }
            else
            {
                // A norm tolerance has only an upper side, so lower, warningLower and
                // warningLowerLevel stay NaN.
                NormTolerance normTolerance = tolerance as NormTolerance;
                if (normTolerance != null)
                {
                    double warningLevel;
                    NormToleranceWarningValue(
                    normTolerance,
                    out upper,
                    out warningUpper,
                    out warningLevel,
                    out isUpperFound);
                    // Only the upper level is set for a norm tolerance; the lower level stays NaN.
                    warningUpperLevel = warningLevel;
                }
            }

            // For example, an upper-lower tolerance with only Upper enabled gives true with lower
            // still NaN.
            return (isUpperFound || isLowerFound);
        }

        /// <summary>
        /// ツリービュー選択ノードより、公差と警告が割って、公差と警告を取る（Graphと一致運用しなけれればならない
        /// </summary>
        /// <param name="toleranceItem"></param>
        /// <param name="warningItem"></param>
        /// <param name="isUpper"></param>
        /// <param name="toleranceValue"></param>
        /// <param name="warningValue"></param>
        /// <param name="warningLevel"></param>
        /// <returns></returns>
        public static bool TryGetToleranceValue(
            IToleranceItem toleranceItem,
            IToleranceWarningItem warningItem,
            bool isUpper,
            out double toleranceValue,
            out double warningValue,
            out double warningLevel)
        {
            // All outputs start as NaN, so a disabled tolerance returns false with three NaNs.
            toleranceValue = double.NaN;
            warningValue = double.NaN;
            warningLevel = double.NaN;
            // A disabled tolerance item makes the whole lookup fail, whatever the warning item
            // holds.
            if (!toleranceItem.Enabled)
            {
                return false;
            }

            // The limit is reported even when the warning item is disabled; in that case
            // warningValue and warningLevel stay NaN and the method still returns true.
            toleranceValue = toleranceItem.Value;
            // The sign of the limit and the side decide whether the warning factor multiplies or
            // divides.
            if (warningItem.Enabled)
            {
                // 警告Higher
                if (isUpper && toleranceValue > 0)
                {
                    // Upper side with a positive limit: the limit is scaled by the factor, for
                    // example 2 with factor 0.8 gives 1.6.
                    warningValue = CalcMultiplication(toleranceValue, warningItem.Value);
                    // 警告Higher
                }
                else if (isUpper && toleranceValue < 0)
                {
                    // Upper side with a negative limit divides instead, for example -2 with factor
                    // 0.8 gives -2.5; a factor of 0 gives 0 through CalcDivision.
                    warningValue = CalcDivision(toleranceValue, warningItem.Value);
                    // 警告Lower
                }
                else if (!isUpper && toleranceValue > 0)
                {
                    // Lower side with a positive limit divides, for example 2 with factor 0.8
                    // gives 2.5.
                    warningValue = CalcDivision(toleranceValue, warningItem.Value);
                    // 警告Lower
                }
                else if (!isUpper && toleranceValue < 0)
                {
                    // Lower side with a negative limit multiplies, for example -2 with factor 0.8
                    // gives -1.6.
                    warningValue = CalcMultiplication(toleranceValue, warningItem.Value);
                }
                // 公差値が0の場合
                else
                {
                    // Reached when the limit is exactly 0 on either side; a NaN limit also fails
                    // every comparison above and lands here with warning 0.
                    warningValue = 0;
                }
                // The level is the raw factor, set whenever the warning item is enabled, including
                // the zero-limit case.
                warningLevel = warningItem.Value;
            }
            return true;
        }
        
        /// <summary>
        /// 掛け算
        /// </summary>
        /// <param name="tolerance"></param>
        /// <param name="warning"></param>
        /// <returns></returns>
        private static double CalcMultiplication(double tolerance, double warning)
        {
            // Plain product; NaN or infinite inputs pass through unchanged.
            return tolerance * warning;
        }

        /// <summary>
        /// 割り算
        /// </summary>
        /// <param name="tolerance"></param>
        /// <param name="warning"></param>
        /// <returns></returns>
        private static double CalcDivision(double tolerance, double warning)
        {
            // A zero factor returns 0 instead of dividing, so callers never get an infinity from
            // this helper.
            if (warning == 0)
            {
                return 0;
            }
            return tolerance / warning;
        }

        /// <summary>
        /// 差と絶対値の二リストアイテムを警告と公差に変換して返す
        /// </summary>
        /// <param name="tolerance"></param>
        /// <param name="upperLimitValue"></param>
        /// <param name="lowerLimitValue"></param>
        /// <param name="upperWarningValue"></param>
        /// <param name="lowerWarningValue"></param>
        /// <param name="warningLevel"></param>
        /// <param name="isUpperDataFound"></param>
        /// <param name="isLowerDataFound"></param>
        private static void UpperLowerToleranceWarningValue(
            UpperLowerTolerance tolerance,
            out double upperLimitValue,
            out double lowerLimitValue,
            out double upperWarningValue,
            out double lowerWarningValue,
            out double warningLevel,
            out bool isUpperDataFound,
            out bool isLowerDataFound)
        {
            // Every output starts as NaN or false, so the early returns below leave a clear
            // no-data result.
            upperLimitValue = double.NaN;
            lowerLimitValue = double.NaN;
            upperWarningValue = double.NaN;
            lowerWarningValue = double.NaN;
            warningLevel = double.NaN;
            isUpperDataFound = false;
            isLowerDataFound = false;

            // With both sides disabled nothing is found and both flags stay false.
            if (!tolerance.Upper.Enabled && !tolerance.Lower.Enabled)
            {
                return;
            }

            // Both limits are reported as soon as both sides are enabled; the warning lines below
            // are optional extras.
            if (tolerance.Upper.Enabled && tolerance.Lower.Enabled)
            {
                upperLimitValue = tolerance.Upper.Value;
                lowerLimitValue = tolerance.Lower.Value;

                isUpperDataFound = true;
                isLowerDataFound = true;

                // A disabled warning leaves both warning values and the level NaN while the limits
                // stay valid.
                if (!tolerance.Warning.Enabled)
                {
                    return;
                }

                // If neither side is editable, no warning is computed and warningLevel also stays
                // NaN.
                if (!tolerance.Upper.CanEdit && !tolerance.Lower.CanEdit)
                {
                    return;
                }

                // A target strictly between the limits makes each warning line sit a share of the
                // way from its limit toward the target; a target on or outside a limit, or
                // disabled, falls through to the symmetric rule below.
                if (tolerance.Target.Enabled && tolerance.Lower.Value < tolerance.Target.Value && tolerance.Target.Value < tolerance.Upper.Value)
                {
                    if (tolerance.Upper.CanEdit)
                    {
                        // Upper 10, target 4, warning 0.8 gives 10 - (10 - 4) * 0.2 = 8.8, so a
                        // higher factor moves the line closer to the limit.
                        upperWarningValue = tolerance.Upper.Value - (tolerance.Upper.Value - tolerance.Target.Value) * (1 - tolerance.Warning.Value);
                    }

                    if (tolerance.Lower.CanEdit)
                    {
                        // Lower 0, target 4, warning 0.8 gives 0 + (4 - 0) * 0.2 = 0.8.
                        lowerWarningValue = tolerance.Lower.Value + (tolerance.Target.Value - tolerance.Lower.Value) * (1 - tolerance.Warning.Value);
                    }
                }
                else
                {
                    if (tolerance.Upper.CanEdit)
                    {
                        // Without a usable target, half of the span is shared out: upper 10, lower
                        // 0, warning 0.8 gives 10 - 10 * 0.2 / 2 = 9.
                        upperWarningValue = tolerance.Upper.Value - (tolerance.Upper.Value - tolerance.Lower.Value) * (1 - tolerance.Warning.Value) / 2.0;
                    }

                    if (tolerance.Lower.CanEdit)
                    {
                        // Same span rule on the lower side: 0 + 10 * 0.2 / 2 = 1 for the same
                        // numbers.
                        lowerWarningValue = tolerance.Lower.Value + (tolerance.Upper.Value - tolerance.Lower.Value) * (1 - tolerance.Warning.Value) / 2.0;
                    }
                }

                // Set whenever this point is reached, even if only one side was editable and the
                // other warning value stayed NaN.
                warningLevel = tolerance.Warning.Value;
            }
            else if (tolerance.Upper.Enabled && !tolerance.Lower.Enabled)
            {
                // One-sided upper tolerance: only the upper limit is reported, with no warning
                // line and the level left NaN.
                upperLimitValue = tolerance.Upper.Value;
                isUpperDataFound = true;
                isLowerDataFound = false;
            }
            else
            {
                // Only the lower side is enabled here, since both other cases were handled above;
                // no warning is computed for it.
                lowerLimitValue = tolerance.Lower.Value;
                isUpperDataFound = false;
                isLowerDataFound = true;
            }
        }

        /// <summary>
        /// 絶対値のリストアイテムを警告と公差に変換して返す
        /// </summary>
        /// <param name="tolerance"></param>
        /// <param name="upperLimitValue"></param>
        /// <param name="upperWarningValue"></param>
        /// <param name="warningLevel"></param>
        /// <param name="isUpperDataFound"></param>
        public static void NormToleranceWarningValue(
            NormTolerance tolerance,
            out double upperLimitValue,
            out double upperWarningValue,
            out double warningLevel,
            out bool isUpperDataFound)
        {
            // All outputs start as NaN or false so the early returns give a clear no-data result.
            upperLimitValue = double.NaN;
            upperWarningValue = double.NaN;
            warningLevel = double.NaN;
            isUpperDataFound = false;

            // A disabled distance means no limit at all, and the warning is not considered.
            if (!tolerance.Distance.Enabled)
            {
                return;
            }

            // The distance is treated as an upper limit only; a norm tolerance has no lower side.
            upperLimitValue = tolerance.Distance.Value;
            isUpperDataFound = true;

            // A disabled warning keeps the limit but leaves the warning value and level NaN.
            if (!tolerance.Warning.Enabled)
            {
                return;
            }

            // The warning line is the distance scaled by the factor, for example distance 5 and
            // warning 0.8 give 4.
            upperWarningValue = tolerance.Distance.Value * tolerance.Warning.Value;
            warningLevel = tolerance.Warning.Value;
        }

        /// <summary>
        /// 指定したDataTreeNodeより、MasterTargetを探す
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static IDataTreeNode GetMaterTargetData(IDataTreeNode node)
        {
            // A node without an evaluation returns null before its type or parent is read.
            if (!node.HasEvaluation)
            {
                return null;
            }

            // Checks at most two levels up: the node itself, its parent, or its grandparent when
            // the parent is a working target.
            if (node.NodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID)
            {
                return node;
            }
            else if (node.Parent.HasEvaluation)
            {
                // The parent is examined only when it also has an evaluation; otherwise the method
                // returns null.
                IDataTreeNode parentNode = node.Parent;
                if (parentNode.NodeType == DataTreeNodeTypeID.MasterTargetEvaluationNodeID)
                {
                    return parentNode;
                }
                else if (parentNode.NodeType == DataTreeNodeTypeID.WorkingTargetEvaluationNodeID)
                {
                    // A working target sits under its master, so the grandparent of the starting
                    // node is returned.
                    return parentNode.Parent;
                }
            }

            // Reached by nodes whose parent is neither a master nor a working target, such as a
            // plain target evaluation node.
            return null;
        }

        /// <summary>
        /// 指定したDataTreeNodeより、TargetEvaluationNodeを探す
        /// </summary>
        /// <param name="node"></param>
        /// <returns></returns>
        public static IDataTreeNode GetTargetData(IDataTreeNode node)
        {
            // Nodes without an evaluation return null.
            if (!node.HasEvaluation)
            {
                return null;
            }

            // 評価ノードの場合、親ノードを返す
            if (node.NodeType == DataTreeNodeTypeID.EvaluationNodeID)
            {
                // An evaluation node is stepped up to its parent, assumed here to be its target
                // node; any other node with an evaluation is returned as it is.
                return node.Parent;
            }
            return node;
        }

        /// <summary>
        /// Sets errmsg to a message resource key, or leaves it empty when the manual values are
        /// acceptable; checks run only for the limits the user set by hand.
        /// </summary>
        public static void ValidateAxisProperty(bool minAuto, bool maxAuto, bool mainScaleAuto, object minManualValueSpinEdit, object maxManualValueSpinEdit, object mainManualValueSpinEdit, out string errmsg)
        {
            errmsg = string.Empty;

            double minManualValue = Convert.ToDouble(minManualValueSpinEdit);
            double maxManualValue = Convert.ToDouble(maxManualValueSpinEdit);
            double mainManualValue = Convert.ToDouble(mainManualValueSpinEdit);

            // Both limits manual and min not below max fails, for example min 10 and max 10.
            if (!minAuto && !maxAuto && minManualValue >= maxManualValue)
            {
                errmsg = "MsgMinMaxLimit";
                return;
            }

            // The grid spacing is checked only when it and both limits are manual; min below max
            // is already known here.
            if (!mainScaleAuto && !minAuto && !maxAuto)
            {
                // 目盛線間隔がScale範囲の符号なし絶対値より大きい場合は入力が無効となる
                double scalesize = maxManualValue - minManualValue;
                // For example min 0, max 10 and spacing 12 fail because 12 is wider than the whole
                // 10-unit range, while spacing 10 passes.
                if (mainManualValue > Math.Abs(scalesize))
                {
                    errmsg = "MsgMajorGridRange";
                    return;
                }
            }
        }

        /// <summary>
        /// Variant for an axis whose minimum is always fixed: the minimum is never automatic, so
        /// only maxAuto and mainScaleAuto gate the checks.
        /// </summary>
        public static void ValidateAxisPropertyForMinFixed(bool maxAuto, bool mainScaleAuto, object minManualValueSpinEdit, object maxManualValueSpinEdit, object mainManualValueSpinEdit, out string errmsg)
        {
            errmsg = string.Empty;

            double minManualValue = Convert.ToDouble(minManualValueSpinEdit);
            double maxManualValue = Convert.ToDouble(maxManualValueSpinEdit);
            double mainManualValue = Convert.ToDouble(mainManualValueSpinEdit);

            // Same min-below-max rule, applied whenever the maximum is manual.
            if (!maxAuto && minManualValue >= maxManualValue)
            {
                errmsg = "MsgMinMaxLimit";
                return;
            }

            // Same spacing-versus-range rule as ValidateAxisProperty, but reported under a
            // different message key.
            if (!mainScaleAuto && !maxAuto)
            {
                double scalesize = maxManualValue;
                scalesize -= minManualValue;
                if (mainManualValue > Math.Abs(scalesize))
                {
                    errmsg = "MsgExceedMajorGridRange";
                    return;
                }
            }
        }

        /// <summary>
        /// Checks a manual grid spacing against bounds derived from a width value, setting errmsg
        /// to a translated, formatted message when it falls outside them.
        /// </summary>
        public static void ValidateAxisMainScaleProperty(bool widthMaxAuto, bool mainScaleAuto, object widthMaxValueSpinEdit, object mainManualValueSpinEdit, out string errmsg)
        {
            errmsg = string.Empty;

            double widthMaxValue = Convert.ToDouble(widthMaxValueSpinEdit);
            double mainManualValue = Convert.ToDouble(mainManualValueSpinEdit);

            // The allowed spacing runs from one hundredth of twice the width up to twice the
            // width; width 5 gives max 10 and min 0.1.
            double max = widthMaxValue * 2;
            // Rounded to four decimals away from zero, so width 0.003 gives 0.006 / 100 = 0.00006,
            // which rounds up to 0.0001.
            double min = Math.Round(max / 100.0, 4, MidpointRounding.AwayFromZero);

            // Don't allow less than 0.0001
            min = min < 0.0001 ? 0.0001 : min;

            // The range check applies only when both the width and the spacing are manual.
            if (!widthMaxAuto && !mainScaleAuto)
            {
                // Both ends are inclusive; with width 0, max becomes 0 and min is raised to
                // 0.0001, so every spacing is rejected.
                if (max < mainManualValue || min > mainManualValue) 
                {
                    // Unlike the other validators, this one returns translated text with the
                    // bounds filled in rather than a bare key.
                    errmsg = string.Format(TheGlobalization.Default.T("MsgNumLimitWithinRangeXY"), min, max);
                    return;
                }
            }
        }

        /// <summary>
        /// 観察条件定義ON数を返す
        /// </summary>
        /// <param name="observationConditionList"></param>
        /// <returns></returns>
        public static int GetAvailableObservationConditionListCount(IReadOnlyList<MultiObservationConditionItem> observationConditionList)
        {
            // Counts only items whose IsObservationCondition is true, so the undefined item from
            // UndefinedMultiObservationConditionItem is not counted.
            return observationConditionList.Count(o => o.IsObservationCondition);
        }

        /// <summary>
        ///　観察条件の数より、凡例の最大表示数を計算する
        /// </summary>
        /// <param name="observationMaxCount">観察条件の数</param>
        /// <returns></returns>
        public static int GetAvailabLelegendMaxCount(int observationMaxCount)
        {
            // Integer division of LegendDataMaxCount: 3 conditions give 30 / 3 = 10 entries each
            // and 4 give 7; a count of 0 throws DivideByZeroException.
            return LegendDataMaxCount / observationMaxCount;
        }

        /// <summary>
        /// 利用可能な観察条件の数によって、データ点編集タイトルを変更する
        /// </summary>
        /// <param name="observationCount"></param>
        /// <param name="observation"></param>
        /// <returns></returns>
        public static string GetObservationTitleString(int observationCount, MultiObservationConditionItem observation)
        {
            // Starts empty so an unhandled count still produces a bracketed suffix below.
            string observationTitle = string.Empty;

            // 観察条件なしの場合
            if (observationCount == 0)
            {
                observationTitle = TheGlobalization.Default.T("DataNumberTitle");
            }
            // 観察条件１数の場合
            else if (observationCount == 1)
            {
                observationTitle = TheGlobalization.Default.T("DataNumberWithCondSingleTitle");
            }
            // 観察条件２数の場合
            else if (observationCount == 2)
            {
                observationTitle = TheGlobalization.Default.T("DataNumberWithCondMultiTitle");
            }
            else
            {
                // Counts above two, or negative ones, reach the assertion and keep the empty
                // title.
                WelrevelAssert.Assert(false, "GetObservationTitleString", "observationCount value is wrong.", 1654);
            }

            // The condition is always appended in brackets with a trailing space, for example a
            // count of 1 gives the translated single-condition title followed by " [" + display
            // string + "] ".
            return observationTitle + " [" + observation.DispString() + "] ";
        }

        /// <summary>
        /// Mutable pair of a group and one numeric value; both properties can be reassigned after
        /// construction.
        /// </summary>
        public class GroupedItemValue
        {
            #region Define

            private GroupTrait _groupTrait;
            private double _value;

            #endregion Define

            #region Property

            public GroupTrait GroupTrait
            {
                get { return _groupTrait; }
                set { _groupTrait = value; }
            }

            public double Value
            {
                get { return _value; }
                set { _value = value; }
            }

            #endregion Property

            #region Methode

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="groupTrait"></param>
            /// <param name="value"></param>
            public GroupedItemValue(GroupTrait groupTrait, double value)
            {
                GroupTrait = groupTrait;
                Value = value;
            }

            #endregion Methode
        }

        /// <summary>
        /// GroupTrait毎で、リストアイテム（key:リストアイテムID、value:リストアイテムの値)値保存する
        /// </summary>
        public class GroupedListItemData
        {
            #region Define

            private readonly GroupTrait _groupTrait;
            private readonly string _dataName;
            /// <summary>
            /// Keyed by list item Id; GetGroupedListItemData fills one value for every requested
            /// item.
            /// </summary>
            private readonly IDictionary<int, double> _values;

            #endregion Define

            #region Property

            public GroupTrait GroupTrait
            {
                get { return _groupTrait; }
            }

            public string DataName
            {
                get { return _dataName; }
            }

            /// <summary>
            /// 値を取得
            /// </summary>
            public IDictionary<int, double> Values
            {
                get { return _values; }
            }

            #endregion Property

            #region Methode

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="groupTrait"></param>
            /// <param name="dataName"></param>
            /// <param name="values"></param>
            public GroupedListItemData(GroupTrait groupTrait, string dataName, IDictionary<int, double> values)
            {
                _groupTrait = groupTrait;
                _dataName = dataName;
                // The dictionary is stored by reference, so later changes made through the
                // caller's dictionary or through Values are seen by every holder of this object.
                _values = values;
            }

            #endregion Methode
        }

        /// <summary>
        /// Immutable pairing of a group with per-list-item tolerance data; the dictionary itself is
        /// held by reference and can still change.
        /// </summary>
        public class GroupedToleranceListItemData
        {
            #region Define

            private readonly GroupTrait _groupTrait;
            private readonly IDictionary<IListItem, ToleranceData> _toleranceValues;

            #endregion Define

            #region Property

            public GroupTrait GroupTrait
            {
                get { return _groupTrait; }
            }

            public IDictionary<IListItem, ToleranceData> ToleranceValues
            {
                get { return _toleranceValues; }
            }

            #endregion Property

            #region Methode

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="groupTrait"></param>
            /// <param name="toleranceValues"></param>
            public GroupedToleranceListItemData(GroupTrait groupTrait, IDictionary<IListItem, ToleranceData> toleranceValues)
            {
                _groupTrait = groupTrait;
                _toleranceValues = toleranceValues;
            }

            #endregion Methode
        }

        /// <summary>
        /// Immutable set of limits, warning lines and warning levels; NaN in a field means that
        /// value is absent, matching how the tolerance helpers report missing data.
        /// </summary>
        public class ToleranceData
        {
            #region Define

            private readonly double _lowerLimit;
            private readonly double _upperLimit;
            private readonly double _lowerWarning;
            private readonly double _upperWarning;
            private readonly double _lowerWarningLevel;
            private readonly double _upperWarningLevel;

            #endregion Define

            #region Property

            public double LowerLimit
            {
                get { return _lowerLimit; }
            }

            public double UpperLimit
            {
                get { return _upperLimit; }
            }

            public double LowerWarning
            {
                get { return _lowerWarning; }
            }

            public double UpperWarning
            {
                get { return _upperWarning; }
            }

            public double LowerWarningLevel
            {
                get { return _lowerWarningLevel; }
            }

            public double UpperWarningLevel
            {
                get { return _upperWarningLevel; }
            }

            #endregion Property

            #region Methode

            /// <summary>
            /// コンストラクタ
            /// </summary>
            public ToleranceData() : this(double.NaN, double.NaN, double.NaN, double.NaN, double.NaN, double.NaN) { }
            
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="lowerLimit"></param>
            /// <param name="upperLimit"></param>
            /// <param name="lowerWarning"></param>
            /// <param name="upperWarning"></param>
            /// <param name="lowerWarningLevel"></param>
            /// <param name="upperWarningLevel"></param>
            public ToleranceData(double lowerLimit, double upperLimit, double lowerWarning, double upperWarning, double lowerWarningLevel = double.NaN, double upperWarningLevel = double.NaN)
            {
                // The level arguments default to NaN, so callers that pass only limits and
                // warnings get no warning levels.
                _lowerLimit = lowerLimit;
                _upperLimit = upperLimit;
                _lowerWarning = lowerWarning;
                _upperWarning = upperWarning;
                _lowerWarningLevel = lowerWarningLevel;
                _upperWarningLevel = upperWarningLevel;
            }
            
            #endregion Methode
        }

        /// <summary>
        /// GroupTrait毎で、リストアイテム（公差値・警告値）値を保存する
        /// </summary>
        public class GroupedToleranceData
        {
            #region Define
            private readonly GroupTrait _groupTrait;
            private readonly ToleranceData _toleranceData;

            #endregion Define

            #region Property

            public GroupTrait GroupTrait
            {
                get { return _groupTrait; }
            }

            public ToleranceData ToleranceData
            {
                get { return _toleranceData; }
            }

            #endregion Property

            #region Methode

            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="groupTrait"></param>
            /// <param name="lowerLimit"></param>
            /// <param name="upperLimit"></param>
            /// <param name="lowerWarning"></param>
            /// <param name="upperWarning"></param>
            /// <param name="lowerWarningLevel"></param>
            /// <param name="upperWarningLevel"></param>
            public GroupedToleranceData(GroupTrait groupTrait, double lowerLimit, double upperLimit, double lowerWarning, double upperWarning, double lowerWarningLevel = double.NaN, double upperWarningLevel = double.NaN)
            {
                _groupTrait = groupTrait;
                // The values are wrapped in a new ToleranceData, so the group and its tolerance
                // lines travel as one object through GetToleranceData.
                _toleranceData = new ToleranceData(lowerLimit, upperLimit, lowerWarning, upperWarning, lowerWarningLevel, upperWarningLevel);
            }

            #endregion Methode
        }

        /// <summary>
        /// Validation entry pairing a translated page title with a validate delegate.
        /// </summary>
        public class ValidationInfo : IValidationInfo
        {
            #region Define

            private readonly string _id;
            private readonly Validate _validate;

            #endregion Define

            #region Property

            public string Id
            {
                get { return _id; }
            }

            public Validate Validate
            {
                get { return _validate; }
            }

            #endregion Property

            #region Methode

            public ValidationInfo(string page, Validate validate)
            {
                // Id holds the translated text of the page key, not the key itself, so it changes
                // with the active language.
                _id = TheGlobalization.Default.T(page);
                _validate = validate;
            }

            #endregion Methode
        }

        #endregion Methode
    }
}
