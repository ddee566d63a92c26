/*
 * Lets the user choose MAV or SAV for a CM2600d instrument from a two-item combo list. It converts
 * that choice into a sensor condition and back into app parameters. The constructor builds the
 * list before it selects the item matching the requested area. Image saving is always reported as
 * off: IsSavedImages is fixed to false, and the constructor's flag is not stored.
 * ApplySetting2Instrument only forwards the condition to the sensor.
 */
using System.Linq;
using Prism.Mvvm;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel
{
    public class CM2600dInstrumentConditionSettingViewModel : BindableBase, IInstrumentConditionSettingViewModel
    {
        private WelrevelComboBoxItem<CM2600dConst.CM2600dMeasurementAreaEnum> _selectedMeasurementArea;

        public CM2600dInstrumentConditionSettingViewModel() : this(SkinMeasurementAreaEnum.MAV, false) { }

        public CM2600dInstrumentConditionSettingViewModel(SkinMeasurementAreaEnum skinMeasurementAreaEnum, bool isSaveImages)
        {
            LoadComboBox();
            // FirstOrDefault leaves the selection null if nothing matches.
            // ConvertToCM2600dMeasurementArea yields only SAV or MAV, and both are in the list.
            SelectedMeasurementArea = MeasurementAreaItemList.FirstOrDefault(
                i => i.Value == ConvertToCM2600dMeasurementArea(skinMeasurementAreaEnum));
        }

        #region Properties

        public bool IsSavedImages => false;

        public ObservableCollection<WelrevelComboBoxItem<CM2600dConst.CM2600dMeasurementAreaEnum>> MeasurementAreaItemList { get; private set; }

        public WelrevelComboBoxItem<CM2600dConst.CM2600dMeasurementAreaEnum> SelectedMeasurementArea
        {
            get { return _selectedMeasurementArea; }
            set { SetProperty(ref _selectedMeasurementArea, value); }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Only the area follows the input. Specular, UV condition, UV cut and mode are fixed, so
        /// MAV gives (MAV, SCE, Full, Zero_Copy, Reflectance).
        /// </summary>
        public IMeasurementCondition ConvertToSensorMeasurementCondition(SkinMeasurementAreaEnum measArea)
        {
            return new CM2600dMeasurementCondition(
                ConvertToCM2600dMeasurementArea(measArea),
                CM2600dConst.CM2600dSpecularComponentEnum.SCE,
                CM2600dConst.CM2600dUvConditionEnum.Full,
                CM2600dConst.CM2600dUvCutEnum.Zero_Copy,
                CM2600dConst.CM2600dMeasCondModeEnum.Reflectance
            );
        }

        /// <summary>
        /// The image flag comes from this view model's IsSavedImages, which is always false, not
        /// from parameters.IsSavedImages. Non-CM2600d conditions fall back to MAV.
        /// </summary>
        public InstrumentMeasurementParameters ConvertToAppMeasurementCondition(IMeasurementCondition measurementCondition, InstrumentMeasurementParameters parameters)
        {
            if (measurementCondition is CM2600dMeasurementCondition c2600dCondition)
            {
                return new InstrumentMeasurementParameters(
                    ConvertToSkinMeasurementArea(c2600dCondition.MeasurementArea),
                    IsSavedImages, parameters.OutlinerCalculator);
            }
            return new InstrumentMeasurementParameters(
                SkinMeasurementAreaEnum.MAV, false, parameters.OutlinerCalculator);
        }

        public SkinMeasurementAreaEnum GetSelectedSkinMeasurementEnum()
        {
            // Reads the backing field directly, so the selection must be non-null.
            return ConvertToSkinMeasurementArea(_selectedMeasurementArea.Value);
        }

        /// <summary>
        /// Any device area other than MAV becomes SAV.
        /// </summary>
        private SkinMeasurementAreaEnum ConvertToSkinMeasurementArea(CM2600dConst.CM2600dMeasurementAreaEnum measAreaEnum)
        {
            if(measAreaEnum == CM2600dConst.CM2600dMeasurementAreaEnum.MAV)
            {
                return SkinMeasurementAreaEnum.MAV;
            }
            return SkinMeasurementAreaEnum.SAV;
        }

        public void ApplySetting2Instrument(ISensor sensor, IMeasurementCondition condition)
        {
            sensor.SetMeasurementCondition(condition);
        }

        /// <summary>
        /// Here SAV is the only value tested, so every other app area becomes MAV. The reverse
        /// mapping instead tests only MAV.
        /// </summary>
        private CM2600dConst.CM2600dMeasurementAreaEnum ConvertToCM2600dMeasurementArea(SkinMeasurementAreaEnum measArea)
        {
            return (measArea == SkinMeasurementAreaEnum.SAV) ? CM2600dConst.CM2600dMeasurementAreaEnum.SAV : CM2600dConst.CM2600dMeasurementAreaEnum.MAV;
        }

        private void LoadComboBox()
        {
            // The list is fixed to two items, SAV first and then MAV, each labelled with the enum
            // name.
            MeasurementAreaItemList = new ObservableCollection<WelrevelComboBoxItem<CM2600dConst.CM2600dMeasurementAreaEnum>>() {
                new WelrevelComboBoxItem<CM2600dConst.CM2600dMeasurementAreaEnum>(CM2600dConst.CM2600dMeasurementAreaEnum.SAV,CM2600dConst.CM2600dMeasurementAreaEnum.SAV.ToString()),
                new WelrevelComboBoxItem<CM2600dConst.CM2600dMeasurementAreaEnum>(CM2600dConst.CM2600dMeasurementAreaEnum.MAV,CM2600dConst.CM2600dMeasurementAreaEnum.MAV.ToString())
            };
        }
        #endregion
    }
}
