/*
 * Chooses and builds the editor view model that matches the runtime type of a tolerance. Each
 * input cell gets additional info properties built from the same list item and attached-item
 * table. Ellipse editors additionally receive the tolerance's ellipse item after construction.
 * Results for a fixed set of list item ids are wrapped in the shared-bank editor.
 * CreateRepresentativeBankTolerance is Create plus marking such a wrapper for display.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    /// <summary>
    /// Toleranceを表示するEditor
    /// </summary>
    public class ToleranceEditorViewModelFactory
    {
        public IListItem ListItem
        {
            get { return _item; }
        }

        public ITolerance Tolerance
        {
            get { return _tolerance; }
        }

        private readonly IListItem _item;
        private readonly ITolerance _tolerance;

        public ToleranceEditorViewModelFactory(IListItem listItem, ITolerance tolerance)
        {
            _item = listItem;
            _tolerance = tolerance;
        }
        /// <summary>
        /// ToleranceのViewModelを作って返します。
        /// 楕円座標が入ってる場合はUpdateEllipseParamで
        /// さらに値を入れこんでください．
        /// </summary>
        /// <param name="toleranceAttachedItemTable"></param>
        /// <returns></returns>
        public IToleranceEditorViewModel Create(
            Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
        {
            IToleranceEditorViewModel result;
            // The switch matches on the runtime type; any tolerance type not listed ends in the
            // default branch.
            switch (Tolerance)
            {
                // Lower and upper each get their own input cell, carrying the enabled flag, value
                // and CanEdit of their limit.
                case UpperLowerTolerance upperLower:
                {
                    //状態復元表示用のレンジを調整
                    var lower = CreateToleranceInputItem(upperLower.Lower.Enabled, upperLower.Lower.Value,
                        upperLower.Lower.CanEdit, toleranceAttachedItemTable);
                    var upper = CreateToleranceInputItem(upperLower.Upper.Enabled, upperLower.Upper.Value,
                        upperLower.Upper.CanEdit, toleranceAttachedItemTable);
                    // The constructor takes lower before upper, the reverse of the order in the
                    // property names.
                    result = new UpperLowerToleranceEditorViewModel(ListItem, lower, upper);
                    break;
                }
                case NormTolerance norm:
                {
                    var distance = CreateToleranceInputItem(norm.Distance.Enabled, norm.Distance.Value,
                        norm.Distance.CanEdit,
                        toleranceAttachedItemTable);
                    result = new NormToleranceEditorViewModel(ListItem, distance);
                    break;
                }
                // A null tolerance needs no input cell.
                case NullTolerance _:
                    result = new NullToleranceEditorViewModel(ListItem);
                    break;
                case EllipseTolerance ellipse:
                {
                    //スピンボタンのプロジェクト変更がないので、0を入力
                    var cell = CreateToleranceInputItem(ellipse.EllipseItem.Enabled, 0,
                        ellipse.EllipseItem.CanEdit,
                        toleranceAttachedItemTable);
                    // The ellipse editor's constructor copies the list item's ellipsoid parameter
                    // first.
                    var vm = new EllipseToleranceEditorViewModel(ListItem, cell);
                    result = vm;
                    // This item then replaces the values the constructor copied, and it sets
                    // IsParameterSet or forces the cell off.
                    vm.UpdateEllipseItem(ellipse.EllipseItem as ToleranceEllipseItem);
                    break;
                }
                default:
                    // Raised with no message for a tolerance type the switch does not handle.
                    throw new ArgumentException();
            }
            // Wrapping happens after the type switch, so any editor type, including the null
            // editor, can end up inside the wrapper.
            if (IsSameTolerance(ListItem.Id))
            {
                result = new SameToleranceAsOtherBankEditorViewModel(result, ListItem);
            }
            return result;
        }

        /// <summary>
        /// Returns true only for the five listed codes; every other id gets an unwrapped editor.
        /// </summary>
        private bool IsSameTolerance(int listitemCode)
        {
            switch (listitemCode)
            {
                case -2140:
                case -6312:
                case -6315:
                case -6313:
                case -6316:
                    return true;
                default:
                    return false;
            }
        }

        /// <summary>
        /// この用紙サイズ/解像度/用紙/色種でのBank使用量代表値であることを表すViewModelを作って返します。
        /// 楕円座標が入ってる場合はUpdateEllipseParamで
        /// さらに値を入れこんでください．
        /// 
        /// </summary>
        /// <param name="toleranceAttachedItemTable"></param>
        /// <returns></returns>
        public IToleranceEditorViewModel CreateRepresentativeBankTolerance(
            Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
        {
            // A wrapper from Create has Display false; here it is switched on. Unwrapped results
            // are returned unchanged.
            var result = Create(toleranceAttachedItemTable);
            var bankVM = result as SameToleranceAsOtherBankEditorViewModel;
            if (bankVM != null)
            {
                bankVM.Display = true;
            }
            return result;
        }

        /// <summary>
        /// ToleranceInputItemを入力したパラメータを基に作成し返す
        /// </summary>
        /// <param name="enabled"></param>
        /// <param name="value"></param>
        /// <param name="canEdit"></param>
        /// <returns></returns>
        private ToleranceInputItem CreateToleranceInputItem(bool enabled, double value,
            bool canEdit,
            Dictionary<int, ToleranceAdditionalInfoProperties> toleranceAttachedItemTable)
        {
            // A new additional-info object is built for every cell, even when two cells come from
            // the same list item and table.
            return new ToleranceInputItem(enabled, value,
                ToleranceAdditionalInfoPropertiesFactory.Create(ListItem, toleranceAttachedItemTable), canEdit);
        }
    }
}
