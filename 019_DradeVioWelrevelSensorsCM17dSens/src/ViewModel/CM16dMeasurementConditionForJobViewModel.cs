/*
 * Presents one measurement condition as bindable properties in one of three layouts picked once in
 * the constructor: read-only text panels, a single specular-component combo box, or full combo
 * boxes for mode and specular component with fixed text for area and UV condition. Values flow in
 * through SetMeasurementCondition and flow back out by writing the current selections into the
 * held condition object or into a deep clone of it. In the full layout, a change of measurement
 * mode rebuilds the specular-component choices, so SCI+SCE is offered only when the mode is not
 * OPACITY. Every public property is assigned in every layout, with the unused ones created hidden
 * and left unregistered, so callers never read a null property.
 */
using System;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Sensor;

using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Property;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.ViewModel
{
    using CM17dMeasurementModeEnum = CM17dConst.CM17dMeasurementModeEnum;
    using CM17dMeasurementAreaEnum = CM17dConst.CM17dMeasurementAreaEnum;
    using CM17dSpecularComponentEnum = CM17dConst.CM17dSpecularComponentEnum;

    public class CM16dMeasurementConditionForJobViewModel : ApplicableBase, IMeasurementConditionControlViewModel, INotifyPropertyChanged
    {
        /// <summary>
        /// Builds the combo items once for the type, so every instance shares the same item
        /// objects. SetSpecularComponent can therefore find the previous selection again after it
        /// refills the list with these same objects.
        /// </summary>
        static CM16dMeasurementConditionForJobViewModel()
        {
            // Mode
            _mode_color = new WelrevelComboBoxItem<CM17dMeasurementModeEnum>(CM17dMeasurementModeEnum.COLOR_ONLY, TheGlobalization.Default.T((IDString)string.Empty));
            _mode_opacity = new WelrevelComboBoxItem<CM17dMeasurementModeEnum>(CM17dMeasurementModeEnum.OPACITY, TheGlobalization.Default.T((IDString)string.Empty));
            // Area
            _area_mav = new WelrevelComboBoxItem<CM17dMeasurementAreaEnum>(CM17dMeasurementAreaEnum.MAV, TheGlobalization.Default.T((IDString)string.Empty));
            // SpecularComponent
            _specularComponent_sci = new WelrevelComboBoxItem<CM17dSpecularComponentEnum>(CM17dSpecularComponentEnum.SCI, TheGlobalization.Default.T((IDString)string.Empty));
            _specularComponent_sce = new WelrevelComboBoxItem<CM17dSpecularComponentEnum>(CM17dSpecularComponentEnum.SCE, TheGlobalization.Default.T((IDString)string.Empty));
            _specularComponent_sci_sce = new WelrevelComboBoxItem<CM17dSpecularComponentEnum>(CM17dSpecularComponentEnum.SCI_SCE, TheGlobalization.Default.T((IDString)string.Empty));
            // Firmware Version
            _firm110 = new DeviceFirmwareVersion(1, 10, 0, " ");
            _firm120 = new DeviceFirmwareVersion(1, 20, 0, " ");
        }
        private static readonly WelrevelComboBoxItem<CM17dMeasurementModeEnum> _mode_color;
        private static readonly WelrevelComboBoxItem<CM17dMeasurementModeEnum> _mode_opacity;
        private static readonly WelrevelComboBoxItem<CM17dMeasurementAreaEnum> _area_mav;
        private static readonly WelrevelComboBoxItem<CM17dSpecularComponentEnum> _specularComponent_sci;
        private static readonly WelrevelComboBoxItem<CM17dSpecularComponentEnum> _specularComponent_sce;
        private static readonly WelrevelComboBoxItem<CM17dSpecularComponentEnum> _specularComponent_sci_sce;
        private static readonly DeviceFirmwareVersion _firm110;
        private static readonly DeviceFirmwareVersion _firm120;

        /// <summary>
        /// Besides feeding the combo boxes, these lists are the lookup tables the Create*Name
        /// methods use to turn enum values into display strings.
        /// </summary>
        private readonly ObservableCollection<WelrevelComboBoxItem<CM17dMeasurementModeEnum>> _itemMeasurementMode;
        private readonly ObservableCollection<WelrevelComboBoxItem<CM17dMeasurementAreaEnum>> _itemMeasurementArea;
        private readonly ObservableCollection<WelrevelComboBoxItem<CM17dSpecularComponentEnum>> _itemSpecularComponent;

        /// <summary>
        /// GetMeasurementCondition writes into this object and returns it, so the caller and this
        /// view model share one instance.
        /// </summary>
        private CM16dMeasurementCondition _measurementCondition;
        /// <summary>
        /// The sensor is only tested for null, to decide whether the specular list is rebuilt
        /// during construction.
        /// </summary>
        private CM16dCore _sensor;
        private bool _isOnlySpecularComponent;
        private bool _isReadOnly;


        /// <summary>
        /// The item lists are filled first because the Create* methods read them. Read-only takes
        /// precedence over isOnlySpecularComponent, and isUseOpacityAndHaze matters only in the
        /// full layout.
        /// </summary>
        public CM16dMeasurementConditionForJobViewModel(CM16dMeasurementCondition measurementCondition, CM16dCore sensor, bool isReadOnly, bool isUseOpacityAndHaze, bool isOnlySpecularComponent)
        {
            // Setting values available for ComboBoxes

            _itemMeasurementMode = new ObservableCollection<WelrevelComboBoxItem<CM17dMeasurementModeEnum>>() { _mode_color, _mode_opacity };
            _itemMeasurementArea = new ObservableCollection<WelrevelComboBoxItem<CM17dMeasurementAreaEnum>>() { _area_mav };
            _itemSpecularComponent = new ObservableCollection<WelrevelComboBoxItem<CM17dSpecularComponentEnum>>() { _specularComponent_sci, _specularComponent_sce, _specularComponent_sci_sce };

            // Initialize
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            _sensor = sensor;
            _isOnlySpecularComponent = isOnlySpecularComponent;
            _isReadOnly = isReadOnly;

            // ReadOnly
            if (_isReadOnly)
            {
                CreateReadOnlyPropertyList();
            }
            // OnlySpecularComponent
            else if (_isOnlySpecularComponent)
            {
                CreatePropertyListOnlySpecularComponent();
                // In this layout the only hook relays specular changes outward as a change of
                // "MeasurementCondition".
                SpecularComponent.PropertyChanged += SpecularComponent_RaisePropertyChanged;
            }
            // MeasurementCondition, MeasurementConditionSetDetail
            else
            {
                CreatePropertyList(isUseOpacityAndHaze);

                // The handlers are attached only after CreatePropertyList has created the
                // properties they listen to.
                this.SpecularComponent.PropertyChanged += SpecularComponent_PropertyChanged;
                this.MeasurementMode.PropertyChanged += MeasurementMode_PropertyChanged;
                this.MeasurementArea.PropertyChanged += MeasurementArea_PropertyChanged;
                if (_sensor != null)
                {
                    // Example: a condition with OPACITY and SCI_SCE plus a sensor makes the
                    // rebuilt list SCI and SCE only, so the selection falls back to SCI. Without a
                    // sensor, all three items stay offered until the mode changes.
                    SetSpecularComponent();
                }
            }
        }

        [WelrevelCategory("", "IDS_JOB_SETTINGS_MEASUREMENT_MODE_LABEL")]
        public ApplicableWelrevelComboBoxProperty<CM17dMeasurementModeEnum> MeasurementMode { get; private set; }

        [WelrevelCategory("", "IDS_JOB_SETTINGS_SPECULAR_COMPONENT_LABEL")]
        public ApplicableWelrevelComboBoxProperty<CM17dSpecularComponentEnum> SpecularComponent { get; private set; }

        /// <summary>
        /// Each pair of label-sharing properties (combo versus text) has only one member registered
        /// with AddProperty per layout; the other exists hidden.
        /// </summary>
        [WelrevelCategory("", "IDS_JOB_SETTINGS_MEASUREMENT_MODE_LABEL")]
        public ApplicableProperty<WelrevelBindableTextPanel> MeasurementModeText { get; private set; }

        [WelrevelCategory("", "IDS_JOB_SETTINGS_MEASUREMENT_AREA_LABEL")]
        public ApplicableProperty<WelrevelBindableTextPanel> MeasurementArea { get; private set; }

        [WelrevelCategory("", "IDS_JOB_SETTINGS_SPECULAR_COMPONENT_LABEL")]
        public ApplicableProperty<WelrevelBindableTextPanel> SpecularComponentText { get; private set; }

        [WelrevelCategory("", "IDS_JOB_SETTINGS_UV_CONDITION_LABEL")]
        public ApplicableProperty<WelrevelBindableTextPanel> UvCondition { get; private set; }

        /// <summary>
        /// The area is always written as MAV, the only area offered. In the specular-only layout,
        /// mode and area keep whatever the held object already had.
        /// </summary>
        public IMeasurementCondition GetMeasurementCondition()
        {
            if (_isOnlySpecularComponent)
            {
                _measurementCondition.SpecularComponent = SpecularComponent.Value.Value;
            }
            else
            {
                _measurementCondition.MeasurementArea = CM17dMeasurementAreaEnum.MAV;
                _measurementCondition.MeasurementMode = MeasurementMode.Value.Value;
                _measurementCondition.SpecularComponent = SpecularComponent.Value.Value;
            }

            return _measurementCondition;
        }

        /// <summary>
        /// Applies the same writes as GetMeasurementCondition to a copy, so the held object is left
        /// unchanged and later edits here do not reach the returned snapshot.
        /// </summary>
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            var condition = _measurementCondition.DeepClone();

            if (_isOnlySpecularComponent)
            {
                condition.SpecularComponent = SpecularComponent.Value.Value;
            }
            else
            {
                condition.MeasurementArea = CM17dMeasurementAreaEnum.MAV;
                condition.MeasurementMode = this.MeasurementMode.Value.Value;
                condition.SpecularComponent = SpecularComponent.Value.Value;
            }

            return condition;
        }

        /// <summary>
        /// With a null condition, the read-only layout just blanks all four text panels.
        /// </summary>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            if ((condition == null) && _isReadOnly)
            {
                MeasurementArea.Value.Value = string.Empty;
                MeasurementModeText.Value.Value = string.Empty;
                SpecularComponentText.Value.Value = string.Empty;
                UvCondition.Value.Value = string.Empty;
            }
            else
            {
                // The is test fails for null as well, so a null condition in an editable layout
                // also throws here.
                if (!(condition is CM16dMeasurementCondition))
                {
                    throw new InvalidCastException("MeasurementCondition is not CM16MeasurementCondition class object.");
                }

                if (_isReadOnly)
                {
                    MeasurementArea.Value.Value = TheGlobalization.Default.T((IDString)string.Empty);
                    // The display names come from the full item lists, so OPACITY still gets its
                    // name even if an editable layout would not offer it.
                    MeasurementModeText.Value.Value = CreateMeasurementModeName((condition as CM16dMeasurementCondition).MeasurementMode);
                    SpecularComponentText.Value.Value = CreateSpecularComponentName((condition as CM16dMeasurementCondition).SpecularComponent);
                    UvCondition.Value.Value = TheGlobalization.Default.T((IDString)string.Empty);
                }
                else
                {
                    if (_isOnlySpecularComponent == true)
                    {
                        SpecularComponent.ChangeValue((condition as CM16dMeasurementCondition).SpecularComponent);
                    }
                    else
                    {
                        // Mode is set before specular component, so if the mode change rebuilds
                        // the specular list through MeasurementMode_PropertyChanged, the specular
                        // value is then applied to the rebuilt list.
                        MeasurementMode.ChangeValue((condition as CM16dMeasurementCondition).MeasurementMode);
                        SpecularComponent.ChangeValue((condition as CM16dMeasurementCondition).SpecularComponent);
                    }
                }
            }
        }

        public override void Suspend()
        {
        }

        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            return null;
        }

        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
        }

        public string GetSaveMeasurementConditionToolTipString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Only the runtime type is checked: any CM16dMeasurementCondition is accepted whatever its
        /// values, while null or another condition type reports InstrumentNotMatch.
        /// </summary>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            if (condition as CM16dMeasurementCondition != null)
            {
                cause = CannotApplyCause.None;
                return true;
            }

            cause = CannotApplyCause.InstrumentNotMatch;
            return false;
        }

        #region Private Methods

        /// <summary>
        /// Builds the full editable layout. Area and UV condition are fixed localized text panels
        /// rather than choices, and GetMeasurementCondition writes MAV regardless.
        /// </summary>
        private void CreatePropertyList(bool isUseOpacityAndHaze)
        {
            // MeasurementMode
            if (isUseOpacityAndHaze)
            {
                this.AddProperty(this.MeasurementMode = new ApplicableWelrevelComboBoxProperty<CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, _itemMeasurementMode));
            }
            else
            {
                // Without opacity support the mode combo is given a fresh list holding only the
                // colour item, instead of the shared two-item list.
                var itemList = new ObservableCollection<WelrevelComboBoxItem<CM17dMeasurementModeEnum>>() { _mode_color };
                this.AddProperty(this.MeasurementMode = new ApplicableWelrevelComboBoxProperty<CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, itemList));
            }

            this.AddProperty(this.MeasurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)string.Empty)));

            // SpecularComponent
            this.AddProperty(this.SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM17dSpecularComponentEnum>(_measurementCondition.SpecularComponent, _itemSpecularComponent, null, 120));

            // UvCondition
            this.AddProperty(this.UvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)string.Empty)));

            // MeasurementModeText
            this.MeasurementModeText = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty) { Visible = false };
            // Both text panels are created hidden and not registered, so that code touching them
            // in any layout finds objects rather than null.
            this.SpecularComponentText = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty) { Visible = false };
        }


        /// <summary>
        /// Only the specular combo is registered. The rest are created hidden so the public
        /// properties are non-null, and GetMeasurementCondition reads only SpecularComponent in
        /// this layout.
        /// </summary>
        private void CreatePropertyListOnlySpecularComponent()
        {
            // SpecularComponent
            this.AddProperty(this.SpecularComponent =
                new ApplicableWelrevelComboBoxProperty<CM17dSpecularComponentEnum>(_measurementCondition.SpecularComponent, _itemSpecularComponent, null, 120));

            // these are not need in OnlySpecularComponent
            this.MeasurementMode = new ApplicableWelrevelComboBoxProperty<CM17dMeasurementModeEnum>(CM17dMeasurementModeEnum.COLOR_ONLY, _itemMeasurementMode) { Visible = false };
            this.MeasurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty) { Visible = false };
            this.MeasurementModeText = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty) { Visible = false };
            this.SpecularComponentText = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty) { Visible = false };
            this.UvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty) { Visible = false };
        }

        /// <summary>
        /// Reacts to any property change on the mode combo, not just Value. It skips senders of
        /// another type and a null selection, because CanSetSciAndSce dereferences Value.
        /// </summary>
        private void MeasurementMode_PropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (!(sender is ApplicableWelrevelComboBoxProperty<CM17dMeasurementModeEnum>) || !(sender is ApplicableWelrevelComboBoxProperty<CM17dMeasurementModeEnum> property) || (property.Value == null))
            {
                return;
            }

            SetSpecularComponent();
        }

        private void SpecularComponent_PropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (!(sender is ApplicableWelrevelComboBoxProperty<CM17dSpecularComponentEnum>) || !(sender is ApplicableWelrevelComboBoxProperty<CM17dSpecularComponentEnum> item) || (item.Value == null))
            {
            }
        }

        private void MeasurementArea_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (!(sender is ApplicableWelrevelComboBoxProperty<CM17dMeasurementAreaEnum>) || !(sender is ApplicableWelrevelComboBoxProperty<CM17dMeasurementAreaEnum> item) || (item.Value == null))
            {
            }
        }

        /// <summary>
        /// Rebuilds the specular choices while keeping the user's choice when possible. Example:
        /// COLOR_ONLY with SCI_SCE selected, then switching to OPACITY, drops SCI_SCE and selects
        /// SCI. Switching back re-adds SCI_SCE but keeps SCI, since SCI is still in the list.
        /// </summary>
        private void SetSpecularComponent()
        {
            // The selection is captured before Clear, because emptying the list would otherwise
            // lose track of it.
            var recoveryValue = this.SpecularComponent.Value;

            this.SpecularComponent.Items.Clear();

            SpecularComponent.Items.Add(_specularComponent_sci);
            SpecularComponent.Items.Add(_specularComponent_sce);
            if (this.CanSetSciAndSce())
            {
                SpecularComponent.Items.Add(_specularComponent_sci_sce);
            }

            // The selection is restored only if the same item is still offered; otherwise the
            // first item, SCI, becomes the selection.
            if (recoveryValue != null && this.SpecularComponent.Items.Contains(recoveryValue))
            {
                this.SpecularComponent.Value = recoveryValue;
            }
            else if (this.SpecularComponent.Items.Any())
            {
                this.SpecularComponent.Value = this.SpecularComponent.Items.First();
            }
        }

        /// <summary>
        /// SCI+SCE is refused only for OPACITY; every other mode allows it. MeasurementMode.Value
        /// must be non-null when this runs.
        /// </summary>
        private bool CanSetSciAndSce()
        {
            if (this.MeasurementMode.Value.Value == CM17dMeasurementModeEnum.OPACITY)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the display-only layout from the held condition. The combos are created hidden
        /// with fixed COLOR_ONLY and SCI values so that members reading them still find objects.
        /// </summary>
        private void CreateReadOnlyPropertyList()
        {
            this.AddProperty(this.MeasurementModeText = new ApplicableProperty<WelrevelBindableTextPanel>(this.CreateMeasurementModeName(_measurementCondition.MeasurementMode)));

            this.AddProperty(this.MeasurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)string.Empty)));

            this.AddProperty(this.SpecularComponentText = new ApplicableProperty<WelrevelBindableTextPanel>(this.CreateSpecularComponentName(_measurementCondition.SpecularComponent)));

            this.AddProperty(this.UvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)string.Empty)));

            this.MeasurementMode = new ApplicableWelrevelComboBoxProperty<CM17dMeasurementModeEnum>(CM17dMeasurementModeEnum.COLOR_ONLY, _itemMeasurementMode) { Visible = false };
            this.SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM17dSpecularComponentEnum>(CM17dSpecularComponentEnum.SCI, _itemSpecularComponent, null, 120)
            {
                Visible = false
            };
        }

        /// <summary>
        /// Returns the display string of the first item whose enum value matches, or an empty
        /// string when no item matches. For example, OPACITY resolves through _itemMeasurementMode,
        /// which always holds both modes.
        /// </summary>
        private string CreateMeasurementModeName(CM17dMeasurementModeEnum measurementMode)
        {
            if (_itemMeasurementMode.Any(x => x.Value == measurementMode))
            {
                return _itemMeasurementMode.Where(x => x.Value == measurementMode).FirstOrDefault().DispString;
            }

            return string.Empty;
        }

        private string CreateMeasurementAreaName(CM17dMeasurementAreaEnum measurementArea)
        {
            if (_itemMeasurementArea.Any(x => x.Value == measurementArea))
            {
                return _itemMeasurementArea.Where(x => x.Value == measurementArea).FirstOrDefault().DispString;
            }

            return string.Empty;
        }

        /// <summary>
        /// Uses the same lookup as the mode name over the three-item specular list, which is fixed
        /// at construction.
        /// </summary>
        private string CreateSpecularComponentName(CM17dSpecularComponentEnum specularComponent)
        {
            if (_itemSpecularComponent.Any(x => x.Value == specularComponent))
            {
                return _itemSpecularComponent.Where(x => x.Value == specularComponent).FirstOrDefault().DispString;
            }

            return string.Empty;
        }

        /// <summary>
        /// Only changes of "Value" are forwarded. Other notifications from the combo, such as
        /// visibility or item changes, are not reported as a condition change.
        /// </summary>
        private void SpecularComponent_RaisePropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            if (eventArgs.PropertyName == "Value")
            {
                this.RaisePropertyChanged("MeasurementCondition");
            }
        }
        #endregion Private Methods
    }
}
