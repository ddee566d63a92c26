/*
 * Lets the user choose MAV or SAV for a CM700d instrument and maps that choice to and from CM700d
 * sensor conditions. The constructor builds a two-item list, MAV and then SAV, and selects the
 * item matching the requested area. The order matters, because the selection is looked up in that
 * list. Conversion to the sensor varies only the area. Conversion back to the app maps the area
 * and passes the caller's image flag through. Applying settings only forwards the condition to the
 * sensor.
 */
using System.Linq;
using System.Collections.ObjectModel;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor;


namespace DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel
{
    public class CM700dInstrumentConditionSettingViewModel : BindableBase, IInstrumentConditionSettingViewModel
    {
        /// <summary>
        /// Read-only and never assigned here, so it stays false. The constructor's isSaveImages
        /// argument is not stored.
        /// </summary>
        readonly bool _isSavedImages;

        public CM700dInstrumentConditionSettingViewModel() : this(SkinMeasurementAreaEnum.MAV, false) { }

        /// <summary>
        /// LoadMeasComboBox must run first, because UpdateMeasurementArea searches the list it
        /// creates.
        /// </summary>
        public CM700dInstrumentConditionSettingViewModel(SkinMeasurementAreaEnum measArea, bool isSaveImages)
        {
            LoadMeasComboBox();
            UpdateMeasurementArea(measArea);
        }

        #region Properties

        public bool IsSavedImages => _isSavedImages;

        public ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>> CM700dMeasuredAreaItems { get; private set; }

        private WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum> _selectedMeasArea;

        public WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum> SelectedMeasuredArea
        {
            get { return _selectedMeasArea; }
            set { SetProperty(ref _selectedMeasArea, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Mode and type are fixed, so SAV gives (SAV, SCE, Reflectance).
        /// </summary>
        public IMeasurementCondition ConvertToSensorMeasurementCondition(SkinMeasurementAreaEnum measArea)
        {
            return new CM700dMeasurementCondition(
                ConvertTo700dMeasurementArea(measArea),
                CM700dConst.CM700dMeasurementModeEnum.SCE,
                CM700dConst.CM700dMeasurementTypeEnum.Reflectance
            );
        }

        /// <summary>
        /// For a CM700d condition, parameters.IsSavedImages passes through unchanged. Other
        /// condition types reset to MAV with image saving off.
        /// </summary>
        public InstrumentMeasurementParameters ConvertToAppMeasurementCondition(IMeasurementCondition measurementCondition, InstrumentMeasurementParameters parameters)
        {
            if (measurementCondition is CM700dMeasurementCondition c700dCondition)
            {
                return new InstrumentMeasurementParameters(
                    ConvertToSkinMeasurementArea(c700dCondition.MeasurementArea),
                    parameters.IsSavedImages, parameters.OutlinerCalculator);
            }
            return new InstrumentMeasurementParameters(
                SkinMeasurementAreaEnum.MAV, false, parameters.OutlinerCalculator);
        }

        public SkinMeasurementAreaEnum GetSelectedSkinMeasurementEnum()
        {
            // Requires SelectedMeasuredArea to be non-null; its Value is read directly.
            return ConvertToSkinMeasurementArea(SelectedMeasuredArea.Value);
        }

        /// <summary>
        /// Any device area other than MAV becomes SAV.
        /// </summary>
        SkinMeasurementAreaEnum ConvertToSkinMeasurementArea(CM700dConst.CM700dMeasurementAreaEnum measAreaEnum)
        {
            if(measAreaEnum == CM700dConst.CM700dMeasurementAreaEnum.MAV)
            {
                return SkinMeasurementAreaEnum.MAV;
            }
            return SkinMeasurementAreaEnum.SAV;
        }


        /// <summary>
        /// Only the condition is sent; this view model does not touch the sensor's image-saving or
        /// finder state.
        /// </summary>
        public void ApplySetting2Instrument(ISensor sensor, IMeasurementCondition condition)
        {

            sensor.SetMeasurementCondition(condition);

        }

        void UpdateMeasurementArea(SkinMeasurementAreaEnum measArea)
        {
            // First throws when nothing matches. ConvertTo700dMeasurementArea returns only MAV or
            // SAV, and LoadMeasComboBox adds both, so a match is always found.
            SelectedMeasuredArea = CM700dMeasuredAreaItems.First<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>>(i => i.Value == ConvertTo700dMeasurementArea(measArea));
        }

        CM700dConst.CM700dMeasurementAreaEnum ConvertTo700dMeasurementArea(SkinMeasurementAreaEnum measArea)
        {
            // Every app area other than MAV is sent to the device as SAV.
            return (measArea == SkinMeasurementAreaEnum.MAV) ? CM700dConst.CM700dMeasurementAreaEnum.MAV : CM700dConst.CM700dMeasurementAreaEnum.SAV;
        }

        void LoadMeasComboBox()
        {
            // Replaces the collection each time it runs. The displayed order is MAV then SAV.
            CM700dMeasuredAreaItems = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>>();
            CM700dMeasuredAreaItems.Add(new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>(CM700dConst.CM700dMeasurementAreaEnum.MAV, CM700dConst.CM700dMeasurementAreaEnum.MAV.ToString()));
            CM700dMeasuredAreaItems.Add(new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>(CM700dConst.CM700dMeasurementAreaEnum.SAV, CM700dConst.CM700dMeasurementAreaEnum.SAV.ToString()));
        }
        #endregion
    }
}
