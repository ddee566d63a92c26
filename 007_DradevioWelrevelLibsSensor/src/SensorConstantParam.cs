namespace DradeVio.Welrevel.Libs.Sensor
{
    /// <summary>
    /// Constant Parameter about Sensor
    /// </summary>
    public class SensorConstantParam
    {
        /// <summary>
        /// USB VENDORID, M3&amp;CM
        /// </summary>
        public const string VENDORID = "132B";
    }
}
