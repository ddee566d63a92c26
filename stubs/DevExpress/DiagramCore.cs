// Stand-in for DevExpress.Diagram.Core (DevExpress is not served by any registry): the diagram commands, shapes, message kinds and localizer that 015 names.
using System;
using System.Windows.Input;

namespace DevExpress.Diagram.Core
{
    public enum MessageBoxResultKind { None = 0, OK = 1, Cancel = 2, Yes = 6, No = 7 }
    public enum MessageBoxImageKind { None = 0, Error = 16, Question = 32, Warning = 48, Information = 64 }
    public enum MessageBoxButtonKind { OK = 0, OKCancel = 1, YesNoCancel = 3, YesNo = 4 }

    /// <summary>The diagram's own calls back into its control.</summary>
    public interface IDiagramControl
    {
        MessageBoxResultKind ShowMessage(string message, string caption, MessageBoxImageKind image, MessageBoxButtonKind button);
    }

    /// <summary>A built-in diagram command; the stand-in diagram runs none of them.</summary>
    public class DiagramCommand : ICommand
    {
        public event EventHandler CanExecuteChanged { add { } remove { } }
        /// <summary>
        /// This always returns false, and Execute does nothing, so a WPF control bound to any
        /// built-in command stays disabled. In DevExpress the built-in commands act on the diagram.
        /// </summary>
        public bool CanExecute(object parameter) { return false; }
        public void Execute(object parameter) { }
    }

    /// <summary>Key bindings of the built-in commands; the stand-in binds no keys.</summary>
    public class HotKeysRegistrator
    {
        public void ClearHotKeys(DiagramCommand command) { }
    }

    /// <summary>The built-in commands of a diagram.</summary>
    public class DiagramCommands
    {
        public static readonly DiagramCommand NewFileCommand = new DiagramCommand();
        public static readonly DiagramCommand OpenFileCommand = new DiagramCommand();
        public static readonly DiagramCommand SaveFileCommand = new DiagramCommand();
        public static readonly DiagramCommand SaveFileAsCommand = new DiagramCommand();
        public static readonly DiagramCommand ShowPrintPreviewCommand = new DiagramCommand();
        public static readonly DiagramCommand EditCommand = new DiagramCommand();
        public static readonly DiagramCommand SetVerticalAlignmentCommand = new DiagramCommand();
        public static readonly DiagramCommand SetHorizontalAlignmentCommand = new DiagramCommand();
        public static readonly DiagramCommand MoveSelectionNoSnapCommand = new DiagramCommand();
        public static readonly DiagramCommand IncreaseFontSizeCommand = new DiagramCommand();
        public static readonly DiagramCommand DecreaseFontSizeCommand = new DiagramCommand();
        public static readonly DiagramCommand ToggleFontBoldCommand = new DiagramCommand();
        public static readonly DiagramCommand ToggleFontUnderlineCommand = new DiagramCommand();
        public static readonly DiagramCommand ToggleFontItalicCommand = new DiagramCommand();
        public static readonly DiagramCommand FitToPageCommand = new DiagramCommand();
        public static readonly DiagramCommand FocusNextControlCommand = new DiagramCommand();
        public static readonly DiagramCommand FocusPrevControlCommand = new DiagramCommand();
        public static readonly DiagramCommand SelectToolCommand = new DiagramCommand();
        public static readonly DiagramCommand SelectPointerToolCommand = new DiagramCommand();
        public static readonly DiagramCommand SelectConnectorToolCommand = new DiagramCommand();
        public static readonly DiagramCommand SelectRectangleToolCommand = new DiagramCommand();
        public static readonly DiagramCommand SelectEllipseToolCommand = new DiagramCommand();

        public ICommand Cut { get; } = new DiagramCommand();
        public ICommand Copy { get; } = new DiagramCommand();
        public ICommand Paste { get; } = new DiagramCommand();
        public ICommand Undo { get; } = new DiagramCommand();
        public ICommand Redo { get; } = new DiagramCommand();
        public ICommand BringForward { get; } = new DiagramCommand();
        public ICommand SendBackward { get; } = new DiagramCommand();
        public ICommand BringToFront { get; } = new DiagramCommand();
        public ICommand SendToBack { get; } = new DiagramCommand();

        public void RegisterHotKeys(Action<HotKeysRegistrator> registrator)
        {
            // The callback gets a new registrator whose ClearHotKeys does nothing, so no key
            // binding is removed. In DevExpress, clearing removes that command's hot keys.
            registrator(new HotKeysRegistrator());
        }
    }

    /// <summary>A shape kind of a diagram shape.</summary>
    public class ShapeDescription
    {
        public ShapeDescription(string id) { Id = id; }

        public string Id { get; }
    }

    public static class BasicShapes
    {
        public static readonly ShapeDescription Ellipse = new ShapeDescription("Ellipse");
    }
}

namespace DevExpress.Diagram.Core.Localization
{
    public enum DiagramControlStringId
    {
        MsgTheShapeCannotBeChanged
    }

    /// <summary>The diagram's own texts: the stand-in gives each id's name.</summary>
    public static class DiagramControlLocalizer
    {
        public static string GetString(DiagramControlStringId id)
        {
            // This gives the id's name, such as MsgTheShapeCannotBeChanged, whereas DevExpress
            // gives the localized message text.
            return id.ToString();
        }
    }
}
