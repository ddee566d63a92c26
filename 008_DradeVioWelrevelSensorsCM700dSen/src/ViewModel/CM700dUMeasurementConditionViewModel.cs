/*
 * Presents a CM700d measurement condition as combo-box and text-panel properties, writes the
 * user's choices back into the condition, and flags which items disagree with another condition.
 * The first constructor builds the full property set, then wires change handlers: choosing opacity
 * removes the SCI+SCE option, and a new specular choice refreshes the geometry text. The second
 * constructor builds a reduced set, limited by a MeasuredDataAnalyzer and an editItems array. Both
 * keep one condition instance in _measurementCondition, which the Get methods fill from the two
 * combo selections with the area fixed to USAV. The compare methods map the selections to shared
 * compare enums and set the IsDiscord flags that the WelrevelCategory attributes name.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.ViewModel
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.Linq;
    using System.Text;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.Property;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Sensor;
    using DradeVio.Welrevel.Libs.Sensor.Analyzer;
    using Prism.Mvvm;

    /// <summary>
    /// The CM700d u measurement condition view model.
    /// </summary>
    public class CM700dUMeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel
    {
        #region Constants ********************************************************************

        /// <summary>
        /// <see cref="CM700dConst.CM700dMeasurementTypeEnum.Reflectance"/>
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum> _measurementTypeReflectance =
            new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>(CM700dConst.CM700dMeasurementTypeEnum.Reflectance, TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASCOND_MODE_REFLECTANCE"));

        /// <summary>
        /// <see cref="CM700dConst.CM700dMeasurementTypeEnum.OPACITY"/>
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum> _measurementTypeOpacity =
            new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>(CM700dConst.CM700dMeasurementTypeEnum.OPACITY, TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASCOND_MODE_OPACITY"));

        /// <summary>
        /// <see cref="CM700dConst.CM700dMeasurementModeEnum.SCI"/>
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum> _specularComponentSci =
            new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCI, TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI"));

        /// <summary>
        /// <see cref="CM700dConst.CM700dMeasurementModeEnum.SCI_SCE"/>
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum> _specularComponentSciSce =
            new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCI_SCE, TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI_AND_SCE"));

        #endregion

        #region Fields ***********************************************************************

        /// <summary>
        /// Shared condition object. The constructors may change its MeasCondMode, and
        /// GetMeasurementCondition overwrites its area, specular mode and condition mode before
        /// returning this same instance.
        /// </summary>
        private CM700dUMeasurementCondition _measurementCondition;

        /// <summary>
        /// Group trait filter, fixed at construction. None or Haze allows the opacity choice, if
        /// the constructor flag also allows it. None or SpecularComponents allows SCI+SCE.
        /// </summary>
        private readonly GroupTraitType _type;

        /// <summary>
        /// Only the first constructor assigns this. When it is QCTemplateLimit, GetActualEditable
        /// turns every editability request off.
        /// </summary>
        private MeasurementConditionSettingMode _mode;

        /// <summary>
        /// Backing field for IsDiscordMeasCondMode, set by CompareMeasurementConditionItem for the
        /// MeasurementMode compare item. The IsDiscord fields below follow the same pattern, each
        /// with its own compare item.
        /// </summary>
        private bool _isDiscordMeasCondMode = false;

        private bool _isDiscordMeasurementArea = false;

        /// <summary>
        /// Set from the SpecularComponent compare item, because the MeasurementMode combo holds the
        /// specular choice.
        /// </summary>
        private bool _isDiscordMeasurementMode = false;

        private bool _isDiscordUvCondition = false;

        private bool _isDiscordGeometry = false;

        private bool _isDiscordWavelengthRange = false;

        /// <summary>
        /// Items that CompareMeasurementConditionItem walks, in this order. An item removed here
        /// leaves its IsDiscord flag at its last value. An item added without a matching switch
        /// case falls into the empty default branch and sets nothing.
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems = new List<CompareItemEnum>()
        {
            CompareItemEnum.MeasurementMode,
            CompareItemEnum.MeasurementArea,
            CompareItemEnum.SpecularComponent,
            CompareItemEnum.UvCondition,
            CompareItemEnum.Geometry,
            CompareItemEnum.WavelengthRange,
        };

        #endregion

        #region Constructors *****************************************************************

        /// <summary>
        /// Initializes a new instance of the <see cref="CM700dUMeasurementConditionViewModel"/> class.
        /// </summary>
        /// <param name="measurementCondition">
        /// The measurement condition.
        /// </param>
        /// <param name="isUseOpacityAndHaze">
        /// The is use opacity and haze.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <param name="mode">
        /// Measurement condition setting mode
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public CM700dUMeasurementConditionViewModel(CM700dUMeasurementCondition measurementCondition, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // A null condition stops construction before any property is built or any handler is
            // attached.
            this._measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            this._type = type;
            // The mode must be stored before CreatePropertyList runs, because every Editable value
            // set there goes through GetActualEditable, which reads _mode.
            this._mode = mode;

            // The condition is passed as the field itself, so the OPACITY-to-Reflectance change
            // inside CreatePropertyList is visible through both references.
            this.CreatePropertyList(this._measurementCondition, isUseOpacityAndHaze);

            // Handlers are attached only after CreatePropertyList has assigned both combo
            // properties; subscribing earlier would dereference null properties.
            this.MeasCondMode.PropertyChanged += this.MeasCondMode_PropertyChanged;
            this.MeasurementMode.PropertyChanged += this.MeasurementMode_PropertyChanged;
            // Calls the condition-mode handler once by hand to apply the starting state. For
            // example, a stored OPACITY condition loses the SCI+SCE option, and a selection held
            // as that shared item moves to SCI before the view shows it.
            this.MeasCondMode_PropertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="CM700dUMeasurementConditionViewModel"/> class.
        /// </summary>
        /// <param name="measurementCondition">
        /// The measurement condition.
        /// </param>
        /// <param name="analyzer">
        /// The analyzer.
        /// </param>
        /// <param name="editItems">
        /// The edit items
        /// </param>
        /// <param name="isUseOpacityAndHaze">
        /// The is use opacity and haze.
        /// </param>
        /// <param name="type">
        /// The type.
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// </exception>
        public CM700dUMeasurementConditionViewModel(CM700dUMeasurementCondition measurementCondition, MeasuredDataAnalyzer analyzer, bool[] editItems, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None)
        {
            // In this path no change handlers are attached and _mode keeps its default value,
            // which GetActualEditable compares against QCTemplateLimit.
            this._measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            this._type = type;

            // Creates only the condition-mode, specular, area and UV properties; Geometry and
            // Wavelength stay null in this layout.
            this.CreatePropertyListForEditMeasurementCondition(this._measurementCondition, analyzer, isUseOpacityAndHaze, editItems);
        }


        #endregion

        #region Public Methods ***************************************************************

        /// <summary>
        /// The get measurement condition.
        /// </summary>
        /// <returns>
        /// Returns the measurement condition.
        /// </returns>
        public IMeasurementCondition GetMeasurementCondition()
        {
            // The area is always written as USAV, whatever the panel shows; only the two combo
            // selections come from the UI. Both combos need a selection, since Value.Value reads
            // the enum of the chosen item.
            this._measurementCondition.MeasurementArea = CM700dConst.CM700dMeasurementAreaEnum.USAV;
            this._measurementCondition.MeasurementMode = MeasurementMode.Value.Value;
            this._measurementCondition.MeasCondMode = MeasCondMode.Value.Value;
            // Returns the view model's own instance, so later writes by either side are seen by
            // the other. GetMeasurementConditionDeepCloned gives an independent copy.
            return this._measurementCondition;
        }

        /// <summary>
        /// The get measurement condition.
        /// </summary>
        /// <returns>
        /// Returns the measurement condition.
        /// </returns>
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            // Clones first so the held condition keeps its values; the clone then gets the same
            // three overrides as in GetMeasurementCondition.
            var measurementCondition = this._measurementCondition.DeepClone();
            measurementCondition.MeasurementArea = CM700dConst.CM700dMeasurementAreaEnum.USAV;
            measurementCondition.MeasurementMode = MeasurementMode.Value.Value;
            measurementCondition.MeasCondMode = MeasCondMode.Value.Value;
            return measurementCondition;
        }
        /// <summary>
        /// The set measurement condition.
        /// </summary>
        /// <param name="condition">
        /// The condition.
        /// </param>
        /// <exception cref="InvalidCastException">
        /// </exception>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // Only a CM700dUMeasurementCondition is accepted; any other type throws, with its
            // runtime type name as the message.
            CM700dUMeasurementCondition cond = condition as CM700dUMeasurementCondition;
            if (cond == null)
            {
                throw new InvalidCastException(condition.GetType().Name);
            }

            // Only the two selectable values are copied in. Area, UV and wavelength are fixed here
            // and geometry is derived from the specular choice, so no other field of the condition
            // is applied.
            this.MeasCondMode.ChangeValue(cond.MeasCondMode);
            this.MeasurementMode.ChangeValue(cond.MeasurementMode);
        }

        #endregion

        #region Properties *******************************************************************


        /// <summary>
        /// Gets the measurement type.
        /// </summary>
        [WelrevelCategory("",
            "",
            "",
            "",
            "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASCOND_MODE",
            "IsDiscordMeasCondMode")]
        public ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum> MeasCondMode { get; private set; }

        /// <summary>
        /// Gets the measurement area.
        /// </summary>
        [WelrevelCategory("",
            "",
            "",
            "",
            "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA",
            "IsDiscordMeasurementArea")]
        public ApplicableProperty<WelrevelBindableTextPanel> MeasurementArea { get; private set; }

        /// <summary>
        /// Gets the measurement mode.
        /// </summary>
        [WelrevelCategory("",
            "",
            "",
            "",
            "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT",
            "IsDiscordMeasurementMode")]
        public ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum> MeasurementMode { get; private set; }

        /// <summary>
        /// Gets the uv condition.
        /// </summary>
        [WelrevelCategory("",
            "",
            "",
            "",
            "IDS_SENSORS_PLUGIN_CM700D_UV_CONDITION",
            "IsDiscordUvCondition")]
        public ApplicableProperty<WelrevelBindableTextPanel> UvCondition { get; private set; }

        /// <summary>
        /// Gets the Geometry.
        /// </summary>
        [WelrevelCategory("",
            "",
            "",
            "",
            "IDS_SENSORS_PLUGIN_CM700D_GEOMETRY",
            "IsDiscordGeometry")]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }

        /// <summary>
        /// Gets the WaveLength.
        /// </summary>
        [WelrevelCategory("",
            "",
            "",
            "",
            "IDS_DATA_PROPERTY_WAVELENGTH_RANGE",
            "IsDiscordWavelengthRange")]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }

        #endregion

        #region Dicord Properties ************************************************************

        /// <summary>
        /// Gets or sets a value indicating whether discord measurement cond mode.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasCondMode
        {
            get
            {
                return this._isDiscordMeasCondMode;
            }

            private set
            {
                // The name of this property, IsDiscordMeasCondMode, is the last argument of the
                // WelrevelCategory attribute on MeasCondMode, which ties this flag to that row.
                // Each IsDiscord property below is tied to its own row the same way.
                this.SetProperty(ref this._isDiscordMeasCondMode, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether discord measurement area.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasurementArea
        {
            get
            {
                return this._isDiscordMeasurementArea;
            }

            private set
            {
                this.SetProperty(ref this._isDiscordMeasurementArea, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether discord measurement mode.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasurementMode
        {
            get
            {
                return this._isDiscordMeasurementMode;
            }

            private set
            {
                this.SetProperty(ref this._isDiscordMeasurementMode, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether discord uv condition.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordUvCondition
        {
            get
            {
                return this._isDiscordUvCondition;
            }

            private set
            {
                this.SetProperty(ref this._isDiscordUvCondition, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether discord geometry.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordGeometry
        {
            get
            {
                return this._isDiscordGeometry;
            }

            private set
            {
                this.SetProperty(ref this._isDiscordGeometry, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether discord wavelength range.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordWavelengthRange
        {
            get
            {
                return this._isDiscordWavelengthRange;
            }

            private set
            {
                this.SetProperty(ref this._isDiscordWavelengthRange, value);
            }
        }

        #endregion

        #region Implements IApplicableBase *************************************************************

        /// <summary>
        /// Suspend. Nothing to do.
        /// </summary>
        public override void Suspend()
        {
        }

        #endregion

        #region Implements IMeasurementConditionControlViewModel *******************************************************

        /// <summary>
        /// The get item list.
        /// </summary>
        /// <returns>
        /// The item list
        /// </returns>
        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            // Area, UV and wavelength entries are constants that match the fixed text panels; the
            // other three entries are derived from the combos. For example, Reflectance with SCE
            // selected yields REFLECTANCE, USAV, SCE, [Full], De8 and From360_To740.
            var nameTable = new CompareMeasurementConditionCollection
            {
                new CompareMeasurementCondition(CompareItemEnum.MeasurementMode, this.ConvertToMeasCondMode(this.MeasCondMode.Value.Value)),
                new CompareMeasurementCondition(CompareItemEnum.MeasurementArea, MeasurementAreaEnum.USAV),
                new CompareMeasurementCondition(CompareItemEnum.SpecularComponent, this.ConvertToMeasurementMode(this.MeasurementMode.Value.Value)),
                new CompareMeasurementCondition(CompareItemEnum.UvCondition, new List<UvConditionEnum>() { UvConditionEnum.Full }),
                new CompareMeasurementCondition(CompareItemEnum.Geometry, this.ConvertToGeometry(this.MeasurementMode.Value.Value)),
                new CompareMeasurementCondition(CompareItemEnum.WavelengthRange, CompareWavelengthRangeEnum.From360_To740),
            };

            // A new collection is built on each call, so a caller may keep or change it without
            // affecting this view model.
            return nameTable;
        }

        /// <summary>
        /// The compare measurement condition item.
        /// </summary>
        /// <param name="targetItemList">
        /// The target item list.
        /// </param>
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // For each compare item, computes the same value that GetCompareItemList reports for
            // it and stores the answer of IsDiscordItem in the flag for that row.
            // CompareItemEnum.MeasurementMode maps to the MeasCondMode combo; SpecularComponent
            // maps to the MeasurementMode combo.
            foreach (var item in this._compareItems)
            {
                switch (item)
                {
                    case CompareItemEnum.MeasurementMode:
                        this.IsDiscordMeasCondMode = targetItemList.IsDiscordItem(item, this.ConvertToMeasCondMode(this.MeasCondMode.Value.Value));
                        break;

                    case CompareItemEnum.MeasurementArea:
                        // The area is compared as the constant USAV, matching the value that
                        // GetMeasurementCondition writes.
                        this.IsDiscordMeasurementArea = targetItemList.IsDiscordItem(item, MeasurementAreaEnum.USAV);
                        break;

                    case CompareItemEnum.SpecularComponent:
                        this.IsDiscordMeasurementMode = targetItemList.IsDiscordItem(item, this.ConvertToMeasurementMode(this.MeasurementMode.Value.Value));
                        break;

                    case CompareItemEnum.UvCondition:
                        this.IsDiscordUvCondition = targetItemList.IsDiscordItem(item, new List<UvConditionEnum>() { UvConditionEnum.Full });
                        break;

                    case CompareItemEnum.Geometry:
                        // Geometry is compared through ConvertToGeometry of the specular
                        // selection, not through the text of the Geometry panel.
                        this.IsDiscordGeometry = targetItemList.IsDiscordItem(item, this.ConvertToGeometry(this.MeasurementMode.Value.Value));
                        break;

                    case CompareItemEnum.WavelengthRange:
                        this.IsDiscordWavelengthRange = targetItemList.IsDiscordItem(item, CompareWavelengthRangeEnum.From360_To740);
                        break;

                    default:
                        break;

                }
            }
        }

        /// <summary>
        /// get tool tip string
        /// </summary>
        /// <returns> tool tip string </returns>
        public string GetSaveMeasurementConditionToolTipString()
        {
            var builder = new StringBuilder();
            var attr = (WelrevelCategoryAttribute)null;
            var text = string.Empty;
            // Type.GetProperties returns properties in no guaranteed order, so the order of the
            // tooltip lines follows the order that reflection returns.
            var ChildPropertyInfoList = this.GetType().GetProperties();
            foreach (var property in ChildPropertyInfoList)
            {
                attr = System.Attribute.GetCustomAttribute(property, typeof(WelrevelCategoryAttribute)) as WelrevelCategoryAttribute;
                // Only the two combo properties contribute. Every other property, including the
                // text panels and IsDiscord flags, goes to the next iteration through continue.
                switch (property.Name)
                {
                    case "MeasCondMode":
                        text = this.MeasCondMode.Value.DispString;
                        break;
                    case "MeasurementMode":
                        text = this.MeasurementMode.Value.DispString;
                        break;
                    default:
                        continue;
                }

                // Lines appear only for properties carrying WelrevelCategory and with non-empty
                // display text. The attribute's Name fills the first format slot and the selection
                // text the second.
                if (attr != null && !string.IsNullOrEmpty(text))
                {
                    builder.AppendLine(string.Format(TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_TOOLTIP_MEASUREMENTCONDITION"), attr.Name, text));
                }
            }

            return builder.ToString();
        }

        #endregion

        #region Private Method ***************************************************************

        /// <summary>
        /// The create property list.
        /// </summary>
        /// <param name="measurementCondition">
        /// The measurement condition.
        /// </param>
        /// <param name="isUseOpacityAndHaze">
        /// The is use opacity and haze.
        /// </param>
        private void CreatePropertyList(CM700dUMeasurementCondition measurementCondition, bool isUseOpacityAndHaze)
        {
            // Opacity is offered only when the caller allows it and the type is None or Haze. For
            // example, type SpecularComponents with the flag set to true still gets Reflectance
            // alone.
            if (isUseOpacityAndHaze && (this._type == GroupTraitType.None || this._type == GroupTraitType.Haze))
            {
                var measurementType = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>
                {
                    _measurementTypeReflectance,
                    _measurementTypeOpacity,
                };

                // The combo starts from the stored enum value and gets the two shared static
                // items, which the handlers later look up and compare by these same instances.
                var measureCondMode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measurementType, null, 120)
                {
                    Editable = this.GetActualEditable()
                };

                this.MeasCondMode = measureCondMode;
                this.AddProperty(measureCondMode);
            }
            else
            {
                var measurementType = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>
                {
                    _measurementTypeReflectance,
                };

                // The stored value is changed before the combo is built, so the starting value is
                // one of the combo's items. This writes into the shared condition, so the caller's
                // object changes too: a stored OPACITY condition with type SpecularComponents
                // becomes Reflectance.
                if (this._measurementCondition.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
                {
                    this._measurementCondition.MeasCondMode = CM700dConst.CM700dMeasurementTypeEnum.Reflectance;
                }

                var measureCondMode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measurementType, null, 120)
                {
                    Editable = this.GetActualEditable()
                };

                this.MeasCondMode = measureCondMode;
                this.AddProperty(measureCondMode);
            }

            // SCI+SCE is listed only for types None and SpecularComponents; every other type gets
            // SCI and SCE.
            if (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents)
            {
                // SCE is a new item for each list, while SCI and SCI+SCE are the shared static
                // items that the condition-mode handler finds, selects and removes.
                var measurementMode = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>>
                {
                    _specularComponentSci,
                    new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCE, TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE")),
                    _specularComponentSciSce,
                };

                var specularComponent = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, measurementMode, null, 120)
                {
                    Editable = this.GetActualEditable()
                };

                this.MeasurementMode = specularComponent;
                this.AddProperty(specularComponent);
            }
            else
            {
                var measurementMode = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>>
                {
                    _specularComponentSci,
                    new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCE, TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE")),
                };

                var specularComponent = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, measurementMode, null, 120)
                {
                    Editable = this.GetActualEditable()
                };

                this.MeasurementMode = specularComponent;
                this.AddProperty(specularComponent);
            }

            // Area, UV and wavelength are fixed text panels; their texts correspond to the
            // constants that GetCompareItemList reports for those items.
            var measurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_USAV24_DEF"))
            {
                Editable = this.GetActualEditable()
            };

            this.MeasurementArea = measurementArea;
            this.AddProperty(measurementArea);

            var uvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_UV_CONDITION_FULL"))
            {
                Editable = this.GetActualEditable()
            };

            this.UvCondition = uvCondition;
            this.AddProperty(uvCondition);

            // Geometry starts empty and is filled by SetGeometry from the stored specular mode.
            // That call must come after Geometry is assigned, since SetGeometry writes through the
            // property.
            var geometry = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty)
            {
                Editable = this.GetActualEditable()
            };

            this.Geometry = geometry;
            this.AddProperty(geometry);
            // Reads the stored mode rather than the combo value. Both hold the same starting value
            // at this point, since the combo was built from that mode.
            this.SetGeometry(this._measurementCondition.MeasurementMode);

            var wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_LONG_WAVELENGTH"))
            {
                Editable = this.GetActualEditable()
            };

            this.Wavelength = wavelength;
            this.AddProperty(wavelength);
        }

        /// <summary>
        /// The create property list for edit measurement condition.
        /// </summary>
        /// <param name="measurementCondition">
        /// The measurement condition.
        /// </param>
        /// <param name="analyzer">
        /// The analyzer.
        /// </param>
        /// <param name="isUseOpacityAndHaze">
        /// The is use opacity and haze.
        /// </param>
        /// <param name="editItems">
        /// The edit items.
        /// </param>
        private void CreatePropertyListForEditMeasurementCondition(CM700dUMeasurementCondition measurementCondition, MeasuredDataAnalyzer analyzer, bool isUseOpacityAndHaze, bool[] editItems)
        {
            // Same condition-mode list rules as in CreatePropertyList, including the change of
            // OPACITY to Reflectance when opacity is not allowed.
            if (isUseOpacityAndHaze && (this._type == GroupTraitType.None || this._type == GroupTraitType.Haze))
            {
                var measurementType = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>
                {
                    _measurementTypeReflectance,
                    _measurementTypeOpacity,
                };

                var measureCondMode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measurementType, null, 120)
                {
                    Editable = this.GetActualEditable()
                };

                this.MeasCondMode = measureCondMode;
                this.AddProperty(measureCondMode);
            }
            else
            {
                var measurementType = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>
                {
                    _measurementTypeReflectance,
                };

                if (this._measurementCondition.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
                {
                    this._measurementCondition.MeasCondMode = CM700dConst.CM700dMeasurementTypeEnum.Reflectance;
                }

                var measureCondMode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measurementType, null, 120)
                {
                    Editable = this.GetActualEditable()
                };

                this.MeasCondMode = measureCondMode;
                this.AddProperty(measureCondMode);
            }

            // GetActualEditable(false) returns false in every mode, so the condition-mode combo is
            // never editable in this layout; this overrides the Editable value set above.
            this.MeasCondMode.Editable = this.GetActualEditable(false);
            var measurementMode = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>>();
            if (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents)
            {
                // A bank count of exactly 2 leaves SCI+SCE as the only choice. Any other count,
                // such as 1 or 3, offers SCI and SCE only.
                if (analyzer.GetBankCount() == 2)
                {
                    measurementMode.Add(_specularComponentSciSce);
                }
                else
                {
                    measurementMode.Add(_specularComponentSci);
                    measurementMode.Add(new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCE, TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE")));
                }
            }
            else
            {
                // Types other than None and SpecularComponents never list SCI+SCE here, whatever
                // the bank count.
                measurementMode.Add(_specularComponentSci);
                measurementMode.Add(new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCE, TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE")));
            }

            var specularComponent = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, measurementMode, null, 120)
            {
                Editable = this.GetActualEditable()
            };

            this.MeasurementMode = specularComponent;
            this.AddProperty(specularComponent);

            // If the analyzer reports the stored mode, cast to its int value, as none, the first
            // listed item is selected: SCI+SCE with two banks, otherwise SCI. Editability then
            // stays as set above. Otherwise editItems[1] decides it, so editItems needs at least
            // two entries on that path.
            if (analyzer.IsNoneValue((int)measurementCondition.MeasurementMode))
            {
                this.MeasurementMode.Value = measurementMode.FirstOrDefault();
            }
            else
            {
                this.MeasurementMode.Editable = this.GetActualEditable(editItems[1]);
            }
            
            var measurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_USAV24_DEF"))
            {
                Editable = this.GetActualEditable()
            };

            this.MeasurementArea = measurementArea;
            this.AddProperty(measurementArea);

            // The area panel is marked modified when the area values from the analyzer do not
            // include USAV_24mm, including when it returns no area values at all.
            if (!analyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea)
                .Contains(Libs.Core.Property.MeasurementArea.USAV_24mm))
            {
                this.MeasurementArea.SetModified();
            }

            var uvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_UV_CONDITION_FULL"))
            {
                Editable = this.GetActualEditable()
            };

            this.UvCondition = uvCondition;
            this.AddProperty(uvCondition);

            var uvProp = analyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            // An empty UV list, or any value other than Full, marks the UV panel modified. For
            // example, [Full, Full] leaves it unmarked, while [] and [Full, other] mark it.
            if (!uvProp.Any() || !uvProp.All(p => p == Libs.Core.Property.UvCondition.Full))
            {
                this.UvCondition.SetModified();
            }

        }

        /// <summary>
        /// The measurement mode property changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void MeasCondMode_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Reflectance puts SCI+SCE back at the end of the list, restoring SCI, SCE, SCI+SCE,
            // but only for types None and SpecularComponents, matching CreatePropertyList. The
            // Contains check prevents a second copy when the handler runs again for Reflectance.
            if (this.MeasCondMode.Value.Value == CM700dConst.CM700dMeasurementTypeEnum.Reflectance)
            {
                if (!this.MeasurementMode.Items.Contains(_specularComponentSciSce) && (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents))
                {
                    this.MeasurementMode.Items.Add(_specularComponentSciSce);
                }
            }
            else if (this.MeasCondMode.Value.Value == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
            {
                // The selection moves off SCI+SCE before that item is removed, so the combo never
                // holds a value that is missing from its items.
                if (this.MeasurementMode.Value == _specularComponentSciSce)
                {
                    this.MeasurementMode.Value = _specularComponentSci;
                }

                if (this.MeasurementMode.Items.Contains(_specularComponentSciSce))
                {
                    this.MeasurementMode.Items.Remove(_specularComponentSciSce);
                }
            }
            else
            {
                // Any condition mode other than the two handled ones raises an assertion through
                // WelrevelAssert and leaves the item list as it was.
                WelrevelAssert.Assert2(false, "IDS_SENSORS_PLUGIN_CODESMITHFILENAME", "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_TARGETTYPE", "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_TARGETTYPE_INVALID_VALUE", 381);
            }

            // Every branch, including the assertion branch, raises a view-model change.
            this.RaiseChangeViewModelProperty();
        }
        /// <summary>
        /// The measurement mode property changed.
        /// </summary>
        /// <param name="sender">
        /// The sender.
        /// </param>
        /// <param name="e">
        /// The e.
        /// </param>
        private void MeasurementMode_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Updates the geometry text from the specular selection before the change is raised.
            this.SetGeometry(this.MeasurementMode.Value.Value);
            this.RaiseChangeViewModelProperty();
        }

        /// <summary>
        /// run when change value
        /// </summary>
        private void RaiseChangeViewModelProperty()
        {
            // Raised under this fixed name; listeners identify a change in either selection by
            // this string.
            this.RaisePropertyChanged("IDS_SENSORS_PLUGIN_J700VIEWMODEL");
        }


        /// <summary>
        /// convert the measurement mode for compare.
        /// </summary>
        /// <param name="value">enum</param>
        /// <returns>enum</returns>
        private CompareMeasurementModeEnum ConvertToMeasCondMode(CM700dConst.CM700dMeasurementTypeEnum value)
        {
            // Any value other than the two cases falls back to REFLECTANCE.
            switch (value)
            {
                case CM700dConst.CM700dMeasurementTypeEnum.Reflectance:
                    return CompareMeasurementModeEnum.REFLECTANCE;
                case CM700dConst.CM700dMeasurementTypeEnum.OPACITY:
                    return CompareMeasurementModeEnum.OPACITY;
                default:
                    return CompareMeasurementModeEnum.REFLECTANCE;
            }
        }

        /// <summary>
        /// convert the measurement mode for compare.
        /// </summary>
        /// <param name="value">enum</param>
        /// <returns>enum</returns>
        private CompareSpecularComponentEnum ConvertToMeasurementMode(CM700dConst.CM700dMeasurementModeEnum value)
        {
            // Any specular value outside the three cases compares as SCI.
            switch (value)
            {
                case CM700dConst.CM700dMeasurementModeEnum.SCI_SCE:
                    return CompareSpecularComponentEnum.SCI_SCE;
                case CM700dConst.CM700dMeasurementModeEnum.SCI:
                    return CompareSpecularComponentEnum.SCI;
                case CM700dConst.CM700dMeasurementModeEnum.SCE:
                    return CompareSpecularComponentEnum.SCE;
                default:
                    return CompareSpecularComponentEnum.SCI;
            }
        }

        /// <summary>
        /// convert the geometry for compare.
        /// </summary>
        /// <param name="value">enum</param>
        /// <returns>enum</returns>
        private CompareGeometryEnum ConvertToGeometry(CM700dConst.CM700dMeasurementModeEnum value)
        {
            // SCI maps to Di8, SCE to De8 and SCI+SCE to Di8_De8. Any other value falls back to
            // Di8, in line with the SCI default in ConvertToMeasurementMode.
            switch (value)
            {
                case CM700dConst.CM700dMeasurementModeEnum.SCI_SCE:
                    return CompareGeometryEnum.Di8_De8;
                case CM700dConst.CM700dMeasurementModeEnum.SCI:
                    return CompareGeometryEnum.Di8;
                case CM700dConst.CM700dMeasurementModeEnum.SCE:
                    return CompareGeometryEnum.De8;
                default:
                    return CompareGeometryEnum.Di8;
            }
        }

        private void SetGeometry(CM700dConst.CM700dMeasurementModeEnum mode)
        {
            // Each case writes the translated text into the existing panel value and returns. A
            // mode outside SCI, SCE and SCI+SCE leaves the previous text, which is empty right
            // after construction.
            if (mode == CM700dConst.CM700dMeasurementModeEnum.SCI)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_GEOMETRY_DI8d");
                return;
            }

            if (mode == CM700dConst.CM700dMeasurementModeEnum.SCE)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_GEOMETRY_DE8d");
                return;
            }

            if (mode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T((IDString)"IDS_SENSORS_PLUGIN_CM700D_GEOMETRY_SCI_SCE");
            }
        }
        #endregion


        /// <summary>
        /// The can apply measurement condition.
        /// </summary>
        /// <param name="condition">
        /// The condition.
        /// </param>
        /// <param name="cause">
        /// The cause.
        /// </param>
        /// <returns>
        /// The System.Boolean.
        /// </returns>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            // Only the runtime type is checked, so any CM700dUMeasurementCondition is accepted
            // whatever its values. A null condition fails the is test and yields
            // ConditionNotMatch.
            if (condition is CM700dUMeasurementCondition)
            {
                cause = CannotApplyCause.None;
                return true;
            }
            else
            {
                cause = CannotApplyCause.ConditionNotMatch;
            }

            return false;
        }

        /// <summary>
        /// actual measurement condition editable
        /// </summary>
        /// <param name="flag"> false: not editable, true: editable </param>
        /// <returns>true: editable, false: not editable</returns>
        private bool GetActualEditable(bool flag = true)
        {
            // nothing is editable in ReferenceMode
            if (this._mode == MeasurementConditionSettingMode.QCTemplateLimit)
            {
                // QCTemplateLimit overrides the flag: in that mode callers can only turn
                // editability off, never on. In other modes the flag passes through unchanged,
                // with true as its default.
                return false;
            }

            return flag;
        }
    }
}
