/*
 * A job view model for editing or displaying a CM17dMeasurementCondition's measurement mode,
 * measurement area and specular component. The constructor picks one of three layouts: read-only
 * text panels, a specular-component-only combo box, or full editable combo boxes. Each layout
 * creates every property so none is null, but registers only the visible ones through AddProperty
 * and hides the rest. In the full layout, a mode change rebuilds the specular-component items so
 * SCI_SCE is offered only when the mode is not OPACITY. The Get methods write the combo selections
 * back into a condition, and SetMeasurementCondition pushes a condition's values into whichever
 * controls the layout uses.
 */
namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.ViewModel {
    public class CM17dMeasurementConditionForJobViewModel : DradeVio.Welrevel.Libs.Infrastructure.ApplicableBase, DradeVio.Welrevel.Libs.Sensor.IMeasurementConditionControlViewModel, System.ComponentModel.INotifyPropertyChanged {
        /// <summary>
        /// The combo items are created once by the static constructor and shared by every instance.
        /// Because the same item objects appear in every list, SetSpecularComponent can test
        /// whether an item object is still offered after rebuilding the list.
        /// </summary>
        private static readonly DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum> _mode_color;
        private static readonly DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum> _mode_opacity;
        private static readonly DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum> _area_mav;
        private static readonly DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum> _area_sav;
        private static readonly DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sci;
        private static readonly DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sce;
        private static readonly DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sci_sce;
        private static readonly DradeVio.Welrevel.Libs.Core.Property.DeviceFirmwareVersion _firm110;
        private static readonly DradeVio.Welrevel.Libs.Core.Property.DeviceFirmwareVersion _firm120;
        /// <summary>
        /// These per-instance lists hold the shared items. They serve as the combo boxes' option
        /// lists and as lookup tables that turn an enum value into its display string in the
        /// Create*Name methods.
        /// </summary>
        private readonly System.Collections.ObjectModel.ObservableCollection<DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>> _itemMeasurementMode;
        private readonly System.Collections.ObjectModel.ObservableCollection<DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>> _itemMeasurementArea;
        private readonly System.Collections.ObjectModel.ObservableCollection<DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>> _itemSpecularComponent;
        /// <summary>
        /// The constructor receives this object and GetMeasurementCondition writes into it and
        /// returns it, so the caller and this view model share the same instance.
        /// </summary>
        private CM17dMeasurementCondition _measurementCondition;
        /// <summary>
        /// This may be null. It is read only once, in the constructor, to decide whether the
        /// specular-component list is filtered for the initial mode.
        /// </summary>
        private CM17dCore _sensor;
        /// <summary>
        /// These two flags select the layout. The constructor tests _isReadOnly first, so a
        /// read-only view model builds the text-panel layout even when this flag is also set.
        /// </summary>
        private bool _isOnlySpecularComponent;
        private bool _isReadOnly;
        private DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum> _measurementMode;
        private DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum> _measurementArea;
        private DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum> _specularComponent;
        private DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel> _measurementModeText;
        private DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel> _measurementAreaText;
        private DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel> _specularComponentText;
        private DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel> _uvCondition;
        [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("", "IDS_JOB_SETTINGS_MEASUREMENT_MODE_LABEL")]
        public DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum> MeasurementMode {
            get {
                return _measurementMode;
            }
            private set {
                _measurementMode = value;
            }
        }
        [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("", "IDS_JOB_SETTINGS_MEASUREMENT_AREA_LABEL")]
        public DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum> MeasurementArea {
            get {
                return _measurementArea;
            }
            private set {
                _measurementArea = value;
            }
        }
        [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("", "IDS_JOB_SETTINGS_SPECULAR_COMPONENT_LABEL")]
        public DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum> SpecularComponent {
            get {
                return _specularComponent;
            }
            private set {
                _specularComponent = value;
            }
        }
        [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("", "IDS_JOB_SETTINGS_MEASUREMENT_MODE_LABEL")]
        public DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel> MeasurementModeText {
            get {
                return _measurementModeText;
            }
            private set {
                _measurementModeText = value;
            }
        }
        [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("", "IDS_JOB_SETTINGS_MEASUREMENT_AREA_LABEL")]
        public DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel> MeasurementAreaText {
            get {
                return _measurementAreaText;
            }
            private set {
                _measurementAreaText = value;
            }
        }
        [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("", "IDS_JOB_SETTINGS_SPECULAR_COMPONENT_LABEL")]
        public DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel> SpecularComponentText {
            get {
                return _specularComponentText;
            }
            private set {
                _specularComponentText = value;
            }
        }
        [DradeVio.Welrevel.Libs.Infrastructure.WelrevelCategoryAttribute("", "IDS_JOB_SETTINGS_UV_CONDITION_LABEL")]
        public DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel> UvCondition {
            get {
                return _uvCondition;
            }
            private set {
                _uvCondition = value;
            }
        }
        /// <summary>
        /// A null measurementCondition throws, but sensor may be null. The option lists are built
        /// first because every layout builder reads them. Each layout returns early, so change
        /// handlers are attached only in the two editable layouts.
        /// </summary>
        public CM17dMeasurementConditionForJobViewModel(CM17dMeasurementCondition measurementCondition, CM17dCore sensor, bool isReadOnly, bool isUseOpacityAndHaze, bool isOnlySpecularComponent) {
            _itemMeasurementMode = new System.Collections.ObjectModel.ObservableCollection<DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>(){_mode_color, _mode_opacity};
            _itemMeasurementArea = new System.Collections.ObjectModel.ObservableCollection<DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>>(){_area_mav, _area_sav};
            _itemSpecularComponent = new System.Collections.ObjectModel.ObservableCollection<DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>>(){_specularComponent_sci, _specularComponent_sce, _specularComponent_sci_sce};
            // The check comes before any layout builder runs, because each builder reads the
            // condition's values to seed its controls.
            _measurementCondition = measurementCondition ?? throw new System.ArgumentNullException();
            _sensor = sensor;
            _isOnlySpecularComponent = isOnlySpecularComponent;
            _isReadOnly = isReadOnly;
            // The read-only layout attaches no handlers. Its controls change only through
            // SetMeasurementCondition.
            if (_isReadOnly) {
                CreateReadOnlyPropertyList();
                return;
            }
            if (_isOnlySpecularComponent) {
                CreatePropertyListOnlySpecularComponent();
                // In the specular-only layout this handler re-raises the combo's change as a
                // notification on the view model itself, so listeners of the view model see the
                // selection change.
                SpecularComponent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SpecularComponent_RaisePropertyChanged);
                return;
            }
            CreatePropertyList(isUseOpacityAndHaze);
            // Handlers are attached only after CreatePropertyList has assigned the properties.
            // Subscribing earlier would dereference null properties.
            SpecularComponent.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(SpecularComponent_PropertyChanged);
            MeasurementMode.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(MeasurementMode_PropertyChanged);
            MeasurementArea.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(MeasurementArea_PropertyChanged);
            // Without a sensor, the initial specular list keeps all three items even when the
            // loaded mode is OPACITY, until the mode changes. With a sensor, take a condition of
            // OPACITY and SCI_SCE: the list is rebuilt to SCI and SCE, the old selection is no
            // longer offered, and the selection falls back to SCI.
            if (_sensor != null) {
                SetSpecularComponent();
            }
        }
        /// <summary>
        /// In read-only mode the stored condition is returned unchanged. Otherwise the current
        /// combo selections are copied into the stored object first, so the returned reference also
        /// changes what this view model holds.
        /// </summary>
        public DradeVio.Welrevel.Libs.Core.IMeasurementCondition GetMeasurementCondition() {
            if (_isOnlySpecularComponent) {
                // Only the specular component is editable in this layout. Mode and area keep the
                // values the condition was loaded with, not the hidden COLOR_ONLY and MAV
                // defaults.
                _measurementCondition.SpecularComponent = SpecularComponent.Value.Value;
            } else if (!_isReadOnly) {
                _measurementCondition.MeasurementArea = MeasurementArea.Value.Value;
                _measurementCondition.MeasurementMode = MeasurementMode.Value.Value;
                _measurementCondition.SpecularComponent = SpecularComponent.Value.Value;
            }
            return _measurementCondition;
        }
        /// <summary>
        /// Follows the same write-back rules as GetMeasurementCondition, but on a deep clone. The
        /// stored condition and any reference handed out earlier stay untouched.
        /// </summary>
        public DradeVio.Welrevel.Libs.Core.IMeasurementCondition GetMeasurementConditionDeepCloned() {
            CM17dMeasurementCondition measurementcondition = _measurementCondition.DeepClone();
            if (_isOnlySpecularComponent) {
                measurementcondition.SpecularComponent = SpecularComponent.Value.Value;
            } else if (!_isReadOnly) {
                measurementcondition.MeasurementArea = MeasurementArea.Value.Value;
                measurementcondition.MeasurementMode = MeasurementMode.Value.Value;
                measurementcondition.SpecularComponent = SpecularComponent.Value.Value;
            }
            return measurementcondition;
        }
        /// <summary>
        /// A null condition is accepted only in read-only mode, where it blanks all four text
        /// panels. In the editable layouts, null passes through the cast as null and throws
        /// InvalidCastException, just like a condition of another type.
        /// </summary>
        public void SetMeasurementCondition(DradeVio.Welrevel.Libs.Core.IMeasurementCondition condition) {
            if (condition == null && _isReadOnly) {
                MeasurementAreaText.Value.Value = string.Empty;
                MeasurementModeText.Value.Value = string.Empty;
                SpecularComponentText.Value.Value = string.Empty;
                UvCondition.Value.Value = string.Empty;
                return;
            }
            CM17dMeasurementCondition measurementcondition = condition as CM17dMeasurementCondition;
            if (measurementcondition == null) {
                throw new System.InvalidCastException(epgHVgpaKBF.Oiv2NbXEe("14"));
            }
            // Read-only mode refreshes the display strings from the condition. An enum value with
            // no matching combo item shows as an empty string.
            if (_isReadOnly) {
                MeasurementAreaText.Value.Value = CreateMeasurementAreaName(measurementcondition.MeasurementArea);
                MeasurementModeText.Value.Value = CreateMeasurementModeName(measurementcondition.MeasurementMode);
                SpecularComponentText.Value.Value = CreateSpecularComponentName(measurementcondition.SpecularComponent);
                UvCondition.Value.Value = DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("15"));
                return;
            }
            // Only the specular component is pushed in this layout. Mode and area remain at their
            // hidden defaults.
            if (_isOnlySpecularComponent) {
                SpecularComponent.ChangeValue(measurementcondition.SpecularComponent);
                return;
            }
            // The specular component is set last. That way it is applied after any rebuild of its
            // item list that a mode change may trigger through MeasurementMode_PropertyChanged;
            // setting it first could let the rebuild replace it with SCI.
            MeasurementArea.ChangeValue(measurementcondition.MeasurementArea);
            MeasurementMode.ChangeValue(measurementcondition.MeasurementMode);
            SpecularComponent.ChangeValue(measurementcondition.SpecularComponent);
        }
        public override void Suspend() {
        }
        public DradeVio.Welrevel.Libs.Core.CompareMeasurementConditionCollection GetCompareItemList() {
            return null;
        }
        public void CompareMeasurementConditionItem(DradeVio.Welrevel.Libs.Core.CompareMeasurementConditionCollection targetItemList) {
        }
        public string GetSaveMeasurementConditionToolTipString() {
            return string.Empty;
        }
        /// <summary>
        /// Any CM17dMeasurementCondition is accepted whatever its values. Every other condition
        /// type is rejected with InstrumentNotMatch.
        /// </summary>
        public bool CanApplyMeasurementCondition(DradeVio.Welrevel.Libs.Core.IMeasurementCondition condition, out DradeVio.Welrevel.Libs.Sensor.CannotApplyCause cause) {
            if (condition is CM17dMeasurementCondition) {
                cause = DradeVio.Welrevel.Libs.Sensor.CannotApplyCause.None;
                return true;
            }
            cause = DradeVio.Welrevel.Libs.Sensor.CannotApplyCause.InstrumentNotMatch;
            return false;
        }
        /// <summary>
        /// Builds the full editable layout: the mode, area, specular and UV-condition properties
        /// are registered. The three text panels are created hidden and left unregistered, so their
        /// getters return objects rather than null.
        /// </summary>
        private void CreatePropertyList(bool isUseOpacityAndHaze) {
            // When isUseOpacityAndHaze is false, the mode combo offers only the colour item. A
            // condition already holding OPACITY is still passed as the initial value.
            if (isUseOpacityAndHaze) {
                AddProperty(MeasurementMode = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, _itemMeasurementMode));
            } else {
                AddProperty(MeasurementMode = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, new System.Collections.ObjectModel.ObservableCollection<DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>(){_mode_color}));
            }
            AddProperty(MeasurementArea = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum>(_measurementCondition.MeasurementArea, _itemMeasurementArea));
            AddProperty(SpecularComponent = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(_measurementCondition.SpecularComponent, _itemSpecularComponent, null, 120.0));
            // The UV-condition panel shows one fixed translated text, the same one the read-only
            // layout and SetMeasurementCondition use.
            AddProperty(UvCondition = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("15"))));
            MeasurementModeText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(string.Empty) {
                Visible = false
            };
            MeasurementAreaText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(string.Empty) {
                Visible = false
            };
            SpecularComponentText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(string.Empty) {
                Visible = false
            };
        }
        /// <summary>
        /// Only the specular combo is registered. Mode and area get fixed hidden defaults,
        /// COLOR_ONLY and MAV, which the Get methods never read in this layout, and the text and UV
        /// panels are hidden and empty.
        /// </summary>
        private void CreatePropertyListOnlySpecularComponent() {
            AddProperty(SpecularComponent = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(_measurementCondition.SpecularComponent, _itemSpecularComponent, null, 120.0));
            MeasurementMode = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, _itemMeasurementMode) {
                Visible = false
            };
            MeasurementArea = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum>(CM17dConst.CM17dMeasurementAreaEnum.MAV, _itemMeasurementArea) {
                Visible = false
            };
            MeasurementModeText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(string.Empty) {
                Visible = false
            };
            MeasurementAreaText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(string.Empty) {
                Visible = false
            };
            SpecularComponentText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(string.Empty) {
                Visible = false
            };
            UvCondition = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(string.Empty) {
                Visible = false
            };
        }
        /// <summary>
        /// The null check is required because SetSpecularComponent, through CanSetSciAndSce, reads
        /// MeasurementMode.Value.Value and would throw on a cleared selection.
        /// </summary>
        private void MeasurementMode_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs) {
            if (sender is DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum> property && property.Value != null) {
                SetSpecularComponent();
            }
        }
        private void SpecularComponent_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs) {
            DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum> specularComponent = sender as DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>;
            if (specularComponent != null) {
                DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> value = specularComponent.Value;
            }
        }
        private void MeasurementArea_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e) {
            DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum> measurementArea = sender as DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum>;
            if (measurementArea != null) {
                DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum> value = measurementArea.Value;
            }
        }
        /// <summary>
        /// Rebuilds the specular items in place on the same Items collection the combo is bound to.
        /// The current selection is captured before Clear so it can be restored if it is still
        /// offered.
        /// </summary>
        private void SetSpecularComponent() {
            DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> nowValue = SpecularComponent.Value;
            SpecularComponent.Items.Clear();
            SpecularComponent.Items.Add(_specularComponent_sci);
            SpecularComponent.Items.Add(_specularComponent_sce);
            // SCI_SCE is appended only when the mode allows it, so the list holds either SCI and
            // SCE, or SCI, SCE and SCI_SCE.
            if (CanSetSciAndSce()) {
                SpecularComponent.Items.Add(_specularComponent_sci_sce);
            }
            // The previous selection is kept when its item is still in the rebuilt list. For
            // example, SCE survives a switch to OPACITY.
            if (nowValue != null && SpecularComponent.Items.Contains(nowValue)) {
                SpecularComponent.Value = nowValue;
                return;
            }
            // SCI and SCE were just added, so this test always passes here and the fallback
            // selection is SCI, for instance when SCI_SCE was chosen and the mode becomes OPACITY.
            if (System.Linq.Enumerable.Any(SpecularComponent.Items)) {
                SpecularComponent.Value = System.Linq.Enumerable.First(SpecularComponent.Items);
            }
        }
        /// <summary>
        /// Only OPACITY excludes the combined option; COLOR_ONLY returns true. The caller must
        /// ensure MeasurementMode has a selected item, since a null Value would throw here.
        /// </summary>
        private bool CanSetSciAndSce() {
            if (MeasurementMode.Value.Value == CM17dConst.CM17dMeasurementModeEnum.OPACITY) {
                return false;
            }
            return true;
        }
        /// <summary>
        /// Registers the three text panels with display names taken from the condition, plus the UV
        /// panel. The combo properties are created hidden with fixed defaults, so code that reads
        /// them, such as the Get methods, finds objects rather than null.
        /// </summary>
        private void CreateReadOnlyPropertyList() {
            AddProperty(MeasurementModeText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(CreateMeasurementModeName(_measurementCondition.MeasurementMode)));
            AddProperty(MeasurementAreaText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(CreateMeasurementAreaName(_measurementCondition.MeasurementArea)));
            AddProperty(SpecularComponentText = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(CreateSpecularComponentName(_measurementCondition.SpecularComponent)));
            AddProperty(UvCondition = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableProperty<DradeVio.Welrevel.Libs.Infrastructure.WelrevelBindableTextPanel>(DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("15"))));
            MeasurementMode = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, _itemMeasurementMode) {
                Visible = false
            };
            MeasurementArea = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum>(CM17dConst.CM17dMeasurementAreaEnum.MAV, _itemMeasurementArea) {
                Visible = false
            };
            SpecularComponent = new DradeVio.Welrevel.Libs.Infrastructure.ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCI, _itemSpecularComponent, null, 120.0) {
                Visible = false
            };
        }
        /// <summary>
        /// The Any test guarantees that FirstOrDefault finds a match, so DispString is never read
        /// from null. For example, OPACITY yields the opacity item's display string, while a value
        /// absent from both items yields an empty string. The full list is always searched,
        /// whatever isUseOpacityAndHaze was.
        /// </summary>
        private string CreateMeasurementModeName(CM17dConst.CM17dMeasurementModeEnum measurementMode) {
            if (System.Linq.Enumerable.Any(_itemMeasurementMode, (DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum> x) => x.Value == measurementMode)) {
                return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(_itemMeasurementMode, (DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum> x) => x.Value == measurementMode)).DispString;
            }
            return string.Empty;
        }
        /// <summary>
        /// Same lookup as CreateMeasurementModeName, over the two area items. A value matching
        /// neither MAV nor SAV gives an empty string.
        /// </summary>
        private string CreateMeasurementAreaName(CM17dConst.CM17dMeasurementAreaEnum measurementArea) {
            if (System.Linq.Enumerable.Any(_itemMeasurementArea, (DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum> x) => x.Value == measurementArea)) {
                return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(_itemMeasurementArea, (DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum> x) => x.Value == measurementArea)).DispString;
            }
            return string.Empty;
        }
        /// <summary>
        /// Same lookup over all three specular items, including SCI_SCE, regardless of whether the
        /// editable list currently offers it.
        /// </summary>
        private string CreateSpecularComponentName(CM17dConst.CM17dSpecularComponentEnum specularComponent) {
            if (System.Linq.Enumerable.Any(_itemSpecularComponent, (DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> x) => x.Value == specularComponent)) {
                return System.Linq.Enumerable.FirstOrDefault(System.Linq.Enumerable.Where(_itemSpecularComponent, (DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> x) => x.Value == specularComponent)).DispString;
            }
            return string.Empty;
        }
        /// <summary>
        /// Only change notifications carrying the first looked-up property name are forwarded. They
        /// are re-raised on the view model under the second looked-up name, and all other property
        /// changes on the combo are ignored.
        /// </summary>
        private void SpecularComponent_RaisePropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs eventArgs) {
            if (eventArgs.PropertyName == epgHVgpaKBF.Oiv2NbXEe("18")) {
                RaisePropertyChanged(epgHVgpaKBF.Oiv2NbXEe("19"));
            }
        }
        /// <summary>
        /// Runs once, before first use of the type. The display strings are translated at that
        /// moment and then shared by every instance, so later instances reuse that text rather than
        /// translating again.
        /// </summary>
        static CM17dMeasurementConditionForJobViewModel() {
            _mode_color = new DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>(CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("20")));
            _mode_opacity = new DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>(CM17dConst.CM17dMeasurementModeEnum.OPACITY, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("21")));
            _area_mav = new DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>(CM17dConst.CM17dMeasurementAreaEnum.MAV, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("22")));
            _area_sav = new DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>(CM17dConst.CM17dMeasurementAreaEnum.SAV, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("23")));
            _specularComponent_sci = new DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCI, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("24")));
            _specularComponent_sce = new DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCE, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("25")));
            _specularComponent_sci_sce = new DradeVio.Welrevel.Libs.Infrastructure.WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCI_SCE, DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T(epgHVgpaKBF.Oiv2NbXEe("26")));
            _firm110 = new DradeVio.Welrevel.Libs.Core.Property.DeviceFirmwareVersion(1, 10, 0, epgHVgpaKBF.Oiv2NbXEe("27"));
            _firm120 = new DradeVio.Welrevel.Libs.Core.Property.DeviceFirmwareVersion(1, 20, 0, epgHVgpaKBF.Oiv2NbXEe("27"));
        }
    }
}
