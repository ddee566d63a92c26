namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Spectral/Color measurement data class
    /// </summary>
    internal class DataPropertyData
    {
        /// <summary>
        /// 0: SPIN, 1: SPEX
        /// </summary>
        private readonly CM2600dConst.CM2600dSpecularComponentEnum specularComponent;

        /// <summary>
        /// Stores the measured value data in a double value array.
        /// </summary>
        private readonly double[] dataValue;

        /// <summary>
        /// Value if there is a measured value that is out of the range
        /// </summary>
        private bool isOutOfRange;

        /// <summary>
        /// The array is kept by reference, so changes made by the caller after construction show
        /// through DataValue. A null array is accepted as is.
        /// </summary>
        public DataPropertyData(CM2600dConst.CM2600dSpecularComponentEnum specularComponent, double[] dataValue, bool isOutOfRange = false)
        {
            this.specularComponent = specularComponent;
            this.dataValue = dataValue;
            // Only the out-of-range flag can change after construction; the specular component and
            // the data array are readonly.
            this.IsOutOfRange = isOutOfRange;
        }

        /// <summary>
        /// Gets 0: SPIN, 1: SPEX
        /// </summary>
        public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent => this.specularComponent;

        /// <summary>
        /// Gets the measured value data
        /// </summary>
        public double[] DataValue => this.dataValue;

        public bool IsOutOfRange { get => isOutOfRange; set => isOutOfRange = value; }
    }
}
