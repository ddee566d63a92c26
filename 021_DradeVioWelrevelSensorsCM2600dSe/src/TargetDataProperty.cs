namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// CM-2600d Target Data Property structure.
    /// </summary>
    public struct TargetDataProperty
    {
        /// <summary>
        /// Color measurement method
        /// </summary>
        private CM2600dConst.CM2600dMeasurementAreaEnum measurementArea;

        /// <summary>
        /// UV condition
        /// </summary>
        private CM2600dConst.CM2600dMeasUvConditionEnum uVCondition;

        /// <summary>
        /// Retrieved data
        /// </summary>
        private int[] data;

        /// <summary>
        /// Data retrieval property
        /// </summary>
        private int dataAttribute;

        /// <summary>
        /// Gets or sets the color measurement method
        /// </summary>
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get => measurementArea; set => measurementArea = value; }

        /// <summary>
        /// Gets or sets the UV condition
        /// </summary>
        public CM2600dConst.CM2600dMeasUvConditionEnum UvCondition { get => uVCondition; set => uVCondition = value; }

        /// <summary>
        /// Gets or sets the retrieved data
        /// </summary>
        public int[] Date { get => data; set => data = value; }

        /// <summary>
        /// Gets or sets data retrieval property
        /// </summary>
        public int DataAttribute { get => dataAttribute; set => dataAttribute = value; }
    }
}
