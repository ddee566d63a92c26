namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2600d Sample Data Property structure.
    /// </summary>
    public struct SampleDataProperty
    {
        /// <summary>
        /// Number of sample area measurements.
        /// </summary>
        private int sampleNumber;

        /// <summary>
        /// Color measurement method
        /// </summary>
        private CM2600dConst.CM2600dMeasurementAreaEnum measurementArea;

        /// <summary>
        /// UV condition
        /// </summary>
        private CM2600dConst.CM2600dMeasUvConditionEnum uVCondition;

        /// <summary>
        /// Measured data
        /// </summary>
        private int[] date;

        /// <summary>
        /// Gets or sets the number of sample area measurements.
        /// </summary>
        public int SampleNumber { get => sampleNumber; set => sampleNumber = value; }

        /// <summary>
        /// Gets or sets the color measurement method
        /// </summary>
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get => measurementArea; set => measurementArea = value; }

        /// <summary>
        /// Gets or sets the UV condition
        /// </summary>
        public CM2600dConst.CM2600dMeasUvConditionEnum UvCondition { get => uVCondition; set => uVCondition = value; }

        /// <summary>
        /// Gets or sets the measured data
        /// </summary>
        public int[] Date { get => date; set => date = value; }
    }
}
