/*
 * Picks the cell template for one tolerance column of a DevExpress grid. Each selector is tied to
 * a fixed cell index. For each grid cell, it reads the row, which must be an editing bank
 * tolerance, and takes that row's cell view model at the index. It then builds a DataTemplate for
 * the view model's concrete type on the spot with FrameworkElementFactory, passing the view model
 * to the view through the Tag property. The read-only flag set at construction picks read-only
 * view types for norm and upper/lower cells and is set on the title view.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using DradeVio.Welrevel.Libs.Gui.WPF.CustomItem;
using DradeVio.Welrevel.Libs.Nx.Tolerance;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    public class ToleranceColumnTemplateSelector : DataTemplateSelector
    {
        /// <summary>
        /// Position in the row's Cells list that this column shows; it is fixed for the selector's
        /// lifetime.
        /// </summary>
        private int _cellIndex;
        /// <summary>
        /// When true, norm and upper/lower cells use their read-only view types and the title view
        /// gets IsReadOnly set.
        /// </summary>
        private bool _isReadOnly;

        #region Construction
        public ToleranceColumnTemplateSelector(int cellIndex, bool isReadOnly = false)
        {
            _cellIndex = cellIndex;
            _isReadOnly = isReadOnly;
        }
        #endregion

        #region Methods
        public override DataTemplate SelectTemplate(object item, DependencyObject container)
        {
            // Rows that are not bank tolerances, or that have too few cells, get no template; e.g.
            // index 3 on a row with 3 cells gives null and the grid cell stays empty.
            if (!((item as DevExpress.Xpf.Grid.EditGridCellData).Row is IEditingBankTolerance bankTol)
                || _cellIndex >= bankTol.Cells.Count)
                return null;

            IToleranceCellViewModel cell = bankTol.Cells[_cellIndex];
            // Branches are tested in order, so a view model matching several of these types takes
            // the first.
            if (cell is ToleranceTitleViewModel)
                return CreateToleranceTitleViewModelTemplate(cell);
            else if (cell is UpperLowerToleranceEditorViewModel)
                return CreateUpperLowerToleranceEditorViewModelTemplate(cell);
            else if (cell is NormToleranceEditorViewModel)
                return CreateNormToleranceEditorViewModelTemplate(cell);
            else if (cell is NullToleranceEditorViewModel)
                return null;
            else if (cell is EllipseToleranceEditorViewModel)
                return CreateEllipseToleranceEditorViewModelTemplate(cell);
            else if (cell is SameToleranceAsOtherBankEditorViewModel vm)
            {
                // A cell mirroring another bank's tolerance is drawn with its inner view model's
                // template, but only when Display is set and the inner model is upper/lower or
                // norm; otherwise the cell is empty.
                if (vm.Display)
                {
                    if (vm.InnerVM is UpperLowerToleranceEditorViewModel)
                        return CreateUpperLowerToleranceEditorViewModelTemplate(vm.InnerVM);
                    else if (vm.InnerVM is NormToleranceEditorViewModel)
                        return CreateNormToleranceEditorViewModelTemplate(vm.InnerVM);
                }
                return null;
            }
            // Any other cell type throws, so a new cell view model type needs its own branch here.
            throw new ArgumentException();
        }

        private DataTemplate CreateToleranceTitleViewModelTemplate(IToleranceCellViewModel cell)
        {
            var dt = new DataTemplate();
            var fef = new FrameworkElementFactory(typeof(ToleranceTitleView));
            // The view model travels in Tag, not DataContext.
            fef.SetValue(FrameworkElement.TagProperty, cell);
            fef.SetValue(ToleranceTitleView.IsReadOnlyProperty, _isReadOnly);

            dt.VisualTree = fef;
            return dt;
        }

        private DataTemplate CreateNormToleranceEditorViewModelTemplate(IToleranceCellViewModel cell)
        {
            var dt = new DataTemplate();
            if (_isReadOnly)
            {
                var fef = new FrameworkElementFactory(typeof(NormToleranceEditorReadOnlyView));
                fef.SetValue(FrameworkElement.TagProperty, cell);
                dt.VisualTree = fef;
            }
            else
            {
                var fef = new FrameworkElementFactory(typeof(NormToleranceEditorView));
                fef.SetValue(FrameworkElement.TagProperty, cell);
                fef.SetValue(NormToleranceEditorView.IsReadOnlyProperty, _isReadOnly);
                dt.VisualTree = fef;
            }
            return dt;
        }

        private DataTemplate CreateEllipseToleranceEditorViewModelTemplate(IToleranceCellViewModel cell)
        {
            var dt = new DataTemplate();
            // Ellipse cells get the same view whatever the read-only flag is.
            var fef = new FrameworkElementFactory(typeof(EllipseToleranceEditorView));
            fef.SetValue(FrameworkElement.TagProperty, cell);

            dt.VisualTree = fef;
            return dt;
        }

        private DataTemplate CreateUpperLowerToleranceEditorViewModelTemplate(IToleranceCellViewModel cell)
        {
            var dt = new DataTemplate();
            // Read-only mode swaps in a separate view type, as the norm template does.
            if(_isReadOnly)
            {
                var fef = new FrameworkElementFactory(typeof(UpperLowerToleranceEditorReadOnlyView));
                fef.SetValue(FrameworkElement.TagProperty, cell);
                dt.VisualTree = fef;
            }
            else
            {
                var fef = new FrameworkElementFactory(typeof(UpperLowerToleranceEditorView));
                fef.SetValue(FrameworkElement.TagProperty, cell);
                fef.SetValue(UpperLowerToleranceEditorView.IsReadOnlyProperty, _isReadOnly);
                dt.VisualTree = fef;
            }
            return dt;
        }

        #endregion
    }
}
