// Stand-in for DevExpress.Xpf.Core (DevExpress is not served by any registry): the theme switch and the themed message box that 015 calls.
using System.Windows;
using System.Windows.Markup;
using DevExpress.Diagram.Core;

[assembly: XmlnsDefinition("http://schemas.devexpress.com/winfx/2008/xaml/core", "DevExpress.Xpf.Core")]

namespace DevExpress.Xpf.Core
{
    /// <summary>Names of the application themes; the stand-in has no themes to apply.</summary>
    public class Theme
    {
        public static readonly Theme MetropolisLight = new Theme("MetropolisLight");

        public Theme(string name) { Name = name; }

        public string Name { get; }
    }

    /// <summary>Holds the application theme name; nothing is restyled.</summary>
    public static class ApplicationThemeHelper
    {
        public static string ApplicationThemeName { get; set; }
    }

    /// <summary>Themed message box: shown as the plain WPF message box.</summary>
    public static class ThemedMessageBox
    {
        public static MessageBoxResultKind Show(string title, string text, MessageBoxButton button, MessageBoxImageKind image)
        {
            return (MessageBoxResultKind)MessageBox.Show(text, title, button, (MessageBoxImage)image);
        }
    }
}
