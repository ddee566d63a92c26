using System.Windows.Media;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Menu icons of the canvas context menu.
    /// </summary>
    public enum DiagramImages
    {
        Cut,
        ImageObject,
        Image_Paste,
        BringForward,
        SendBackward,
        BringToFront,
        SendToBack,
    }

    /// <summary>
    /// Looks up the canvas menu icons.
    /// </summary>
    public static class DiagramImageExtension
    {
        /// <summary>
        /// The icon images are not among the sources, so every entry has no icon (null).
        /// </summary>
        public static ImageSource GetDiagramImage(DiagramImages image)
        {
            return null;
        }
    }
}
