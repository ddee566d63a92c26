/*
 * Lets the user pick the default auto-naming format for new data and previews the name that format
 * would produce. At construction, the selected format is read from the name stored in the
 * settings. Each change of selection, or of any of the five format objects, rebuilds SampleName.
 * It also writes the chosen format back into the same AutoNamingSettings object, so the settings
 * change as soon as the selection does.
 */
using System;
using Prism.Mvvm;
using System.ComponentModel;

namespace DradeVio.NewCMSA.Core
{
    public class DefaultDataSettingViewModel : BindableBase
    {
        #region Field
        private DataNameFormat _selectedFormatType;
        private AutoNamingSettings _autoNamingSettings;
        private string _sampleName;
        #endregion

        #region Constructor
        public DefaultDataSettingViewModel(AutoNamingSettings autoNamingSettings)
        {
            AutoNaming = autoNamingSettings;

            // Enum.Parse throws if SelectedFormatPropertyName is null or names no DataNameFormat
            // member. AutoNaming must already be assigned at this point, because the setter calls
            // UpdateSampleName, which reads it.
            SelectedFormatType =  (DataNameFormat)Enum.Parse(typeof(DataNameFormat), AutoNaming.SelectedFormatPropertyName);
            // These handlers refresh the preview when something inside a format object changes,
            // such as a date pattern.
            AutoNaming.DateFormat.PropertyChanged += NamingFormat_PropertyChanged;
            AutoNaming.IndexFormat.PropertyChanged += NamingFormat_PropertyChanged;
            AutoNaming.UserFormat1.PropertyChanged += NamingFormat_PropertyChanged;
            AutoNaming.UserFormat2.PropertyChanged += NamingFormat_PropertyChanged;
            AutoNaming.UserFormat3.PropertyChanged += NamingFormat_PropertyChanged;
        }

        /// <summary>
        /// Selected format type
        /// </summary>
        /// <returns></returns>
        public DataNameFormat SelectedFormatType
        {
            get { return _selectedFormatType; }
            // UpdateSampleName runs even when SetProperty finds the value unchanged.
            set { SetProperty(ref _selectedFormatType, value);
                UpdateSampleName();
            }
        }

       private void NamingFormat_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            UpdateSampleName();
        }
        #endregion

        #region Property
        /// <summary>
        /// Sample name.
        /// </summary>
        /// <returns></returns>
        public string SampleName
        {
            get { return _sampleName; }
            set { SetProperty(ref _sampleName, value); }
        }

        public AutoNamingSettings AutoNaming
        {
            get { return _autoNamingSettings; }
            set
            {
                SetProperty(ref _autoNamingSettings, value);
            }
        }
        #endregion

        #region Method
        /// <summary>
        ///  Update sample name.
        /// </summary>
        private void UpdateSampleName()
        {
            // GetName is called with null, giving a preview name that is not tied to any
            // particular data item.
            SampleName = AutoNaming.GetDataByType(_selectedFormatType).GetName(null);
            AutoNaming.SelectedFormat = AutoNaming.GetDataByType(_selectedFormatType);
        }
        #endregion

    }
}
