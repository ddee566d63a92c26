/*
 * Holds one CM2600d measurement condition as a set of combo-box and text properties for the
 * settings screen, and keeps their option lists consistent with each other. In the main
 * constructor the properties are built with every option, then change handlers are wired. When a
 * real or demo sensor is given, the handlers run once so that options the current combination does
 * not allow are pruned. The edit constructor builds narrower lists from a MeasuredDataAnalyzer and
 * per-item edit flags, and wires no handlers. Values flow back out through GetMeasurementCondition
 * or its deep-cloned variant, and into the compare list that sets the IsDiscord flags.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel
{
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.Property;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Sensor;
    using DradeVio.Welrevel.Libs.Sensor.Analyzer;
    using DradeVio.Welrevel.Libs.Sensor.Exceptions;
    using Prism.Commands;
    using static CM2600dConst;

    public class CM2600dMeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel, INotifyPropertyChanged
    {
        #region static field

        /// <summary>
        /// Each combo item that the option-pruning logic looks up is a shared static instance.
        /// Contains, Remove and the == checks on Value can then find the same object that was put
        /// into a list. The SCE item is built fresh wherever it is needed, because no code searches
        /// for it.
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM2600dMeasCondModeEnum> _measurementTypeReflectance =
            new WelrevelComboBoxItem<CM2600dMeasCondModeEnum>(CM2600dMeasCondModeEnum.Reflectance, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14230)));

        private static readonly WelrevelComboBoxItem<CM2600dMeasCondModeEnum> _measurementTypeOpacity =
            new WelrevelComboBoxItem<CM2600dMeasCondModeEnum>(CM2600dMeasCondModeEnum.OPACITY, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14338)));

        private static readonly WelrevelComboBoxItem<CM2600dSpecularComponentEnum> _specularComponentSci =
            new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCI, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12988)));

        private static readonly WelrevelComboBoxItem<CM2600dSpecularComponentEnum> _specularComponentSciSce =
            new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCI_SCE, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13192)));

        private static readonly WelrevelComboBoxItem<CM2600dUvConditionEnum> _uvFull =
                new WelrevelComboBoxItem<CM2600dUvConditionEnum>(CM2600dUvConditionEnum.Full, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(8924)));

        private static readonly WelrevelComboBoxItem<CM2600dUvConditionEnum> _uvCut =
            new WelrevelComboBoxItem<CM2600dUvConditionEnum>(CM2600dUvConditionEnum.Cut, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(9016)));

        private static readonly WelrevelComboBoxItem<CM2600dUvConditionEnum> _uvAdjust =
            new WelrevelComboBoxItem<CM2600dUvConditionEnum>(CM2600dUvConditionEnum.Adjust, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(15350)));

        private static readonly WelrevelComboBoxItem<CM2600dUvConditionEnum> _uvFullAndCut =
                new WelrevelComboBoxItem<CM2600dUvConditionEnum>(CM2600dUvConditionEnum.Full_Cut, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(9106)));

        private static readonly WelrevelComboBoxItem<CM2600dUvConditionEnum> _uvFullAndCutAndAdjust =
            new WelrevelComboBoxItem<CM2600dUvConditionEnum>(CM2600dUvConditionEnum.Full_Cut_Adjust, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(9206)));

        /// <summary>
        /// Default UV-cut choice. SetUvCutEditable forces the selection to this instance when the
        /// UV condition is Full or Adjust.
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM2600dUvCutEnum> _uvCutNone =
            new WelrevelComboBoxItem<CM2600dUvCutEnum>(CM2600dUvCutEnum.Zero_Copy, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(15446)));

        /// <summary>
        /// Expands a specular setting into the single settings that must each be allowed for UV
        /// Adjust. SCI_SCE needs both its SCI and SCE entries to be true in the sensor table. Any
        /// specular value missing from this table makes the indexer in
        /// GetAvailableUvConditionStatus throw.
        /// </summary>
        private static readonly Dictionary<CM2600dSpecularComponentEnum, List<CM2600dSpecularComponentEnum>> _specularComponentParameterTable =
            new Dictionary<CM2600dSpecularComponentEnum, List<CM2600dSpecularComponentEnum>>
            {
                { CM2600dSpecularComponentEnum.SCI, new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCI} },
                { CM2600dSpecularComponentEnum.SCE, new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCE} },
                { CM2600dSpecularComponentEnum.SCI_SCE, new List<CM2600dSpecularComponentEnum>{ CM2600dSpecularComponentEnum.SCI, CM2600dSpecularComponentEnum.SCE} },
            };
        #endregion

        #region field

        /// <summary>
        /// This is the caller's object, and it is not copied. GetMeasurementCondition writes the
        /// chosen values straight back into it, and CreatePropertyList may change its MeasCondMode.
        /// </summary>
        private readonly CM2600dMeasurementCondition _measurementCondition;

        private readonly GroupTraitType _type;

        /// <summary>
        /// Set only when the sensor argument is a CM2600dCore. Being null together with _demoSensor
        /// counts as "no sensor connected" in the pruning rules.
        /// </summary>
        private CM2600dCore _sensor;

        /// <summary>
        /// デモ用インスタンス
        /// </summary>
        private DemoCM2600dCore _demoSensor;

        /// <summary>
        /// Allowed UV-Adjust flags per (area, specular) pair. This is empty unless a real
        /// CM2600dCore supplied it, so with a demo sensor or no sensor every availability check
        /// returns false.
        /// </summary>
        private Dictionary<(CM2600dMeasurementAreaEnum, CM2600dSpecularComponentEnum), bool> _availableUvMeasurementCondition;

        /// <summary>
        /// Gates every UV Adjust and Full+Cut option. Even a sensor table that allows Adjust is
        /// overridden when this is false.
        /// </summary>
        private bool _canUseUvAdjust;
        /// <summary>
        /// QCTemplateLimit makes GetActualEditable return false, which locks every property
        /// regardless of other flags.
        /// </summary>
        private MeasurementConditionSettingMode _mode;

        /// <summary>
        /// Backing fields for the IsDiscord properties. They are written only by
        /// CompareMeasurementConditionItem.
        /// </summary>
        private bool _isDiscordMeasCondMode;
        private bool _isDiscordMeasurementArea;
        private bool _isDiscordSpecularComponent;
        private bool _isDiscordUvCondition;
        private bool _isDiscordUvCut;
        private bool _isDiscordGeometry;
        private bool _isDiscordWavelengthRange;

        /// <summary>
        /// Sets the order in which CompareMeasurementConditionItem checks the items. An enum value
        /// left out of this list never has its IsDiscord flag updated.
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems =
            new List<CompareItemEnum>
            {
CompareItemEnum.MeasurementMode,
CompareItemEnum.MeasurementArea,
CompareItemEnum.SpecularComponent,
CompareItemEnum.UvCondition,
CompareItemEnum.UvCut,
CompareItemEnum.Geometry,
CompareItemEnum.WavelengthRange,
            };

        #endregion



        #region editor

        #region MeasCondMode
        /// <summary>
        /// The last attribute argument names the IsDiscord property below that pairs with this
        /// editor.
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASCOND_MODE", "IsDiscordMeasCondMode")]
        public ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum> MeasCondMode { get; private set; }
        #endregion

        #region MeasurementArea
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA", "IsDiscordMeasurementArea")]
        public ApplicableWelrevelComboBoxProperty<CM2600dMeasurementAreaEnum> MeasurementArea { get; private set; }
        #endregion

        #region SpecularComponent
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT", "IsDiscordSpecularComponent")]
        public ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum> SpecularComponent { get; private set; }
        #endregion

        #region UvCondition
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_UV_CONDITION", "IsDiscordUvCondition")]
        public ApplicableWelrevelComboBoxProperty<CM2600dUvConditionEnum> UvCondition { get; private set; }
        #endregion

        #region UvCut
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_UV_CUT", "IsDiscordUvCut")]
        public ApplicableWelrevelComboBoxProperty<CM2600dUvCutEnum> UvCut { get; private set; }
        #endregion

        #region Geometry
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_GEOMETRY", "IsDiscordGeometry")]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }
        #endregion

        #region Wavelength
        [WelrevelCategory("", "", "", "", "IDS_DATA_PROPERTY_WAVELENGTH_RANGE", "IsDiscordWavelengthRange")]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }
        #endregion

        #region IsDiscord

        /// <summary>
        /// この測定条件の測定モードが比較対象の測定条件の測定モードと異なるか取得する。
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasCondMode
        {
            get => _isDiscordMeasCondMode;
            // SetProperty raises change notification for the given name, so the view can react to
            // the discord state.
            private set => SetProperty(ref _isDiscordMeasCondMode, value, nameof(IsDiscordMeasCondMode));
        }

        /// <summary>
        /// この測定条件の測定面積が比較対象の測定条件の測定面積と異なるか取得する。
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasurementArea
        {
            get => _isDiscordMeasurementArea;
            private set => SetProperty(ref _isDiscordMeasurementArea, value, nameof(IsDiscordMeasurementArea));
        }

        /// <summary>
        /// この測定条件の正反射光が比較対象の測定条件の正反射光と異なるか取得する。
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordSpecularComponent
        {
            get => _isDiscordSpecularComponent;
            private set => SetProperty(ref _isDiscordSpecularComponent, value, nameof(IsDiscordSpecularComponent));
        }

        /// <summary>
        /// この測定条件のUV条件が比較対象の測定条件のUV条件と異なるか取得する。
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordUvCondition
        {
            get => _isDiscordUvCondition;
            private set => SetProperty(ref _isDiscordUvCondition, value, nameof(IsDiscordUvCondition));
        }

        /// <summary>
        /// この測定条件のUVカットが比較対象の測定条件のUVカットと異なるか取得する。
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordUvCut
        {
            get => _isDiscordUvCut;
            private set => SetProperty(ref _isDiscordUvCut, value, nameof(IsDiscordUvCut));
        }

        /// <summary>
        /// この測定条件の幾何条件が比較対象の測定条件の幾何条件と異なるか取得する。
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordGeometry
        {
            get => _isDiscordGeometry;
            private set => SetProperty(ref _isDiscordGeometry, value, nameof(IsDiscordGeometry));
        }

        /// <summary>
        /// この測定条件の波長範囲が比較対象の測定条件の波長範囲と異なるか取得する。
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordWavelengthRange
        {
            get => _isDiscordWavelengthRange;
            private set => SetProperty(ref _isDiscordWavelengthRange, value, nameof(IsDiscordWavelengthRange));
        }

        #endregion


        #endregion

        #region constructor

        /// <summary>
        /// オブジェクトの初期化と測定条件の初期化を行います。
        /// この測定条件を元に、コンボボックスの初期はすべて有効で構築されます。
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <param name="canUseUvAdjust"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        public CM2600dMeasurementConditionViewModel(
            CM2600dMeasurementCondition measurementCondition,
            bool canUseUvAdjust,
            ISensor sensor,
            // ReSharper disable once FlagArgument
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // A null condition is rejected before anything else, because every property is seeded
            // from it.
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            _mode = mode;
            _type = type;
            // Both casts are kept. A demo sensor leaves _sensor null, but it still counts as
            // connected in the pruning checks, which test both fields.
            _sensor = sensor as CM2600dCore;
            _demoSensor = sensor as DemoCM2600dCore;
            _canUseUvAdjust = canUseUvAdjust;

            // センサーから使用可能なUV測定条件を取得する処理
            _availableUvMeasurementCondition = _sensor == null
                ? new Dictionary<(CM2600dMeasurementAreaEnum, CM2600dSpecularComponentEnum), bool>()
                : _sensor.GetAvailableUvMeasurementCondition();

            // The properties must exist before the handlers below can be subscribed to them.
            CreatePropertyList(_measurementCondition, isUseOpacityAndHaze);

            // From here on, each selection change re-prunes the other lists. A change to
            // SpecularComponent, for example, rebuilds the UV options and the geometry text.
            SpecularComponent.PropertyChanged += SpecularComponent_PropertyChanged;
            UvCondition.PropertyChanged += UvCondition_PropertyChanged;
            MeasCondMode.PropertyChanged += MeasCondMode_PropertyChanged;
            MeasurementArea.PropertyChanged += MeasurementArea_PropertyChanged;
            UvCut.PropertyChanged += UvCut_PropertyChanged;
            
            // Priming pass. With a sensor, the full option lists from CreatePropertyList are cut
            // down to what the current values allow. For example, OPACITY removes SCI+SCE and both
            // Full+Cut UV entries. With no sensor at all the full lists are left as they are.
            if(_sensor != null || _demoSensor != null)
            {
                SpecularComponent_PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
                UvCondition_PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
                MeasCondMode_PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
                MeasurementArea_PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
            }

        }

        /// <summary>
        /// 解析データと編集可否に合わせて、編集用の測定条件を構築します。
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <param name="analyzer"></param>
        /// <param name="canUseUvAdjust"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        public CM2600dMeasurementConditionViewModel(
            CM2600dMeasurementCondition measurementCondition,
            MeasuredDataAnalyzer analyzer,
            bool[] editItems,
            bool canUseUvAdjust,
            ISensor sensor,
            // ReSharper disable once FlagArgument
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // Edit-mode constructor. It wires no change handlers, so the option lists stay fixed
            // once built, and UvCut, Geometry and Wavelength are never assigned.
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            _type = type;
            _mode = mode;
            _sensor = sensor as CM2600dCore;
            _demoSensor = sensor as DemoCM2600dCore;
            _canUseUvAdjust = canUseUvAdjust;

            // センサーから使用可能なUV測定条件を取得する処理
            _availableUvMeasurementCondition = _sensor == null
                ? new Dictionary<(CM2600dMeasurementAreaEnum, CM2600dSpecularComponentEnum), bool>()
                : _sensor.GetAvailableUvMeasurementCondition();

            // editItems is read at indexes 0 (area), 1 (specular) and 2 (UV condition), so it
            // needs at least three entries.
            CreatePropertyListForEditMeasurementCondition(_measurementCondition, analyzer, isUseOpacityAndHaze, editItems);
        }
        #endregion

        #region logic


        /// <inheritdoc />
        public IMeasurementCondition GetMeasurementCondition()
        {
            // Writes the chosen values into the held condition and returns that same object, so
            // the caller's instance is changed as well.
            _measurementCondition.MeasurementArea = MeasurementArea.Value.Value;
            _measurementCondition.SpecularComponent = SpecularComponent.Value.Value;
            _measurementCondition.UvCondition = UvCondition.Value.Value;
            // UvCut is null when the edit constructor was used, so its value is only copied when
            // the property exists.
            if (UvCut != null)
            {
                _measurementCondition.UvCut = UvCut.Value.Value;
            }
            _measurementCondition.MeasCondMode = MeasCondMode.Value.Value;
            return _measurementCondition;
        }

        /// <inheritdoc />
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            // Same mapping as GetMeasurementCondition, but applied to a clone, so the held
            // condition stays unchanged.
            var condition = _measurementCondition.DeepClone();
            condition.MeasurementArea = MeasurementArea.Value.Value;
            condition.SpecularComponent = SpecularComponent.Value.Value;
            condition.UvCondition = UvCondition.Value.Value;
            if (UvCut != null)
            {
                condition.UvCut = UvCut.Value.Value;
            }
            condition.MeasCondMode = MeasCondMode.Value.Value;
            return condition;
        }

        /// <inheritdoc />
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // Only CM2600d conditions are accepted. Any other implementation throws before any
            // property is touched.
            if (!(condition is CM2600dMeasurementCondition c))
            {
                throw new InvalidCastException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14756));
            }

            // The option lists are rebuilt for the incoming values first, so that the ChangeValue
            // calls below can find the target items. For example, an incoming Full_Cut drops
            // SCI+SCE from the specular list before SpecularComponent is set.
            UpdateSpecularComponent(c.MeasCondMode, c.UvCondition);
            UpdateComboboxUvCondition(c.MeasurementArea, c.MeasCondMode, c.SpecularComponent);

            // If the incoming UV condition needs Adjust but the rebuilt list lacks the Adjust
            // item, the condition cannot be shown and is refused.
            if (HasUvAdjustCondition(c.UvCondition) && UvCondition.Items.IndexOf(_uvAdjust) == -1)
            {
                throw new WelrevelCannotSetConditionsSensorException(string.Empty);
            }

            // Each ChangeValue can fire the handlers, which re-prune lists that later calls in
            // this sequence depend on.
            MeasCondMode.ChangeValue(c.MeasCondMode);
            MeasurementArea.ChangeValue(c.MeasurementArea);
            SpecularComponent.ChangeValue(c.SpecularComponent);
            UvCondition.ChangeValue(c.UvCondition);
            UvCut.ChangeValue(c.UvCut);
        }

        /// <summary>
        /// 中断
        /// </summary>
        public override void Suspend()
        {

        }

        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            // Builds the neutral comparison form of the current selection, using the ConvertTo
            // helpers, so it can be matched against a condition from another sensor type.
            var itemList = new CompareMeasurementConditionCollection();

            itemList.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementMode, ConvertToMeasCondMode(MeasCondMode.Value.Value)));
            itemList.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementArea, ConvertToMeasurementArea(MeasurementArea.Value.Value)));
            itemList.Add(new CompareMeasurementCondition(CompareItemEnum.SpecularComponent, ConvertToSpecularComponent(SpecularComponent.Value.Value)));
            itemList.Add(new CompareMeasurementCondition(CompareItemEnum.UvCondition, ConvertToUvCondition(UvCondition.Value.Value)));
            itemList.Add(new CompareMeasurementCondition(CompareItemEnum.UvCut, ConvertToUvCut(UvCut.Value.Value)));
            itemList.Add(new CompareMeasurementCondition(CompareItemEnum.Geometry, ConvertToGeometry(SpecularComponent.Value.Value)));
            // The wavelength range is always reported as 360 to 740, whatever else is selected.
            itemList.Add(new CompareMeasurementCondition(CompareItemEnum.WavelengthRange, CompareWavelengthRangeEnum.From360_To740));

            return itemList;
        }
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // Each item is compared against the target collection, and the result goes into the
            // matching IsDiscord property, which raises a change when it flips.
            foreach (var itemid in _compareItems)
            {
                switch (itemid)
                {
                    case CompareItemEnum.MeasurementMode:
                        IsDiscordMeasCondMode = targetItemList.IsDiscordItem(itemid, ConvertToMeasCondMode(MeasCondMode.Value.Value));
                        break;
                    case CompareItemEnum.MeasurementArea:
                        IsDiscordMeasurementArea = targetItemList.IsDiscordItem(itemid, ConvertToMeasurementArea(MeasurementArea.Value.Value));
                        break;
                    case CompareItemEnum.SpecularComponent:
                        IsDiscordSpecularComponent = targetItemList.IsDiscordItem(itemid, ConvertToSpecularComponent(SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.UvCondition:
                        IsDiscordUvCondition = targetItemList.IsDiscordItem(itemid, ConvertToUvCondition(UvCondition.Value.Value));
                        break;
                    case CompareItemEnum.UvCut:
                        // A null UvCut, as in the edit constructor, is never reported as a
                        // mismatch.
                        IsDiscordUvCut = UvCut != null && targetItemList.IsDiscordItem(itemid, ConvertToUvCut(UvCut.Value.Value));
                        break;
                    case CompareItemEnum.Geometry:
                        IsDiscordGeometry = targetItemList.IsDiscordItem(itemid, ConvertToGeometry(SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.WavelengthRange:
                        IsDiscordWavelengthRange = targetItemList.IsDiscordItem(itemid, CompareWavelengthRangeEnum.From360_To740);
                        break;
                }

            }
        }

        /// <summary>
        /// Properties without a WelrevelCategory attribute, or whose display string is empty, are
        /// skipped. Geometry and Wavelength give no string here, so only the five combo boxes
        /// appear. The lines follow the order returned by GetProperties.
        /// </summary>
        public string GetSaveMeasurementConditionToolTipString()
        {
            var builder = new StringBuilder();
            WelrevelCategoryAttribute cat = null;

            // Reflection walks every public property. Only the five combo properties get a string
            // in the switch.
            foreach (var propertyInfo in GetType().GetProperties())
            {
                cat = Attribute.GetCustomAttribute(propertyInfo, typeof(WelrevelCategoryAttribute)) as WelrevelCategoryAttribute;


                var str = string.Empty;
                switch (propertyInfo.Name)
                {
                    case nameof(MeasCondMode):
                        str = MeasCondMode.Value.DispString;
                        break;
                    case nameof(SpecularComponent):
                        str = SpecularComponent.Value.DispString;
                        break;
                    case nameof(MeasurementArea):
                        str = MeasurementArea.Value.DispString;
                        break;
                    case nameof(UvCondition):
                        str = UvCondition.Value.DispString;
                        break;
                    case nameof(UvCut):
                        // The null-conditional operator gives null when UvCut was never created,
                        // and the check below then skips that line.
                        str = UvCut?.Value.DispString;
                        break;
                }

                // A line is written only when the property has the category attribute and a
                // non-empty display string.
                if (cat != null && !string.IsNullOrEmpty(str))
                {
                    builder.AppendLine(string.Format(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(12898)), cat.Name, str));
                }

            }

            return builder.ToString();
        }
        #region private method


        /// <summary>
        /// In this path settingsData is the same object as _measurementCondition. Resetting the
        /// field's mode therefore also changes the value the mode property is seeded with.
        /// </summary>
        private void CreatePropertyList(CM2600dMeasurementCondition settingsData, bool isUseOpacityAndHaze)
        {

            // 測定モード
            if (isUseOpacityAndHaze && (_type == GroupTraitType.None || _type == GroupTraitType.Opacity))
            {
                // Opacity is offered only when the caller allows it and the group type is None or
                // Opacity.
                var measType = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasCondModeEnum>>
                {
                    _measurementTypeReflectance,
                    _measurementTypeOpacity
                };

                ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum> temp;
                // The temp variable only mirrors the assignment. The property itself is what gets
                // registered.
                AddProperty(temp = MeasCondMode = new ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum>(
                    settingsData.MeasCondMode,
                    measType, null)
                { Editable = GetActualEditable() });
            }
            else
            {
                // 分光プリント用プロパティでないなら反射率固定で終了
                var measType = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasCondModeEnum>>
                {
                    _measurementTypeReflectance,
                };

                // A stored OPACITY mode that is not offered here is replaced by Reflectance, so
                // the combo is never seeded with a value missing from its list.
                if (_measurementCondition.MeasCondMode == CM2600dMeasCondModeEnum.OPACITY)
                {
                    _measurementCondition.MeasCondMode = CM2600dMeasCondModeEnum.Reflectance;
                }

                ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum> temp;
                AddProperty(temp = MeasCondMode = new ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum>(
                    settingsData.MeasCondMode, measType, null)
                { Editable = GetActualEditable() });
            }

            // 正反射光
            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                // SCI+SCE is offered only for group types None and SpecularComponents. The
                // handlers add it back only for those same types.
                var reflection = new ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>>
                {
                    _specularComponentSci,
                    new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCE, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13090))),
                    _specularComponentSciSce,
                };

                ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum> temp;
                AddProperty(temp = SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum>(
                    settingsData.SpecularComponent, reflection, null)
                { Editable = GetActualEditable() });
            }
            else
            {
                // With other group types only the single SCI and SCE choices exist.
                var reflection = new ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>>
                {
                    _specularComponentSci,
                    new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCE, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13090))),
                };

                ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum> temp;
                AddProperty(temp = SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum>(
                    settingsData.SpecularComponent, reflection, null)
                { Editable = GetActualEditable() });
            }

            // 測定面積
            var measArea = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasurementAreaEnum>>
            {
                new WelrevelComboBoxItem<CM2600dMeasurementAreaEnum>(CM2600dMeasurementAreaEnum.MAV, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13302))),
                new WelrevelComboBoxItem<CM2600dMeasurementAreaEnum>(CM2600dMeasurementAreaEnum.SAV, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14892))),
            };

            // The measurement-area list is the same for every group type.
            ApplicableWelrevelComboBoxProperty<CM2600dMeasurementAreaEnum> temp2;
            AddProperty(temp2 = MeasurementArea = new ApplicableWelrevelComboBoxProperty<CM2600dMeasurementAreaEnum>(
                settingsData.MeasurementArea, measArea, null)
            { Editable = GetActualEditable() });

            // UV条件
            // UV編集用でないならフル、カット、ADJのみ用意する
            if (_type == GroupTraitType.None || _type == GroupTraitType.UvSettings)
            {
                // The full UV list has Full, Cut, Adjust, then the two combinations. Adjust sits
                // at index 2, which is the slot AddUvCondition reinserts it into after pruning.
                var uvCond = new ObservableCollection<WelrevelComboBoxItem<CM2600dUvConditionEnum>>
                {
                    _uvFull,
                    _uvCut,
                    _uvAdjust,
                    _uvFullAndCut,
                    _uvFullAndCutAndAdjust,
                };

                ApplicableWelrevelComboBoxProperty<CM2600dUvConditionEnum> temp;
                AddProperty(temp = UvCondition = new ApplicableWelrevelComboBoxProperty<CM2600dUvConditionEnum>(
                    settingsData.UvCondition, uvCond, null)
                { Editable = GetActualEditable() });
            }
            else
            {
                // Other group types get no combination entries. UpdateComboboxUvCondition adds
                // Full+Cut only for None or UvSettings.
                var uvCond = new ObservableCollection<WelrevelComboBoxItem<CM2600dUvConditionEnum>>
                {
                    _uvFull,
                    _uvCut,
                    _uvAdjust
                };

                ApplicableWelrevelComboBoxProperty<CM2600dUvConditionEnum> temp;
                AddProperty(temp = UvCondition = new ApplicableWelrevelComboBoxProperty<CM2600dUvConditionEnum>(
                    settingsData.UvCondition, uvCond, null)
                { Editable = GetActualEditable() });
            }

            // UVカット操作 コンボボックス選択肢
            var uvCutItems = new ObservableCollection<WelrevelComboBoxItem<CM2600dUvCutEnum>>
            {
                _uvCutNone,
                new WelrevelComboBoxItem<CM2600dUvCutEnum>(CM2600dUvCutEnum.Wavelength_Copy, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14990)))
            };
            // Runs only when neither a real nor a demo sensor is present.
            if (_sensor == null && _demoSensor == null)
            {
                if (_measurementCondition.UvCondition == CM2600dUvConditionEnum.Full
                    || _measurementCondition.UvCondition == CM2600dUvConditionEnum.Adjust)
                {
                    // センサー未接続でUV条件がなし/ADJのときは、先頭の選択肢を差し替える
                    var firstItem = new WelrevelComboBoxItem<CM2600dUvCutEnum>(CM2600dUvCutEnum.Zero_Copy, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(15092)));
                    // The first choice keeps the Zero_Copy value but uses a different label. The
                    // value comparison is unchanged, but the shared _uvCutNone instance is not in
                    // this list.
                    uvCutItems[0] = firstItem;
                }
            }

            // UVカット操作 プロパティ
            AddProperty(UvCut = new ApplicableWelrevelComboBoxProperty<CM2600dUvCutEnum>(
                settingsData.UvCut, uvCutItems, null));

            // 幾何条件
            Geometry = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty)
            { Editable = GetActualEditable() };
            // UvCut gets no Editable setting at creation. It is set later by SetUvCutEditable,
            // which runs when the UV condition changes or during the constructor's priming pass.
            AddProperty(Geometry);
            // Fills the geometry text from the stored specular value, because no handler has run
            // yet.
            SetGeometry(_measurementCondition.SpecularComponent);

            // 波長範囲
            AddProperty(Wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13400)))
            { Editable = GetActualEditable() });
        }

        /// <summary>
        /// 編集用の測定条件プロパティを生成する
        /// </summary>
        /// <param name="settingsData"></param>
        /// <param name="analyzer"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        private void CreatePropertyListForEditMeasurementCondition(
            CM2600dMeasurementCondition settingsData,
            MeasuredDataAnalyzer analyzer,
            bool isUseOpacityAndHaze,
            bool[] editItems)
        {
            // 測定モード
            var measCondModeItems = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasCondModeEnum>>();
            // The mode list is built before the stored mode is checked against it, so the check
            // below sees the final choices.
            if (isUseOpacityAndHaze && (_type == GroupTraitType.None || _type == GroupTraitType.Opacity))
            {

                measCondModeItems.Add(_measurementTypeReflectance);
                measCondModeItems.Add(_measurementTypeOpacity);
            }
            else
            {
                measCondModeItems.Add(_measurementTypeReflectance);
            }

            // 選択肢にない測定モードなら先頭の選択肢にする
            if (!measCondModeItems.Select(p => p.Value).Contains(settingsData.MeasCondMode))
            {
                // A stored mode that is not offered is overwritten in settingsData with the first
                // entry, which is always Reflectance.
                settingsData.MeasCondMode = measCondModeItems.FirstOrDefault().Value;
            }

            AddProperty(MeasCondMode =
                new ApplicableWelrevelComboBoxProperty<CM2600dMeasCondModeEnum>(
                    settingsData.MeasCondMode, measCondModeItems, null)
            );
            // Passing false means the mode is never editable in this path, whatever the setting
            // mode.
            MeasCondMode.Editable = GetActualEditable(false);




            // 正反射光
            var itemslist = new ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>>();
            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                // Two banks give SCI+SCE as the only specular choice. Any other count offers SCI
                // and SCE separately.
                if (analyzer.GetBankCount() == 2)
                {
                    itemslist.Add(_specularComponentSciSce);
                }
                else
                {
                    itemslist.Add(_specularComponentSci);
                    itemslist.Add(new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCE, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13090))));
                }
            }
            else {
                // Group types other than None and SpecularComponents never see SCI+SCE here.
                itemslist.Add(_specularComponentSci);
                itemslist.Add(new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCE, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13090))));
            }

            AddProperty(SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum>(
                                        settingsData.SpecularComponent, itemslist, null));
            // When the analyzer reports no value for the stored specular setting, the first listed
            // choice is selected. Editable then keeps the property's default instead of coming
            // from editItems.
            if (analyzer.IsNoneValue((int)settingsData.SpecularComponent))
            {
                SpecularComponent.Value = itemslist.FirstOrDefault();
            }
            else
            {
                // editItems index 1 controls specular editing, and QCTemplateLimit still forces it
                // off.
                SpecularComponent.Editable = GetActualEditable(editItems[1]);
            }



            // 測定面積
            var measAreaItemslist = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasurementAreaEnum>>
            {
                new WelrevelComboBoxItem<CM2600dMeasurementAreaEnum>(CM2600dMeasurementAreaEnum.MAV, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13302))),
                new WelrevelComboBoxItem<CM2600dMeasurementAreaEnum>(CM2600dMeasurementAreaEnum.SAV, TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14892))),
            };
            AddProperty(MeasurementArea = new ApplicableWelrevelComboBoxProperty<CM2600dMeasurementAreaEnum>(
                        settingsData.MeasurementArea, measAreaItemslist, null)
            { Editable = GetActualEditable() });
            // Same fallback as the specular case. A none-value area selects MAV, the first entry,
            // and editItems index 0 decides editing otherwise.
            if (analyzer.IsNoneValue((int)settingsData.MeasurementArea))
            {
                MeasurementArea.Value = measAreaItemslist.FirstOrDefault();
            }
            else
            {
                MeasurementArea.Editable = GetActualEditable(editItems[0]);
            }
            // UV条件
            var uvCondItems = new ObservableCollection<WelrevelComboBoxItem<CM2600dUvConditionEnum>>();
            // For None and UvSettings the bank count picks the UV list. Three banks give
            // Full+Cut+Adjust only, two give Full+Cut only, and anything else gives Full, Cut and
            // Adjust.
            if (_type == GroupTraitType.None || _type == GroupTraitType.UvSettings)
            {
                // UVで編集可能なときだけ生成する
                switch (analyzer.GetBankCount())
                {
                    case 3:
                        uvCondItems.Add(_uvFullAndCutAndAdjust);
                        break;
                    case 2:
                        uvCondItems.Add(_uvFullAndCut);
                        break;
                    default:
                        uvCondItems.Add(_uvFull);
                        uvCondItems.Add(_uvCut);
                        uvCondItems.Add(_uvAdjust);
                        break;
                }
            }
            else
            {
                // Other group types always get the three single UV choices.
                uvCondItems.Add(_uvFull);
                uvCondItems.Add(_uvCut);
                uvCondItems.Add(_uvAdjust);
            }
            
            // The initial Editable comes from GetActualEditable(true). The branch below either
            // keeps it or replaces it with the editItems flag.
            AddProperty(UvCondition = new ApplicableWelrevelComboBoxProperty<CM2600dUvConditionEnum>(
                        settingsData.UvCondition, uvCondItems, null)
            { Editable = GetActualEditable(true) });

            // A none-value UV condition selects the first listed choice, for example Full+Cut when
            // there are two banks.
            if (analyzer.IsNoneValue((int)settingsData.UvCondition))
            {
                UvCondition.Value = uvCondItems.FirstOrDefault();
            }
            else
            {
                // editItems index 2 controls UV editing.
                UvCondition.Editable = GetActualEditable(editItems[2]);
            }
        }



        /// <summary>
        /// Re-syncs the specular and UV lists after a mode change. This is the only handler that
        /// adds SCI+SCE back for a return to Reflectance.
        /// </summary>
        private void MeasCondMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (MeasCondMode.Value.Value == CM2600dMeasCondModeEnum.Reflectance)
            {
                // SCI+SCE is added back only when no Full+Cut UV variant is selected, since those
                // variants and SCI+SCE exclude each other.
                if (!SpecularComponent.Items.Contains(_specularComponentSciSce) && UvCondition.Value != _uvFullAndCut && UvCondition.Value != _uvFullAndCutAndAdjust)
                {
                    if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
                    {
                        SpecularComponent.Items.Add(_specularComponentSciSce);
                    }
                }
                // The UV list is rebuilt after the specular list, so it sees the current specular
                // value.
                UpdateComboboxUvCondition(MeasurementArea.Value.Value, MeasCondMode.Value.Value, SpecularComponent.Value.Value);
            }
            else if (MeasCondMode.Value.Value == CM2600dMeasCondModeEnum.OPACITY)
            {
                // In opacity mode SCI+SCE is removed. If it was selected, the selection moves to
                // SCI first.
                if (SpecularComponent.Items.Contains(_specularComponentSciSce))
                {
                    RemoveSpecularComponentSciSce();
                }
                UpdateComboboxUvCondition(MeasurementArea.Value.Value, MeasCondMode.Value.Value, SpecularComponent.Value.Value);
            }
            else
            {
                // Any mode other than the two handled ones trips an assertion, and the lists are
                // left unchanged.
                WelrevelAssert.Assert2(false, IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(4600), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14444), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(15148), 560);
            }
        }


        /// <summary>
        /// 測定面積変更時にUV条件のコンボボックスを更新する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeasurementArea_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Changing the area can change whether Adjust is allowed, which comes from the sensor
            // table keyed by area and specular.
            UpdateComboboxUvCondition(MeasurementArea.Value.Value, MeasCondMode.Value.Value, SpecularComponent.Value.Value);
            RaiseChangeViewModelProperty();
        }

        /// <summary>
        /// 正反射光線の変更に合わせて、幾何条件プロパティの表示を変更する。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SpecularComponent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The UV list is rebuilt first. The geometry text then follows the specular value.
            UpdateComboboxUvCondition(MeasurementArea.Value.Value, MeasCondMode.Value.Value, SpecularComponent.Value.Value);
            // For example, choosing SCE sets the geometry text to its SCE string.
            SetGeometry(SpecularComponent.Value.Value);
            RaiseChangeViewModelProperty();
        }
        private void UvCondition_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Guards against calls while UvCondition is not yet built or has no selection.
            if (UvCondition == null || UvCondition.Value == null)
            {
                return;
            }
            // Adjust and Full lock UV cut to its default. Other conditions unlock it subject to
            // the setting mode.
            SetUvCutEditable(UvCondition.Value.Value);
            // The specular list is updated from the current mode and the new UV condition, so
            // selecting Full_Cut removes SCI+SCE.
            UpdateSpecularComponent(MeasCondMode.Value.Value, UvCondition.Value.Value);
            RaiseChangeViewModelProperty();
        }
        private void UvCut_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Notifications only go out when the sender is the UV-cut property and it has a
            // selection.
            if (!(sender is ApplicableWelrevelComboBoxProperty<CM2600dUvCutEnum> s) || s.Value == null)
            {
                return;
            }
            RaiseChangeViewModelProperty();
        }

        /// <summary>
        /// ViewModelが保持しているプロパティに変更がおきたイベント
        /// </summary>
        private void RaiseChangeViewModelProperty()
        {
            // Raises one fixed property name for every selection change, so a listener can watch a
            // single notification for any edit.
            RaisePropertyChanged(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14706));
        }

        /// <summary>
        /// UV条件、測定モードから正反射光を更新する処理
        /// </summary>
        /// <param name="measConMode"></param>
        /// <param name="uvCondition"></param>
        void UpdateSpecularComponent(CM2600dMeasCondModeEnum measConMode, CM2600dUvConditionEnum uvCondition)
        {
            // フル＋カットを含むUV条件または透過のときは、正反射光の選択肢からSCI+SCEを除く
            if (uvCondition == CM2600dUvConditionEnum.Full_Cut
                || uvCondition == CM2600dUvConditionEnum.Full_Cut_Adjust
                || measConMode == CM2600dMeasCondModeEnum.OPACITY)
            {
                // 選択肢に存在してればRemove実施
                if (SpecularComponent.Items.Contains(_specularComponentSciSce))
                {
                    // RemoveSpecularComponentSciSce moves the selection to SCI before removing, so
                    // the current value is never an item that has left the list.
                    RemoveSpecularComponentSciSce();
                }
            }
            else
            {
                // Otherwise SCI+SCE is appended at the end of the list, but only if it is absent
                // and the group type allows it.
                if (!SpecularComponent.Items.Contains(_specularComponentSciSce))
                {
                    if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
                    {
                        SpecularComponent.Items.Add(_specularComponentSciSce);
                    }
                }
            }
        }

        /// <param name="uvCondition"></param>
        private void SetUvCutEditable(CM2600dUvConditionEnum uvCondition)
        {
            // Adjust and Full force the cut choice back to the default and lock it.
            if (uvCondition == CM2600dUvConditionEnum.Adjust
                || uvCondition == CM2600dUvConditionEnum.Full)
            {
                UvCut.Value = _uvCutNone;
                UvCut.Editable = false;
            }
            else
            {
                // Other UV conditions unlock UV cut, unless the setting mode is QCTemplateLimit.
                UvCut.Editable = GetActualEditable();
            }
        }

        /// <summary>
        /// Only the three known specular values change the text. Any other value leaves the
        /// previous text in place.
        /// </summary>
        private void SetGeometry(CM2600dSpecularComponentEnum spec)
        {
            if (spec == CM2600dSpecularComponentEnum.SCI)
            {
                Geometry.Value.Value = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13494));
            }
            else if (spec == CM2600dSpecularComponentEnum.SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13576));
            }
            else if (spec == CM2600dSpecularComponentEnum.SCI_SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(13658));
            }
        }

        private void RemoveSpecularComponentSciSce()
        {
            // The selection is moved before the item is removed, so Value never refers to an item
            // no longer in Items.
            if (SpecularComponent.Value == _specularComponentSciSce)
            {
                SpecularComponent.Value = _specularComponentSci;
            }
            SpecularComponent.Items.Remove(_specularComponentSciSce);
        }

        /// <summary>
        /// Recomputes which UV entries are offered for a given area, mode and specular combination.
        /// Adjust is offered when the sensor table allows it, or when no sensor is present and
        /// Adjust is permitted. Opacity and SCI+SCE remove both Full+Cut variants.
        /// </summary>
        private void UpdateComboboxUvCondition(CM2600dMeasurementAreaEnum area, CM2600dMeasCondModeEnum measCondMode, CM2600dSpecularComponentEnum specularComponent)
        {
            // 測定面積と正反射光の組み合わせでUV ADJが使用可能か確認する
            var available = GetAvailableUvConditionStatus(area, specularComponent);

            // available is true only when every specular part is allowed for this area and
            // _canUseUvAdjust is set.
            if (available)
            {
                // Reinserted at index 2, right after Full and Cut, to keep the list order.
                AddUvCondition(_uvAdjust, 2);
            }
            else
            {
                // With no sensor connected the table is empty, so Adjust falls back on
                // _canUseUvAdjust alone. A demo sensor does not take this path and loses Adjust.
                if (_sensor == null && _demoSensor == null && _canUseUvAdjust)
                {
                    AddUvCondition(_uvAdjust, 2);
                }
                else
                {
                    RemoveUvCondition(_uvAdjust);
                }
            }
            // Opacity drops both Full+Cut variants and skips the add logic below.
            if (measCondMode == CM2600dMeasCondModeEnum.OPACITY)
            {
                RemoveUvCondition(_uvFullAndCut);
                RemoveUvCondition(_uvFullAndCutAndAdjust);
                return;
            }

            // SCI+SCE cannot be combined with the Full+Cut variants.
            if (specularComponent == CM2600dSpecularComponentEnum.SCI_SCE)
            {
                RemoveUvCondition(_uvFullAndCut);
                RemoveUvCondition(_uvFullAndCutAndAdjust);
            }
            else
            {
                // Full+Cut is added only for group types None and UvSettings, and only when Adjust
                // is permitted.
                if (_type == GroupTraitType.None || _type == GroupTraitType.UvSettings)
                {
                    if (_canUseUvAdjust)
                    {
                        AddUvCondition(_uvFullAndCut);
                    }
                }

                // Full+Cut+Adjust follows the same availability rule as Adjust. Example: MAV with
                // SCI, table {(MAV,SCI)=true} and _canUseUvAdjust true, so the entry is appended.
                if (available && (_type == GroupTraitType.None || _type == GroupTraitType.UvSettings))
                {
                    if (_canUseUvAdjust)
                    {
                        AddUvCondition(_uvFullAndCutAndAdjust);
                    }
                }
                else if (_sensor == null && _demoSensor == null && _canUseUvAdjust
                    && (_type == GroupTraitType.None || _type == GroupTraitType.UvSettings))
                {
                    // No sensor: the combination is offered on _canUseUvAdjust and the group type
                    // alone.
                    AddUvCondition(_uvFullAndCutAndAdjust);
                }
                else
                {
                    // Otherwise it is removed, and a selection on it falls back to Full.
                    RemoveUvCondition(_uvFullAndCutAndAdjust);
                }
            }
        }

        /// <summary>
        /// UV条件の選択肢から項目を削除する処理
        /// </summary>
        /// <param name="item"></param>
        private void RemoveUvCondition(WelrevelComboBoxItem<CM2600dUvConditionEnum> item)
        {
            // Removing an absent item is a no-op, so callers can remove without checking first.
            if (!UvCondition.Items.Contains(item))
            {
                return;
            }
            // The selection is captured before removal, so the fallback below still knows the
            // removed item was chosen.
            var isSelected = UvCondition.Value == item;
            UvCondition.Items.Remove(item);

            // 選択中の項目を削除したときはフルを選択する
            if (isSelected)
            {
                // The fallback is always Full, which this class never removes.
                UvCondition.Value = _uvFull;
            }
        }
        /// <summary>
        /// An index of 0 or less appends. A positive index inserts at that position. Duplicates are
        /// ignored.
        /// </summary>
        private void AddUvCondition(WelrevelComboBoxItem<CM2600dUvConditionEnum> item, int index = -1)
        {
            if (UvCondition.Items.Contains(item))
            {
                return;
            }
            if (index <= 0)
            {
                UvCondition.Items.Add(item);
            }
            else
            {
                UvCondition.Items.Insert(index, item);
            }
        }

        /// <summary>
        /// センサーの設定を変更可能かを調べる
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            // Defaults to no cause. Only the branches below set a cause.
            cause = CannotApplyCause.None;

            // Any CM2600d condition returns true. The out cause carries the detail.
            if (condition is CM2600dMeasurementCondition c)
            {
                // Only conditions containing Adjust depend on the sensor's availability table.
                if (HasUvAdjustCondition(c.UvCondition))
                {
                    // An Adjust condition the current area and specular combination cannot support
                    // still returns true, but reports ConditionNotMatch.
                    if (!GetAvailableUvConditionStatus(c.MeasurementArea, c.SpecularComponent))
                    {
                        // UV ADJ付きの測定条件が使用できない場合
                        cause = CannotApplyCause.ConditionNotMatch;
                    }
                    // The return value stays true in both Adjust outcomes, so callers must read
                    // cause to detect the mismatch.
                    return true;
                }
                else {
                    return true;
                }
            }
            else
            {
                // A condition from another instrument type cannot be applied at all.
                cause = CannotApplyCause.InstrumentNotMatch;

                return false;
            }
        }

        /// <summary>
        /// Returns true only when the table has data, every expanded specular part for the area is
        /// present and true, and UV Adjust is permitted.
        /// </summary>
        private bool GetAvailableUvConditionStatus(CM2600dMeasurementAreaEnum measurementArea, CM2600dSpecularComponentEnum specularComponent)
        {
            // An empty table, as with a demo sensor or no sensor, always means unavailable.
            if (_availableUvMeasurementCondition == null || !_availableUvMeasurementCondition.Any())
            {
                return false;
            }

            // Example: area SAV with SCI_SCE checks (SAV,SCI) and (SAV,SCE). One false or missing
            // entry returns false.
            foreach (var spec in _specularComponentParameterTable[specularComponent])
            {
                // A pair missing from the sensor table counts the same as false.
                if (_availableUvMeasurementCondition.TryGetValue((measurementArea, spec), out bool value))
                {
                    if (!value)
                    {
                        return false;
                    }
                } else
                {
                    // センサーから送られてきた測定条件の値が見つからないパターン
                    return false;
                }
            }

            // UV ADJが使用できないときは使用不可
            if (!_canUseUvAdjust)
            {
                // The permission flag is checked last, so it overrides a table that allows Adjust.
                return false;
            }

            return true;
        }

        /// <summary>
        /// センサーのUV条件がADJのとき
        /// </summary>
        /// <returns></returns>
        private bool HasUvAdjustCondition(CM2600dUvConditionEnum condition)
        {
            // True for the two UV conditions that include Adjust, so both need the sensor's Adjust
            // support.
            if (condition == CM2600dUvConditionEnum.Adjust
                || condition == CM2600dUvConditionEnum.Full_Cut_Adjust)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 測定モード
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private CompareMeasurementModeEnum ConvertToMeasCondMode(CM2600dMeasCondModeEnum value)
        {
            // Maps to the shared comparison enum. OPACITY becomes TRANSMITTANCE.
            switch (value)
            {
                case CM2600dMeasCondModeEnum.Reflectance:
                    return CompareMeasurementModeEnum.REFLECTANCE;
                case CM2600dMeasCondModeEnum.OPACITY:
                    return CompareMeasurementModeEnum.TRANSMITTANCE;
                default:
                    // Unknown modes compare as reflectance.
                    return CompareMeasurementModeEnum.REFLECTANCE;
            }
        }

        /// <summary>
        /// 測定面積
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private MeasurementAreaEnum ConvertToMeasurementArea(CM2600dMeasurementAreaEnum value)
        {
            // MAV maps to _8mm and SAV to _6mm. Unknown areas compare as _8mm.
            switch (value)
            {
                case CM2600dMeasurementAreaEnum.MAV:
                    return MeasurementAreaEnum._8mm;
                case CM2600dMeasurementAreaEnum.SAV:
                    return MeasurementAreaEnum._6mm;
                default:
                    return MeasurementAreaEnum._8mm;
            }
        }

        /// <summary>
        /// 正反射光線
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private CompareSpecularComponentEnum ConvertToSpecularComponent(CM2600dSpecularComponentEnum value)
        {
            // The mapping is one to one. Any other value falls through to SCI.
            switch (value)
            {
                case CM2600dSpecularComponentEnum.SCI_SCE:
                    return CompareSpecularComponentEnum.SCI_SCE;
                case CM2600dSpecularComponentEnum.SCI:
                    return CompareSpecularComponentEnum.SCI;
                case CM2600dSpecularComponentEnum.SCE:
                    return CompareSpecularComponentEnum.SCE;
            }

            return CompareSpecularComponentEnum.SCI;
        }

        /// <summary>
        /// 光条件
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private IEnumerable<UvConditionEnum> ConvertToUvCondition(CM2600dUvConditionEnum value)
        {
            // Combined conditions expand into their parts. Full_Cut, for example, gives Full and
            // Cut400N, so they can be compared item by item.
            switch (value)
            {
                case CM2600dUvConditionEnum.Full:
                    return new List<UvConditionEnum> { UvConditionEnum.Full };
                case CM2600dUvConditionEnum.Cut:
                    return new List<UvConditionEnum> { UvConditionEnum.Cut400N };
                case CM2600dUvConditionEnum.Adjust:
                    return new List<UvConditionEnum> { UvConditionEnum.Adjust };
                case CM2600dUvConditionEnum.Full_Cut:
                    return new List<UvConditionEnum> { UvConditionEnum.Full, UvConditionEnum.Cut400N };
                case CM2600dUvConditionEnum.Full_Cut_Adjust:
                    // Full_Cut_Adjust expands to all three single conditions.
                    return new List<UvConditionEnum> { UvConditionEnum.Full, UvConditionEnum.Cut400N, UvConditionEnum.Adjust };
                default:
                    return new List<UvConditionEnum> { UvConditionEnum.Full };
            }
        }

        /// <summary>
        /// Unmatched values map to Unknown, not to a default cut.
        /// </summary>
        private UvCutEnum ConvertToUvCut(CM2600dUvCutEnum value)
        {
            switch(value) {
                case CM2600dUvCutEnum.Zero_Copy:
                    return UvCutEnum.Zero_Copy;
                case CM2600dUvCutEnum.Wavelength_Copy:
                    return UvCutEnum.Wavelentgh_Copy;
                default:
                    return UvCutEnum.Unknown;
            }
        }
        

        /// <summary>
        /// The geometry follows the specular choice alone. SCI_SCE gives both geometries, and
        /// unknown values compare as Di8.
        /// </summary>
        private CompareGeometryEnum ConvertToGeometry(CM2600dSpecularComponentEnum value)
        {
            switch (value)
            {
                case CM2600dSpecularComponentEnum.SCI_SCE:
                    return CompareGeometryEnum.Di8_De8;
                case CM2600dSpecularComponentEnum.SCI:
                    return CompareGeometryEnum.Di8;
                case CM2600dSpecularComponentEnum.SCE:
                    return CompareGeometryEnum.De8;
                default:
                    return CompareGeometryEnum.Di8;
            }

        }
        /// <summary>
        /// 測定条件設定モードに応じた編集可否を取得する
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        private bool GetActualEditable(bool flag  = true)
        {
            // QCTemplateLimit locks every property. Otherwise the caller's flag is returned, which
            // defaults to editable.
            if(_mode == MeasurementConditionSettingMode.QCTemplateLimit)
            {
                return false;
            }
            return flag;
        }

        #endregion
        #endregion

    }
}
