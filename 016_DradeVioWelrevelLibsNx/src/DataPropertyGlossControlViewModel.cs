using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// View-model of Gloss.
    /// </summary>
    public class DataPropertyGlossControlViewModel : IMeasurementTypeControlViewModel
    {
        /// <summary>
        /// All values are display strings computed once in the constructor, so this view-model
        /// never reflects later edits to the sample.
        /// </summary>
        private readonly string _measurementId;
        private readonly string _glossGeometry;
        private readonly string _measurementArea;
        private readonly string _illuminationArea;
        private readonly string _manualAverageTimes;
        private readonly string _manualAverageMethod;
        private readonly string _autoAverageTimes;
        private readonly string _measuredDataStatus;
        private readonly string _calibrateStandard;
        private readonly string _calibratedDate;

        /// <summary>
        /// Constructor of DataPropertyGlossControlViewModel.
        /// </summary>
        /// <param name="sample">Sample whose gloss data is shown.</param>
        public DataPropertyGlossControlViewModel(Sample sample)
        {
            // Only gloss properties are read here, so a sample that also holds spectrum data still
            // shows its gloss settings. A sample with no gloss data gets an empty dictionary.
            IReadOnlyDictionary<PropertyCode, IProperty> propertyDictionary = GetProperty(sample);
            // The ID comes from the sample's own identifier, not from the gloss property set.
            this._measurementId = DataPropertyViewModelUtils.GetDisplayStringOfUuid(sample);
            this._glossGeometry = GetDisplayStringOfGlossGeometry(sample);
            this._measurementArea = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.MeasurementArea);
            this._illuminationArea = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.IlluminationArea);
            this._manualAverageTimes = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.ManualAverageTimes);
            this._manualAverageMethod = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.ManualAverageMethod);
            this._autoAverageTimes = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.AutoAverageTimes);
            this._measuredDataStatus = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.MeasuredDataStatus);
            this._calibrateStandard = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.GlossCalibrationPlateID);
            this._calibratedDate = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.CalibratedDate);
        }

        /// <summary>
        /// Returns a tab name.
        /// </summary>
        public string TabName => TheGlobalization.Default.T(Nx.Properties.Resources.Gloss);

        /// <summary>
        /// Returns the measurement type of this view-model.
        /// </summary>
        public MeasurementTypeControlType TabType => MeasurementTypeControlType.Gloss;

        /// <summary>
        /// Measurement ID
        /// </summary>
        public string MeasurementId
        {
            get { return this._measurementId; }
        }

        /// <summary>
        /// Gets display string of glossGeometry value.
        /// </summary>
        public string GlossGeometry
        {
            get { return this._glossGeometry; }
        }

        /// <summary>
        /// Gets display string of MeasurementArea value.
        /// </summary>
        public string MeasurementArea
        {
            get { return this._measurementArea; }
        }

        /// <summary>
        /// Gets display string of IlluminationArea value.
        /// </summary>
        public string IlluminationArea
        {
            get { return this._illuminationArea; }
        }

        /// <summary>
        /// Gets display string of ManualAverageTimes value.
        /// </summary>
        public string ManualAverageTimes
        {
            get { return this._manualAverageTimes; }
        }

        /// <summary>
        /// Gets display string of ManualAverageMethod value.
        /// </summary>
        public string ManualAverageMethod
        {
            get { return this._manualAverageMethod; }
        }

        /// <summary>
        /// Gets display string of AutoAverageTimes value.
        /// </summary>
        public string AutoAverageTimes
        {
            get { return this._autoAverageTimes; }
        }

        /// <summary>
        /// Gets display string of Measurement Data Status value.
        /// </summary>
        public string MeasuredDataStatus
        {
            get { return this._measuredDataStatus; }
        }

        /// <summary>
        /// Gets display string of Calibrate Standard value.
        /// </summary>
        public string CalibrateStandard
        {
            get { return this._calibrateStandard; }
        }

        /// <summary>
        /// Gets display string of Calibrated Date value.
        /// </summary>
        public string CalibratedDate
        {
            get { return this._calibratedDate; }
        }

        /// <summary>
        /// Gets the gloss property dictionary of the sample.
        /// </summary>
        /// <param name="sample">Sample whose gloss data is read.</param>
        /// <returns>The gloss property dictionary, or an empty one if none is found.</returns>
        static IReadOnlyDictionary<PropertyCode, IProperty> GetProperty(Sample sample)
        {
            return DataPropertyViewModelUtils.GetGlossProperty(sample) ?? new Dictionary<PropertyCode, IProperty>();
        }

        /// <summary>
        /// Gets display string of geometry value.
        /// </summary>
        /// <param name="sample">Sample whose gloss data is read.</param>
        /// <returns>Display string of the gloss geometry, or an empty string.</returns>
        private static string GetDisplayStringOfGlossGeometry(Sample sample)
        {
            // Only the first color gloss entry gives the geometry. A sample with several gloss
            // geometries shows only that first one, and a sample with none shows an empty string.
            var gloss = DataPropertyViewModelUtils.GetFirstColorGloss(sample);
            return gloss?.DispStringOfGeometry() ?? string.Empty;
        }
    }
}
