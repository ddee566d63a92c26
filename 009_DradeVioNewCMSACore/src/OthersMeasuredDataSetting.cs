namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Others measured data setting.
    /// </summary>
    public class OthersMeasuredDataSetting
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="OthersMeasuredDataSetting"/> class.
        /// </summary>
        /// <param name="extractor"><see cref="ValidValuesExtractor"/></param>
        /// <param name="parameter"><see cref="AutoGroupChangingParameters"/></param>
        public OthersMeasuredDataSetting(ValidValuesExtractor extractor, AutoGroupChangingParameters parameter)
        {
            // Both values are kept exactly as passed; null is not checked.
            Extractor = extractor;
            AutoGroupChangingParameter = parameter;
        }

        /// <summary>
        /// Extractor
        /// </summary>
        public ValidValuesExtractor Extractor { get; }

        /// <summary>
        /// AutoGroupChangingParameter
        /// </summary>
        public AutoGroupChangingParameters AutoGroupChangingParameter { get; }
    }
}
