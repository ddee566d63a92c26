using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// IDataPropertyViewModel for "Condition".
    /// </summary>
    public class DataPropertyConditionControlViewModel : ViewModelBase, IDataPropertyViewModel
    {
        #region Constructor

        /// <summary>
        /// Creates a new instance of the <see cref="DataPropertyConditionControlViewModel"/> class.
        /// </summary>
        public DataPropertyConditionControlViewModel(Sample sample)
        {
            #region Design

            // The dictionary comes from the first of spectrum, color bank or gloss data that
            // exists, so every instrument and environment value below is read from that one
            // source. A sample holding both spectrum and gloss data shows the spectrum's device
            // details here.
            IReadOnlyDictionary<PropertyCode, IProperty> propertyDictionary = GetProperty(sample);
            this._dataAttribute = GetDisplayStringOfDataAttribute(sample);
            // Every display string is read once here and stored in a readonly field. Later changes
            // to the sample are not reflected until a new view-model is created.
            this._measurementDate = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.MeasurementDate);
            // The tabs are built in a fixed order: color, gloss, then image. Only the kinds of
            // data the sample actually holds get a tab.
            this._measurementTypeControlViews =
                new ReadOnlyObservableCollection<IMeasurementTypeControlViewModel>(
                    CreateMeasurementTypeControlViews(sample));
            // This selects the first tab. A sample with no color, gloss or image data gives an
            // empty collection, and no tab is then selected.
            this.SelectMeasurementType = this.MeasurementTypeControlViews.FirstOrDefault();
            this._deviceManufacture = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.DeviceManufacture);
            this._deviceModel = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.DeviceModel);
            this._deviceVariation = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.DeviceVariation);
            this._firmwareVersion = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.FirmwareVersion);
            this._deviceSerialNo = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.DeviceSerialNo);
            this._deviceWarningsStatus = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.DeviceWarningsStatus);
            this._inspectionResult = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.InspectionResult);
            this._inspectionDate = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.InspectionDate);
            this._deviceTemperature = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.DeviceTemperature);
            this._deviceDataNumber = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.DataNumber);
            this._deviceEnvironmentTemperature = DataPropertyViewModelUtils.GetDisplayStringOfProperty(
                propertyDictionary, PropertyCode.EnvironmentTemperature);
            this._deviceEnvironmentHumidity = DataPropertyViewModelUtils.GetDisplayStringOfProperty(propertyDictionary,
                PropertyCode.EnvironmentHumidity);

            #endregion
        }

        #endregion

        /// <summary>
        /// The name of tab displayed to user.
        /// </summary>
        public string TabName => TheGlobalization.Default.T(Nx.Properties.Resources.DataproperConditionControl);

        /// <summary>
        /// Returns true if user-interface tab of this view-model is available.
        /// </summary>
        public bool IsTabEnable => true;

        /// <summary>
        /// The type of child window in which this control is used.
        /// </summary>
        public DataPropertyViewModel.DataPropertyChildViewType DataPropertyChildViewType =>
            DataPropertyViewModel.DataPropertyChildViewType.Condition;

        #region Data Attribute

        private readonly string _dataAttribute;

        /// <summary>
        /// Data Attribute string
        /// </summary>
        public string DataAttribute => this._dataAttribute;

        #endregion

        #region Measurement Date

        private readonly string _measurementDate;

        /// <summary>
        /// Display string of Measurement Date
        /// </summary>
        public string MeasurementDate => this._measurementDate;

        #endregion

        #region Information

        /// <summary>
        /// This is wrapped read-only so the view can bind to the tab list but cannot add or remove
        /// tabs. The inner collection never changes after construction.
        /// </summary>
        private readonly ReadOnlyObservableCollection<IMeasurementTypeControlViewModel>
            _measurementTypeControlViews;

        /// <summary>
        /// A collection of <see cref="IMeasurementTypeControlViewModel"/>
        /// </summary>
        public ReadOnlyObservableCollection<IMeasurementTypeControlViewModel> MeasurementTypeControlViews =>
            this._measurementTypeControlViews;

        private IMeasurementTypeControlViewModel _selectMeasurementType;

        /// <summary>
        /// Selected <see cref="IMeasurementTypeControlViewModel"/>.
        /// </summary>
        public IMeasurementTypeControlViewModel SelectMeasurementType
        {
            get { return this._selectMeasurementType; }
            // SetProperty raises PropertyChanged only when the value actually changes. This keeps
            // the bound tab selection in step with the view.
            set { this.SetProperty(ref this._selectMeasurementType, value); }
        }

        #endregion

        #region Measurement Instrument

        private readonly string _deviceManufacture;

        /// <summary>
        /// Display string of Manufacturer.
        /// </summary>
        public string DeviceManufacture => this._deviceManufacture;

        private readonly string _deviceModel;

        /// <summary>
        /// Display string of Device Model.
        /// </summary>
        public string DeviceModel => this._deviceModel;

        private readonly string _deviceVariation;

        /// <summary>
        /// Device Variation
        /// </summary>
        public string DeviceVariation => this._deviceVariation;

        private readonly string _firmwareVersion;

        /// <summary>
        /// Firmware Version
        /// </summary>
        public string FirmwareVersion => this._firmwareVersion;

        private readonly string _deviceSerialNo;

        /// <summary>
        /// Device Serial No display string
        /// </summary>
        public string DeviceSerialNo => this._deviceSerialNo;

        private readonly string _deviceWarningsStatus;

        /// <summary>
        /// Device Warnings Status display string
        /// </summary>
        public string DeviceWarningsStatus => this._deviceWarningsStatus;

        #endregion

        #region Data Inspection

        private readonly string _inspectionResult;

        /// <summary>
        /// Inspection result string.
        /// </summary>
        public string InspectionResult => this._inspectionResult;

        private readonly string _inspectionDate;

        /// <summary>
        /// Inspection date string.
        /// </summary>
        public string InspectionDate => this._inspectionDate;

        #endregion

        #region Measurement Environment

        private readonly string _deviceTemperature;

        /// <summary>
        /// Device temperature
        /// </summary>
        public string DeviceTemperature => this._deviceTemperature;

        private readonly string _deviceDataNumber;

        /// <summary>
        /// Device data number
        /// </summary>
        public string DeviceDataNumber => this._deviceDataNumber;

        private readonly string _deviceEnvironmentTemperature;

        /// <summary>
        /// Device environment temperature
        /// </summary>
        public string DeviceEnvironmentTemperature => this._deviceEnvironmentTemperature;

        private readonly string _deviceEnvironmentHumidity;

        /// <summary>
        /// Device environment humidity
        /// </summary>
        public string DeviceEnvironmentHumidity => this._deviceEnvironmentHumidity;

        #endregion

        /// <summary>
        /// Creates a collection of <see cref="IMeasurementTypeControlViewModel"/> instances.
        /// </summary>
        /// <param name="sample">Sample for starting data collection</param>
        static ObservableCollection<IMeasurementTypeControlViewModel> CreateMeasurementTypeControlViews(Sample sample)
        {
            // A new collection is built for each call, so two view-models never share tab
            // instances.
            var viewModels = new ObservableCollection<IMeasurementTypeControlViewModel>();

            if (DataPropertyViewModelUtils.HasColorData(sample))
            {
                viewModels.Add(CreateColorControlViewModel(sample));
            }

            if (DataPropertyViewModelUtils.HasGlossData(sample))
            {
                viewModels.Add(CreateGlossControlViewModel(sample));
            }

            if (DataPropertyViewModelUtils.HasSampleImage(sample))
            {
                viewModels.Add(CreateImageControlViewModel(sample));
            }

            return viewModels;
        }

        /// <summary>
        /// Creates a instance of <see cref="DataPropertyColorControlViewModel"/>.
        /// </summary>
        /// <param name="sample">Sample for starting data collection</param>
        /// <returns>The new instance of <see cref="IMeasurementTypeControlViewModel"/> </returns>
        static IMeasurementTypeControlViewModel CreateColorControlViewModel(Sample sample)
        {
            return new DataPropertyColorControlViewModel(sample);
        }

        /// <summary>
        /// Creates a instance of <see cref="DataPropertyGlossControlViewModel"/>.
        /// </summary>
        /// <param name="sample">Sample for starting data collection</param>
        /// <returns>The new instance of <see cref="IMeasurementTypeControlViewModel"/> </returns>
        static IMeasurementTypeControlViewModel CreateGlossControlViewModel(Sample sample)
        {
            return new DataPropertyGlossControlViewModel(sample);
        }

        /// <summary>
        /// Creates a instance of <see cref="DataPropertyImageControlViewModel"/>.
        /// </summary>
        /// <param name="sample">Sample for starting data collection</param>
        /// <returns>The new instance of <see cref="IMeasurementTypeControlViewModel"/> </returns>
        static IMeasurementTypeControlViewModel CreateImageControlViewModel(Sample sample)
        {
            return new DataPropertyImageControlViewModel(sample);
        }

        /// <summary>
        /// Gets first found property dictionary from sample.
        /// </summary>
        /// <param name="sample">Sample for starting data collection</param>
        /// <returns>The property dictionary, or an empty one if none is found</returns>
        static IReadOnlyDictionary<PropertyCode, IProperty> GetProperty(Sample sample)
        {
            // The null-coalescing chain fixes the priority at spectrum, then color bank, then
            // gloss. The final fallback means callers never receive null, and each lookup is left
            // to the helper's handling of a missing code.
            return DataPropertyViewModelUtils.GetSpectrumProperty(sample)
                   ?? DataPropertyViewModelUtils.GetColorBankProperty(sample)
                   ?? DataPropertyViewModelUtils.GetGlossProperty(sample)
                   ?? new Dictionary<PropertyCode, IProperty>();
        }

        /// <summary>
        /// Gets display string of data attribute of sample.
        /// </summary>
        /// <param name="sample">Sample for starting data collection</param>
        /// <returns>Display string of data attribute of the sample</returns>
        static string GetDisplayStringOfDataAttribute(Sample sample)
        {
            // This assumes sample.Data is not null, and it throws if it is.
            return (sample.Data.DataAttribute.DispString());
        }
    }
}
