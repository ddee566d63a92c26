/*
 * Exposes a CM2500d measurement condition as bindable settings rows: two selectable combos
 * (measurement mode and specular component) and four display-only text rows (area, UV, geometry,
 * wavelength). The first constructor builds an editor whose change handlers keep the specular list
 * and geometry text in step with the mode. The second builds the rows from a MeasuredDataAnalyzer,
 * narrowing choices and marking rows modified. GetMeasurementCondition writes the combo values
 * back into the condition. GetCompareItemList and CompareMeasurementConditionItem translate
 * settings into comparison values and set one IsDiscord flag per row.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using Prism.Mvvm;
using UvConditionEnum = DradeVio.Welrevel.Libs.Core.Property.UvConditionEnum;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel
{
    /// <summary>
    /// Mapping data class between ViewModels and CM2500dMeasurementCondition.
    /// </summary>
    public class CM2500dMeasurementConditionViewModel :
        ApplicableBase,
        IMeasurementConditionControlViewModel,
        INotifyPropertyChanged
    {
        /// <summary>
        /// Shared item instances are placed in the combo lists so MeasCondMode_PropertyChanged can
        /// find, compare and remove the very same objects; each display string is translated once,
        /// when the type is initialized.
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM2600dMeasCondModeEnum> _measurementTypeReflectance =
            new WelrevelComboBoxItem<CM2600dMeasCondModeEnum>(
                    CM2600dMeasCondModeEnum.Reflectance,
                    TheGlobalization.Default.T(
                        CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASURE_REFLECTANCE));

        /// <summary>
        /// The Opacity entry is offered only when isUseOpacityAndHaze is true and the group trait
        /// is None or Opacity.
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM2600dMeasCondModeEnum> _measurementTypeOpacity =
            new WelrevelComboBoxItem<CM2600dMeasCondModeEnum>(
                CM2600dMeasCondModeEnum.OPACITY,
                TheGlobalization.Default.T(
                    CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASURE_OPACITY));

        private static readonly WelrevelComboBoxItem<CM2600dSpecularComponentEnum> _specularComponentSci =
            new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(
                CM2600dSpecularComponentEnum.SCI,
                TheGlobalization.Default.T(
                    CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI));

        private static readonly WelrevelComboBoxItem<CM2600dSpecularComponentEnum> _specularComponentSce =
            new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(
                CM2600dSpecularComponentEnum.SCE,
                TheGlobalization.Default.T(
                    CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE));

        /// <summary>
        /// The combined SCI+SCE entry is removed from the specular list while the mode is Opacity
        /// and appended again when the mode returns to Reflectance.
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM2600dSpecularComponentEnum> _specularComponentSciSce =
            new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(
                CM2600dSpecularComponentEnum.SCI_SCE,
                TheGlobalization.Default.T(
                    CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI_SCE));

        /// <summary>
        /// Condition the combos are built from and written back into; GetMeasurementCondition
        /// mutates and returns this same object, while the deep-cloned variant leaves it untouched.
        /// </summary>
        private CM2500dMeasurementCondition _measurementCondition;
        /// <summary>
        /// Group trait narrowing the choices: None allows everything, Opacity keeps the Opacity
        /// mode entry but drops SCI_SCE, SpecularComponents keeps SCI_SCE but drops the Opacity
        /// mode.
        /// </summary>
        private readonly GroupTraitType _type;
        /// <summary>
        /// Only QCTemplateLimit changes behaviour, making GetActualEditable return false for every
        /// row; the analyzer constructor does not assign it, so there it keeps the enum default.
        /// </summary>
        private MeasurementConditionSettingMode _mode;
        /// <summary>
        /// One discord flag per compared row; CompareMeasurementConditionItem is the only writer.
        /// </summary>
        private bool _isDiscordMeasCondMode;
        private bool _isDiscordMeasurementArea;
        private bool _isDiscordSpecularComponent;
        private bool _isDiscordUvCondition;
        private bool _isDiscordGeometry;
        private bool _isDiscordWavelengthRange;
        /// <summary>
        /// Order in which CompareMeasurementConditionItem evaluates rows; an item absent here is
        /// never compared and its flag keeps its last value.
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems = new List<CompareItemEnum>
        {
            CompareItemEnum.MeasurementMode,
            CompareItemEnum.MeasurementArea,
            CompareItemEnum.SpecularComponent,
            CompareItemEnum.UvCondition,
            CompareItemEnum.Geometry,
            CompareItemEnum.WavelengthRange
        };

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        /// <param name="type"></param>
        public CM2500dMeasurementConditionViewModel(
            CM2500dMeasurementCondition measurementCondition,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // A null condition is rejected up front because every later member dereferences
            // _measurementCondition without checking.
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            _mode = mode;
            _type = type;
            // CreatePropertyList reads _type, and _mode through GetActualEditable, so both must be
            // assigned before this call.
            this.CreatePropertyList(this._measurementCondition, isUseOpacityAndHaze);

            // Handlers are attached only after the properties exist, so building the lists fires
            // neither of them.
            MeasCondMode.PropertyChanged += MeasCondMode_PropertyChanged;
            SpecularComponent.PropertyChanged += SpecularComponent_PropertyChanged;
            // Runs the mode handler once by hand so the specular list matches the starting mode;
            // e.g. a condition loaded with Opacity loses SCI_SCE, and a selected SCI_SCE becomes
            // SCI, before the view binds.
            MeasCondMode_PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// Constructor for use "SetupMeasurementConditionAsync" method that sets the equipment
        /// with the configured measurement conditions.
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <param name="editItems"></param>
        public CM2500dMeasurementConditionViewModel(
            CM2500dMeasurementCondition measurementCondition,
            MeasuredDataAnalyzer analyzer,
            bool[] editItems,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None)
        {
            // No change handlers are attached on this path, so later edits to MeasCondMode or
            // SpecularComponent do not run MeasCondMode_PropertyChanged or
            // SpecularComponent_PropertyChanged and the Geometry text is not recomputed.
            this._measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            this._type = type;
            // editItems must hold at least two entries, because index 1 decides whether
            // SpecularComponent is editable.
            this.CreatePropertyListForEditMeasurementCondition(this._measurementCondition, analyzer, isUseOpacityAndHaze, editItems);
        }

        /// <summary>
        /// Measurement condition.
        /// </summary>
        /// <returns></returns>
        public IMeasurementCondition GetMeasurementCondition()
        {
            // Area is always forced to MAV regardless of what the condition held; only mode and
            // specular component come from the combos, and each combo needs a selected item.
            _measurementCondition.MeasurementArea = CM2600dMeasurementAreaEnum.MAV;
            _measurementCondition.SpecularComponent = SpecularComponent.Value.Value;
            _measurementCondition.MeasCondMode = MeasCondMode.Value.Value;
            return _measurementCondition;
        }

        /// <summary>
        /// Writes the same three values as GetMeasurementCondition, but into a deep copy, so
        /// _measurementCondition keeps its previous values.
        /// </summary>
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            var cloneCondition = _measurementCondition.DeepClone();
            cloneCondition.MeasurementArea = CM2600dMeasurementAreaEnum.MAV;
            cloneCondition.SpecularComponent = SpecularComponent.Value.Value;
            cloneCondition.MeasCondMode = MeasCondMode.Value.Value;
            return cloneCondition;
        }

        /// <summary>
        /// Reflect the measurement conditions.
        /// </summary>
        /// <param name="condition"></param>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // The pattern match also fails on null, so a null condition throws
            // InvalidCastException rather than ArgumentNullException.
            if (!(condition is CM2500dMeasurementCondition conditionCasted))
                throw new InvalidCastException("condition is " + condition + ".");

            // Only mode and specular component are copied; the area, UV, geometry and wavelength
            // rows show fixed texts and ignore the incoming condition.
            this.MeasCondMode.ChangeValue(conditionCasted.MeasCondMode);
            this.SpecularComponent.ChangeValue(conditionCasted.SpecularComponent);
        }

        /// <summary>
        /// Measurement condition mode.
        /// </summary>
        [WelrevelCategory("", "", "", "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASCOND_MODE, nameof(IsDiscordMeasCondMode))]
        public ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum> MeasCondMode { get; private set; }

        /// <summary>
        /// Measurement area.
        /// </summary>
        [WelrevelCategory("", "", "", "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA, nameof(IsDiscordMeasurementArea))]
        public ApplicableProperty<WelrevelBindableTextPanel> MeasurementArea { get; private set; }

        /// <summary>
        /// Specalar component.
        /// </summary>
        [WelrevelCategory("", "", "", "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT, nameof(IsDiscordSpecularComponent))]
        public ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum> SpecularComponent { get; private set; }

        /// <summary>
        /// UV condition.
        /// </summary>
        [WelrevelCategory("", "", "", "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_UV_CONDITION, nameof(IsDiscordUvCondition))]
        public ApplicableProperty<WelrevelBindableTextPanel> UvCondition { get; private set; }

        /// <summary>
        /// Geometry.
        /// </summary>
        [WelrevelCategory("", "", "", "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_GEOMETRY, nameof(IsDiscordGeometry))]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }

        /// <summary>
        /// Wavelength range.
        /// </summary>
        [WelrevelCategory("", "", "", "",
            "IDS_DATA_PROPERTY_WAVELENGTH_RANGE", nameof(IsDiscordWavelengthRange))]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }

        /// <summary>
        /// Measurement condition mode is match flag.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasCondMode
        {
            get { return this._isDiscordMeasCondMode; }
            // Setters are private and go through the base SetProperty under the property's own
            // name, which is the name the WelrevelCategory attributes reference.
            private set { base.SetProperty(ref this._isDiscordMeasCondMode, value, nameof(this.IsDiscordMeasCondMode)); }
        }

        /// <summary>
        /// Measurement area is match flag.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasurementArea
        {
            get { return this._isDiscordMeasurementArea; }
            private set { base.SetProperty(ref this._isDiscordMeasurementArea, value, nameof(this.IsDiscordMeasurementArea)); }
        }

        /// <summary>
        /// Specular component is match flag.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordSpecularComponent
        {
            get { return this._isDiscordSpecularComponent; }
            private set { base.SetProperty(ref this._isDiscordSpecularComponent, value, nameof(this.IsDiscordSpecularComponent)); }
        }

        /// <summary>
        /// UV condition is match flag.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordUvCondition
        {
            get { return this._isDiscordUvCondition; }
            private set { base.SetProperty(ref this._isDiscordUvCondition, value, nameof(this.IsDiscordUvCondition)); }
        }

        /// <summary>
        /// Geometry is match flag.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordGeometry
        {
            get { return this._isDiscordGeometry; }
            private set { base.SetProperty(ref this._isDiscordGeometry, value, nameof(this.IsDiscordGeometry)); }
        }

        /// <summary>
        /// Wavelength range is match flag.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordWavelengthRange
        {
            get { return this._isDiscordWavelengthRange; }
            private set { base.SetProperty(ref this._isDiscordWavelengthRange, value, nameof(this.IsDiscordWavelengthRange)); }
        }

        /// <summary>
        /// Suspend.
        /// </summary>
        public override void Suspend()
        {
            // NOP
        }

        /// <summary>
        /// Returns the list of measurement conditions used in comparisons.
        /// </summary>
        /// <returns>The list of measurement conditions used in comparisons.</returns>
        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            // Builds six compare entries, of which only mode, specular component and geometry
            // depend on the combos; the values mirror those checked in
            // CompareMeasurementConditionItem, so keep both in step when one changes.
            var list = new CompareMeasurementConditionCollection();
            list.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementMode,
                ConvertToMeasCondMode(this.MeasCondMode.Value.Value)));
            // Area is reported as MAV_8mm whatever the held condition contains.
            list.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementArea,
                MeasurementAreaEnum.MAV_8mm));
            list.Add(new CompareMeasurementCondition(CompareItemEnum.SpecularComponent,
                ConvertToSpecularComponent(this.SpecularComponent.Value.Value)));
            // UV condition is given as a one-element list holding Adjust.
            list.Add(new CompareMeasurementCondition(CompareItemEnum.UvCondition, new List<UvConditionEnum>() { UvConditionEnum.Adjust }));
            // Geometry is derived from the specular component, not read from the Geometry row
            // text; e.g. SCI_SCE gives Di8_De8, while SCI or SCE gives Di8.
            list.Add(new CompareMeasurementCondition(CompareItemEnum.Geometry,
                ConvertToGeometry(this.SpecularComponent.Value.Value)));
            list.Add(new CompareMeasurementCondition(CompareItemEnum.WavelengthRange, CompareWavelengthRangeEnum.From400_To700));
            return list;
        }

        /// <summary>
        /// Determine whether target measurement condition item is concordance
        /// with this measurement conditions.
        /// </summary>
        /// <param name="targetItemList"></param>
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // Each pass asks targetItemList whether this instance's value for one item disagrees
            // and stores the answer in that row's flag; an unknown item falls to default and sets
            // nothing.
            foreach (CompareItemEnum compareItem in _compareItems)
            {
                switch (compareItem)
                {
                    case CompareItemEnum.MeasurementMode:
                        // Each IsDiscord flag feeds the matching WelrevelCategory attribute through
                        // nameof, so the UI can flag that row.
                        IsDiscordMeasCondMode = targetItemList.IsDiscordItem(compareItem,
                            this.ConvertToMeasCondMode(this.MeasCondMode.Value.Value));
                        break;
                    case CompareItemEnum.MeasurementArea:
                        // Uses the same fixed MAV_8mm value as GetCompareItemList.
                        IsDiscordMeasurementArea = targetItemList.IsDiscordItem(compareItem,
                            MeasurementAreaEnum.MAV_8mm);
                        break;
                    case CompareItemEnum.SpecularComponent:
                        IsDiscordSpecularComponent = targetItemList.IsDiscordItem(compareItem,
                            this.ConvertToSpecularComponent(this.SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.UvCondition:
                        IsDiscordUvCondition = targetItemList.IsDiscordItem(compareItem,
                            new List<UvConditionEnum>() { UvConditionEnum.Adjust });
                        break;
                    case CompareItemEnum.Geometry:
                        IsDiscordGeometry = targetItemList.IsDiscordItem(compareItem,
                            this.ConvertToGeometry(this.SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.WavelengthRange:
                        IsDiscordWavelengthRange = targetItemList.IsDiscordItem(compareItem,
                            CompareWavelengthRangeEnum.From400_To700);
                        break;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Returns a string capturing the settings of the measurement conditions.
        /// </summary>
        /// <returns></returns>
        public string GetSaveMeasurementConditionToolTipString()
        {
            // Uses reflection over the public properties and emits one formatted line for each row
            // that has both a category attribute and non-empty display text.
            var sb = new StringBuilder();
            WelrevelCategoryAttribute att = null;
            string dispString = string.Empty;
            // Line order follows what GetProperties returns, which .NET does not guarantee to be
            // declaration order.
            foreach (var pi in this.GetType().GetProperties())
            {
                att = Attribute.GetCustomAttribute(pi, typeof(WelrevelCategoryAttribute))
                    as WelrevelCategoryAttribute;
                // Matching on nameof keeps the cases valid if a property is renamed.
                switch (pi.Name)
                {
                    case nameof(this.MeasCondMode):
                        dispString = this.MeasCondMode.Value.DispString;
                        break;
                    case nameof(this.SpecularComponent):
                        dispString = this.SpecularComponent.Value.DispString;
                        break;
                    default:
                        // continue skips every other property, so the area, UV, geometry and
                        // wavelength rows never appear in the tooltip.
                        continue;
                }
                if (att != null && !string.IsNullOrEmpty(dispString))
                {
                    // The translated format string receives the attribute's Name as argument 0 and
                    // the selected item's display text as argument 1.
                    sb.AppendLine(string.Format(TheGlobalization.Default.T(
                        CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_TOOLTIP_COUMN_TITLE_LINE), att.Name, dispString));
                }
            }
            // Returns an empty string when neither combo has display text.
            return sb.ToString();
        }

        /// <summary>
        /// Creating a property list.
        /// </summary>
        /// <param name="settingsData"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        private void CreatePropertyList(CM2500dMeasurementCondition settingsData, bool isUseOpacityAndHaze)
        {
            ObservableCollection<WelrevelComboBoxItem<CM2600dMeasCondModeEnum>> measCondModeList;
            // Opacity is offered only when the caller allows it and the trait is None or Opacity;
            // e.g. isUseOpacityAndHaze true with trait SpecularComponents takes the else branch
            // and offers Reflectance alone.
            if (isUseOpacityAndHaze == true
                && (_type == GroupTraitType.None || _type == GroupTraitType.Opacity))
            {
                measCondModeList = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasCondModeEnum>>()
                {
                    _measurementTypeReflectance,
                    _measurementTypeOpacity,
                };
                AddProperty(MeasCondMode = new ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum>(
                settingsData.MeasCondMode, measCondModeList, width: 120d));
                // Editability goes through GetActualEditable so QCTemplateLimit locks the row.
                MeasCondMode.Editable = GetActualEditable();
            }
            else
            {
                measCondModeList = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasCondModeEnum>>()
                {
                    _measurementTypeReflectance,
                };
                // settingsData is the same object as _measurementCondition, as the constructor
                // passes it, so this coercion changes the value the combo is built from: a stored
                // Opacity becomes Reflectance, which keeps the selection inside the one-item list.
                if (this._measurementCondition.MeasCondMode == CM2600dMeasCondModeEnum.OPACITY)
                {
                    this._measurementCondition.MeasCondMode = CM2600dMeasCondModeEnum.Reflectance;
                }
                AddProperty(MeasCondMode = new ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum>(
                settingsData.MeasCondMode, measCondModeList, width: 120d));
                MeasCondMode.Editable = GetActualEditable();
            }

            ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>> specularComponentEnumList;
            // SCI_SCE is listed only for traits None and SpecularComponents; other traits offer
            // SCI and SCE.
            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                specularComponentEnumList = new ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>>()
                {
                    _specularComponentSci,
                    _specularComponentSce,
                    _specularComponentSciSce,
                };
                AddProperty(SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum>(
                    settingsData.SpecularComponent, specularComponentEnumList, width: 120d));
                SpecularComponent.Editable = GetActualEditable();
            }
            else
            {
                specularComponentEnumList = new ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>>()
                {
                   _specularComponentSci,
                   _specularComponentSce,
                };
                AddProperty(SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum>(
                    settingsData.SpecularComponent, specularComponentEnumList,width: 120d));
                SpecularComponent.Editable = GetActualEditable();
            }
            // The remaining four rows are display-only text panels: area and UV show fixed
            // translated labels, and wavelength shows the visual range text.
            AddProperty(this.MeasurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(
                TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA)));
            MeasurementArea.Editable = GetActualEditable();
            AddProperty(this.UvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(
                TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_UV_CONDITION)));
            UvCondition.Editable = GetActualEditable();
            // Geometry starts empty and is filled by SetGeometry on the next line, which needs the
            // property to exist first.
            AddProperty(this.Geometry = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty));
            Geometry.Editable = GetActualEditable();
            // Reads the stored specular value directly because the change handler is not attached
            // yet.
            SetGeometry(this._measurementCondition.SpecularComponent);
            AddProperty(this.Wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(
                TheGlobalization.Default.T(CM2600dIds.WavelengthRangeVisual)));
            Wavelength.Editable = GetActualEditable();
        }

        /// <summary>
        /// Create property list for measurement condition editing.
        /// </summary>
        /// <param name="settingsData"></param>
        /// <param name="analyzer"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        /// <param name="editItems"></param>
        private void CreatePropertyListForEditMeasurementCondition(
            CM2500dMeasurementCondition settingsData,
            MeasuredDataAnalyzer analyzer,
            bool isUseOpacityAndHaze,
            bool[] editItems)
        {
            // Measurement mode.
            ObservableCollection<WelrevelComboBoxItem<CM2600dMeasCondModeEnum>> measCondModeList = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasCondModeEnum>>();

            // Same opacity rule as in CreatePropertyList.
            if (isUseOpacityAndHaze == true
                    && (_type == GroupTraitType.None || _type == GroupTraitType.Opacity))
            {
                measCondModeList.Add(_measurementTypeReflectance);
                measCondModeList.Add(_measurementTypeOpacity);
            }
            else
            {
                measCondModeList.Add(_measurementTypeReflectance);
            }

            // Coerces a stored mode that is not offered to the first entry, and writes it into the
            // caller's condition object. The list always begins with Reflectance, so
            // FirstOrDefault never yields null here; e.g. a stored Opacity with opacity disallowed
            // becomes Reflectance.
            if (measCondModeList.Select(x => x.Value).Contains(settingsData.MeasCondMode) == false)
            {
                settingsData.MeasCondMode = measCondModeList.FirstOrDefault().Value;
            }

            var tmp = new ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum>(
                settingsData.MeasCondMode, measCondModeList, width: 120d);
            // Passing false makes GetActualEditable return false in every mode, so the mode combo
            // is read-only on this path.
            tmp.Editable = GetActualEditable(flag: false);

            AddProperty(MeasCondMode = tmp);


            var specularComponentEnumList = new ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>>();

            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                // Two banks offer only the combined SCI_SCE entry; any other count offers SCI plus
                // a newly built SCE item rather than the shared static one.
                if (analyzer.GetBankCount() == 2)
                {
                    specularComponentEnumList.Add(_specularComponentSciSce);
                }
                else
                {
                    specularComponentEnumList.Add(_specularComponentSci);
                    specularComponentEnumList.Add(
                        new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(
                            CM2600dSpecularComponentEnum.SCE,
                            TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE)));
                }
            }
            else
            {
                specularComponentEnumList.Add(_specularComponentSci);
                specularComponentEnumList.Add(
                    new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(
                        CM2600dSpecularComponentEnum.SCE,
                        TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE)));
            }

            AddProperty(SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum>(
                settingsData.SpecularComponent, specularComponentEnumList, width: 120d));
            // When the analyzer reports the stored specular value as a none value, the first
            // listed entry is selected and Editable is left as constructed; otherwise editItems[1]
            // decides editability. E.g. two banks with a none value select SCI_SCE.
            if ((analyzer.IsNoneValue((int)settingsData.SpecularComponent)))
            {
                SpecularComponent.Value = specularComponentEnumList.FirstOrDefault();
            }
            else
            {
                SpecularComponent.Editable = editItems[1];
            }

            // Measurement area.
            var measurementAreaList =
                analyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea);
            AddProperty(this.MeasurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(
                TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA)));


            // Marks the area row modified when the analyzer's measurement areas do not include
            // MAV_8mm, the only area this class reports.
            if (!(measurementAreaList.Contains(DradeVio.Welrevel.Libs.Core.Property.MeasurementArea.MAV_8mm)))
            {
                this.MeasurementArea.SetModified();
            }

            // UV condition.
            var uvConditionList =
                analyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            AddProperty(this.UvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(
                TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_UV_CONDITION)));
            // The UV row stays unmodified only when the analyzer returns at least one UV condition
            // and every one is Full; an empty list counts as modified.
            if (!(uvConditionList.Any() && uvConditionList.All(p => p == DradeVio.Welrevel.Libs.Core.Property.UvCondition.Full)))
            {
                this.UvCondition.SetModified();
            }
            // Geometry.
            AddProperty(this.Geometry = new ApplicableProperty<WelrevelBindableTextPanel>(
                TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_GEOMETRY)));

            // Wavelength range.
            AddProperty(this.Wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(
                TheGlobalization.Default.T(CM2600dIds.WavelengthRangeVisual)));
        }

        /// <summary>
        /// Process to be executed when the value of the measurement condition mode has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeasCondMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs on every mode change, including the manual call from the constructor with an
            // empty property name.
            switch (this.MeasCondMode.Value.Value)
            {
                case CM2600dMeasCondModeEnum.Reflectance:
                    // Show SCI/SCE.
                    if (!this.SpecularComponent.Items.Contains(_specularComponentSciSce)
                        && (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents))
                    {
                        this.SpecularComponent.Items.Add(_specularComponentSciSce);
                    }
                    break;
                case CM2600dMeasCondModeEnum.OPACITY:
                    // Not show SCI/SCE
                    if (this.SpecularComponent.Items.Contains(_specularComponentSciSce))
                    {
                        // The selection moves to SCI before SCI_SCE is removed, so the combo never
                        // points at an item that is no longer in its list.
                        if (this.SpecularComponent.Value == _specularComponentSciSce)
                        {
                            this.SpecularComponent.Value = _specularComponentSci;
                        }
                        this.SpecularComponent.Items.Remove(_specularComponentSciSce);
                    }
                    break;
                default:
                    // Any mode other than these two only asserts; the lists stay unchanged and the
                    // notification below still fires.
                    WelrevelAssert.Assert2(false, "Unknown type.", "CM2600d", nameof(CM2500dMeasurementConditionViewModel), 386);
                    break;
            }
            // Tells listeners of the "ChangeViewModelProperty" name that a setting changed.
            RaiseChangeViewModelProperty();
        }

        /// <summary>
        /// Process to be executed when the value of the specular component has been changed.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpecularComponent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Keeps the Geometry text in step with the selected specular component before
            // notifying.
            this.SetGeometry(this.SpecularComponent.Value.Value);
            RaiseChangeViewModelProperty();
        }

        /// <summary>
        /// Raise "ChangeViewModelProperty".
        /// </summary>
        private void RaiseChangeViewModelProperty()
        {
            base.RaisePropertyChanged("ChangeViewModelProperty");
        }

        /// <summary>
        /// Set geometry.
        /// </summary>
        /// <param name="spec"></param>
        private void SetGeometry(CM2600dSpecularComponentEnum spec)
        {
            // Maps each specular value to a translated geometry label; any other value leaves the
            // current text unchanged.
            if (spec == CM2600dSpecularComponentEnum.SCI)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T(
                    CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_GEOMETRY_D8_8_DIFFUSE);
            }
            else if (spec == CM2600dSpecularComponentEnum.SCE)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T(
                    CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_GEOMETRY_8_D8);
            }
            else if (spec == CM2600dSpecularComponentEnum.SCI_SCE)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T(
                    CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_GEOMETRY_D8_8_D8);
            }
        }

        /// <summary>
        /// Accepts any CM2500dMeasurementCondition without inspecting its values; anything else,
        /// null included, reports ConditionNotMatch.
        /// </summary>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition,
            out CannotApplyCause cause)
        {
            if (condition is CM2500dMeasurementCondition conditionCasted)
            {
                cause = CannotApplyCause.None;
                return true;
            }
            else
            {
                cause = CannotApplyCause.ConditionNotMatch;
                return false;
            }
        }

        /// <summary>
        /// Convert to measurement mode.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private CompareMeasurementModeEnum ConvertToMeasCondMode(CM2600dMeasCondModeEnum value)
        {
            CompareMeasurementModeEnum retValue;
            // Unknown modes fall back to REFLECTANCE.
            switch (value)
            {
                case CM2600dMeasCondModeEnum.Reflectance:
                    retValue = CompareMeasurementModeEnum.REFLECTANCE;
                    break;
                case CM2600dMeasCondModeEnum.OPACITY:
                    retValue = CompareMeasurementModeEnum.OPACITY;
                    break;
                default:
                    retValue = CompareMeasurementModeEnum.REFLECTANCE;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Convert to specular component.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private CompareSpecularComponentEnum ConvertToSpecularComponent(CM2600dSpecularComponentEnum value)
        {
            CompareSpecularComponentEnum retValue;
            switch (value)
            {
                // SCI_SCE becomes the bitwise OR of SCI and SCE; unknown values fall back to SCI.
                case CM2600dSpecularComponentEnum.SCI_SCE:
                    retValue = CompareSpecularComponentEnum.SCI | CompareSpecularComponentEnum.SCE;
                    break;
                case CM2600dSpecularComponentEnum.SCI:
                    retValue = CompareSpecularComponentEnum.SCI;
                    break;
                case CM2600dSpecularComponentEnum.SCE:
                    retValue = CompareSpecularComponentEnum.SCE;
                    break;
                default:
                    retValue = CompareSpecularComponentEnum.SCI;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Convert to geometry.
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private CompareGeometryEnum ConvertToGeometry(CM2600dSpecularComponentEnum value)
        {
            CompareGeometryEnum retValue;
            switch (value)
            {
                // Only SCI_SCE maps to Di8_De8; SCI, SCE and any other value all map to Di8.
                case CM2600dSpecularComponentEnum.SCI_SCE:
                    retValue = CompareGeometryEnum.Di8_De8;
                    break;
                case CM2600dSpecularComponentEnum.SCI:
                    retValue = CompareGeometryEnum.Di8;
                    break;
                case CM2600dSpecularComponentEnum.SCE:
                    retValue = CompareGeometryEnum.Di8;
                    break;
                default:
                    retValue = CompareGeometryEnum.Di8;
                    break;
            }
            return retValue;
        }

        /// <summary>
        /// Returns whether or not the property should be set to an editable status.
        /// </summary>
        /// <param name="flag">Editable property when not in limited mode.</param>
        /// <returns></returns>
        private bool GetActualEditable(bool flag = true)
        {
            // QCTemplateLimit overrides the caller's flag; e.g. Full mode with the default flag
            // returns true, while QCTemplateLimit returns false even when flag is true.
            if (this._mode == MeasurementConditionSettingMode.QCTemplateLimit)
            {
                return false;
            }
            else
            {
                return flag;
            }
        }

    }
}
