namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using DradeVio.Welrevel.Libs.Core;

    /// <summary>
    /// Color value class
    /// </summary>
    internal class DataPropertyDataColor : DataPropertyData
    {
        /// <summary>
        /// Color space (index) to be measured
        /// </summary>
        private readonly int colorSpace;

        /// <summary>
        /// Standard light source setting
        /// </summary>
        private readonly ObserverEnum observer;

        /// <summary>
        /// Illumination setting
        /// </summary>
        private readonly IlluminantEnum illuminant;

        /// <summary>
        /// The three color values are kept as the data values.
        /// </summary>
        public DataPropertyDataColor(CM2600dConst.CM2600dSpecularComponentEnum specularComponent, int colorSpace, ObserverEnum observer, IlluminantEnum illuminant, double value1, double value2, double value3)
            : base(specularComponent, new[] { value1, value2, value3 })
        {
            this.colorSpace = colorSpace;
            this.observer = observer;
            this.illuminant = illuminant;
        }

        /// <summary>
        /// No constructor sets these readonly fields, so each keeps its default: ColorSpace is
        /// always 0 and the enums hold their zero value.
        /// </summary>
        public int ColorSpace => this.colorSpace;

        public ObserverEnum Observer => this.observer;

        public IlluminantEnum Illuminant => this.illuminant;
    }
}
