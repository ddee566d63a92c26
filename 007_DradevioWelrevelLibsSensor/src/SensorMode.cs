namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Mode information of Device.
    /// </summary>
    public class SensorMode : ISensorMode
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        public SensorMode(SensorModeEnum mode)
        {
            Mode = mode;
            // Version 0 means a single ID map, and GetIdMapVer adds no suffix for it.
            _idMapVer = 0;
        }
        
        private SensorModeEnum _mode;
        /// <summary>
        /// Mode.
        /// </summary>
        public SensorModeEnum Mode { get { return _mode; } set { _mode = value; } }

        /// <summary>
        /// static method
        /// </summary>
        public static SensorMode Sensor()
        {
            // This is a shorthand for the Sensor mode. It creates a new instance on each call, so
            // changes to one instance do not affect others.
            return new SensorMode(SensorModeEnum.Sensor);
        }

        private int _idMapVer;
        /// <summary>
        /// ID map version in Case of that there are multiple ID maps
        /// </summary>
        public int IdMapVer { set { _idMapVer = value; } }

        /// <summary>
        /// Acquire string of ID map version.
        /// </summary>
        public string GetIdMapVer()
        {
            // Zero gives an empty suffix, so the base ID map name is used unchanged. For example,
            // 0 gives "" and 2 gives "_ver2".
            if (_idMapVer == 0)
            {
                return string.Empty;
            }
            else
            {
                // Negative values are not rejected. For example, -1 gives "_ver-1".
                return "_ver" + _idMapVer.ToString();
            }
        }
    }
}
