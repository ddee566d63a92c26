namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    using System;

    /// <summary>
    ///  CM-2600d Measured Data Property structure.
    /// </summary>
    public struct MeasuredDataProperty
    {
        /// <summary>
        /// 0: SCI 1:SCE
        /// </summary>
        private CM2600dConst.CM2600dMeasurementAreaEnum measurementArea;

        /// <summary>
        /// 0: Mode1 1:Mode2
        /// </summary>
        private CM2600dConst.CM2600dMeasurementModeEnum measurementMode;

        /// <summary>
        /// 0: Absolute Value 1: Relative Value
        /// </summary>
        private CM2600dConst.CM2600dMeasCondModeEnum measurementType;

        /// <summary>
        /// Measurement date and time
        /// </summary>
        private DateTimeOffset date;

        /// <summary>
        /// Gets or sets 0: SCI 1:SCE
        /// </summary>
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea { get => measurementArea; set => measurementArea = value; }

        /// <summary>
        /// Gets or sets 0: Mode1 1:Mode2
        /// </summary>
        public CM2600dConst.CM2600dMeasurementModeEnum MeasurementMode { get => measurementMode; set => measurementMode = value; }

        /// <summary>
        /// Gets or sets 0: Absolute Value 1: Relative Value
        /// </summary>
        public CM2600dConst.CM2600dMeasCondModeEnum MeasurementType { get => measurementType; set => measurementType = value; }

        /// <summary>
        /// Gets or sets measurment data time
        /// </summary>
        public DateTimeOffset Date { get => date; set => date = value; }
    }
}
