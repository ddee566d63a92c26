using System.Windows.Controls;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// View of the connection settings of a sensor plug-in's instrument.
    /// </summary>
    public class ConnectionSettingsControl : UserControl
    {
    }
}
