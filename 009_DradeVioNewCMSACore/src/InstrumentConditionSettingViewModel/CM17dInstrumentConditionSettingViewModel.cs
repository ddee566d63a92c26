/*
 * Lets the user pick the measurement area for a CM17d instrument and turns that choice into sensor
 * and app settings. It also carries an image-saving flag. The app uses MAV or SAV, and this class
 * converts that value to and from the CM17d area enum in both directions. The constructor fills
 * the combo list first and then selects the item that matches the requested area.
 * ApplySetting2Instrument sends the condition to the sensor. It then passes the current
 * image-saving flag to the sensor and opens or closes the finder to match.
 */
using System;
using System.Linq;
using Prism.Mvvm;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d;

namespace DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel{
    public class CM17dInstrumentConditionSettingViewModel : BindableBase, IInstrumentConditionSettingViewModel
    {
        /// <summary>
        /// The parameterless constructor falls back to this area.
        /// </summary>
        static readonly SkinMeasurementAreaEnum _defaultMeasArea = SkinMeasurementAreaEnum.MAV;
        /// <summary>
        /// Backing field shared by IsSavedImages and ApplySetting2Instrument, so a change made
        /// through the bound property affects the next apply.
        /// </summary>
        bool _isSavedImages;

        public CM17dInstrumentConditionSettingViewModel() : this(_defaultMeasArea, false) { }

        /// <summary>
        /// LoadMeasComboBox must run before UpdateMeasurementArea, because the selection is
        /// searched for in the list that it builds.
        /// </summary>
        public CM17dInstrumentConditionSettingViewModel(SkinMeasurementAreaEnum measArea, bool isSavedImages)
        {
            _isSavedImages = isSavedImages;
            LoadMeasComboBox();
            UpdateMeasurementArea(measArea);
        }

        #region Properties

        public System.Collections.ObjectModel.ObservableCollection<DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>> CM17dMeasuredAreaItems { get; private set; }

        private DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum> _selectedMeasArea;
        public DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum> SelectedMeasuredArea
        {
            get { return _selectedMeasArea; }
            set { SetProperty(ref _selectedMeasArea, value); }
        }

        public bool IsSavedImages
        {
            get { return _isSavedImages; }
            set { SetProperty(ref _isSavedImages, value); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Only the area depends on the input. Specular component, mode and the last flag are
        /// fixed, so SAV gives (SAV, SCE, COLOR_ONLY, false).
        /// </summary>
        public IMeasurementCondition ConvertToSensorMeasurementCondition(SkinMeasurementAreaEnum measArea)
        {
            return new CM17dMeasurementCondition(
                ConvertTo17dMeasurementArea(measArea),
                CM17dConst.CM17dSpecularComponentEnum.SCE,
                CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY,
                false);
        }

        /// <summary>
        /// A CM17d condition keeps the image flag and outliner from parameters and maps only its
        /// area back. Any other condition type resets the area to MAV and the flag to false.
        /// </summary>
        public InstrumentMeasurementParameters ConvertToAppMeasurementCondition(IMeasurementCondition measurementCondition, InstrumentMeasurementParameters parameters)
        {
            if (measurementCondition is CM17dMeasurementCondition c17dCondition)
            {
                return new InstrumentMeasurementParameters(
                    ConvertToSkinMeasurementArea(c17dCondition.MeasurementArea),
                    parameters.IsSavedImages, parameters.OutlinerCalculator);
            }
            return new InstrumentMeasurementParameters(
                SkinMeasurementAreaEnum.MAV, false, parameters.OutlinerCalculator);
        }

        public SkinMeasurementAreaEnum GetSelectedSkinMeasurementEnum()
        {
            // Requires SelectedMeasuredArea to be set; its Value is read directly.
            return ConvertToSkinMeasurementArea(SelectedMeasuredArea.Value);
        }

        /// <summary>
        /// Any device area other than MAV becomes SAV.
        /// </summary>
        SkinMeasurementAreaEnum ConvertToSkinMeasurementArea(CM17dConst.CM17dMeasurementAreaEnum measAreaEnum)
        {
            if(measAreaEnum == CM17dConst.CM17dMeasurementAreaEnum.MAV)
            {
                return SkinMeasurementAreaEnum.MAV;
            }
            return SkinMeasurementAreaEnum.SAV;
        }

        /// <summary>
        /// The condition is always set. The image flag and finder steps run only when the sensor is
        /// an AbstractCM17dSeries; other sensors receive only the condition.
        /// </summary>
        public void ApplySetting2Instrument(ISensor sensor, IMeasurementCondition condition)
        {
            sensor.SetMeasurementCondition(condition);
            var cm17dSensor = sensor as AbstractCM17dSeries;
            if(cm17dSensor != null)
            {
                cm17dSensor.SetMeasurementSampleImageSaved(_isSavedImages);
                if (_isSavedImages)
                {
                    cm17dSensor.OpenFinder();
                }
                else
                {
                    cm17dSensor.CloseFinder();
                }
            }
        }

        void UpdateMeasurementArea(SkinMeasurementAreaEnum measArea)
        {
            // First throws if nothing matches. The list holds every enum value, and
            // ConvertTo17dMeasurementArea yields only MAV or SAV, so a match exists.
            SelectedMeasuredArea = CM17dMeasuredAreaItems.First<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>>(i => i.Value == ConvertTo17dMeasurementArea(measArea));
        }

        CM17dConst.CM17dMeasurementAreaEnum ConvertTo17dMeasurementArea(SkinMeasurementAreaEnum measurementArea)
        {
            return (measurementArea == SkinMeasurementAreaEnum.MAV) ? CM17dConst.CM17dMeasurementAreaEnum.MAV : CM17dConst.CM17dMeasurementAreaEnum.SAV;
        }

        void LoadMeasComboBox()
        {
            CM17dMeasuredAreaItems = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>>();
            // Adds one item per enum member, ordered by underlying value, each labelled with the
            // member's name.
            foreach (var item in Enum.GetValues(typeof(CM17dConst.CM17dMeasurementAreaEnum)))
            {
                CM17dMeasuredAreaItems.Add(new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>((CM17dConst.CM17dMeasurementAreaEnum)item, item.ToString()));
            }
        }
        #endregion
    }
}
