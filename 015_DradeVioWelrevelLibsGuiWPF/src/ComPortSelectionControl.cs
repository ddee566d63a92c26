namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Connection settings of a serial instrument: the COM port to connect to.
    /// </summary>
    public class ComPortSelectionControl : ConnectionSettingsControl
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isExcludeBLE">True to leave Bluetooth LE ports out of the list</param>
        /// <param name="selectedPortName">Port selected first; empty for none</param>
        public ComPortSelectionControl(bool isExcludeBLE, string selectedPortName)
        {
            IsExcludeBLE = isExcludeBLE;
            SelectedPortName = selectedPortName;
        }

        /// <summary>
        /// True when Bluetooth LE ports are left out of the list
        /// </summary>
        public bool IsExcludeBLE { get; }

        /// <summary>
        /// Selected port name
        /// </summary>
        public string SelectedPortName { get; set; }
    }
}
