using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.GraphWinForms.Properties
{
    /// <summary>
    /// Bitmaps embedded in this assembly (src/Resources). The ITA graph templates shipped here are
    /// blank placeholders of the window sizes.
    /// </summary>
    internal static class Resource
    {
        /// <summary>
        /// ITA graph background for the main window.
        /// </summary>
        internal static Bitmap ITAgraph_MainWindow => Load("ITAgraph_MainWindow.png");

        /// <summary>
        /// ITA graph background for the pop-up window.
        /// </summary>
        internal static Bitmap ITAgraph_PopUpWindow => Load("ITAgraph_PopUpWindow.png");

        private static Bitmap Load(string name)
        {
            // The bitmap is copied so that it does not depend on the resource stream staying open.
            using (var stream = typeof(Resource).Assembly.GetManifestResourceStream(name))
            using (var image = new Bitmap(stream))
            {
                return new Bitmap(image);
            }
        }
    }
}
