using System.Windows;
using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF.CustomItem
{
    /// <summary>
    /// Cell of the tolerance grid. The cell's view model is given through Tag.
    /// </summary>
    public class ToleranceCellView : UserControl
    {
        /// <summary> IsReadOnlyのDependencyPropertyを定義 </summary>
        public static readonly DependencyProperty IsReadOnlyProperty = DependencyProperty.Register("IsReadOnly", typeof(bool), typeof(ToleranceCellView), new PropertyMetadata(false));

        /// <summary> 編集不可 </summary>
        public bool IsReadOnly
        {
            get { return (bool)GetValue(IsReadOnlyProperty); }
            set { SetValue(IsReadOnlyProperty, value); }
        }
    }

    /// <summary> Title cell of a tolerance row. </summary>
    public class ToleranceTitleView : ToleranceCellView { }

    /// <summary> Editor of a norm tolerance. </summary>
    public class NormToleranceEditorView : ToleranceCellView { }

    /// <summary> Read-only view of a norm tolerance. </summary>
    public class NormToleranceEditorReadOnlyView : ToleranceCellView { }

    /// <summary> Editor of an upper/lower tolerance. </summary>
    public class UpperLowerToleranceEditorView : ToleranceCellView { }

    /// <summary> Read-only view of an upper/lower tolerance. </summary>
    public class UpperLowerToleranceEditorReadOnlyView : ToleranceCellView { }

    /// <summary> Editor of an ellipse tolerance. </summary>
    public class EllipseToleranceEditorView : ToleranceCellView { }
}
