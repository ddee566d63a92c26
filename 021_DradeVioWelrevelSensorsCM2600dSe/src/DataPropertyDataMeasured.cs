namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// M0 to M3 measurement data class
    /// </summary>
    internal class DataPropertyDataMeasured : DataPropertyData
    {
        /// <summary>
        /// UV tube setting value
        /// </summary>
        private readonly CM2600dConst.CM2600dUvConditionEnum uvCondition;

        /// <summary>
        /// UV cut filter setting value
        /// </summary>
        private readonly CM2600dConst.CM2600dUvCutEnum uvCut;

        /// <summary>
        /// The specular component, data array and range flag go to the base; the UV tube and UV cut
        /// settings are readonly once set here.
        /// </summary>
        public DataPropertyDataMeasured(CM2600dConst.CM2600dSpecularComponentEnum specularComponent, CM2600dConst.CM2600dUvConditionEnum uvCondition, CM2600dConst.CM2600dUvCutEnum uvCut, double[] dataValue, bool isOutOfRange = false)
            : base(specularComponent, dataValue, isOutOfRange)
        {
            this.uvCondition = uvCondition;
            this.uvCut = uvCut;
        }

        /// <summary>
        /// Only the constructor sets these two values, so they describe the settings under which
        /// the data array was measured.
        /// </summary>
        public CM2600dConst.CM2600dUvConditionEnum UvCondition => this.uvCondition;

        public CM2600dConst.CM2600dUvCutEnum UvCut => this.uvCut;
    }
}
