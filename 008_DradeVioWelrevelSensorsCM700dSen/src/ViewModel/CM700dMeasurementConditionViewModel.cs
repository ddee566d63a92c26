/*
 * Edits a CM700d measurement condition through bindable properties: combo boxes for measurement
 * type, specular component and measurement area, plus text panels for UV, geometry and wavelength.
 * The first constructor builds the full editor and attaches handlers that keep the SCI_SCE choice
 * consistent with the type and keep the geometry text in step with the specular choice. The second
 * builds an edit frame driven by an analyzer and attaches no handlers. Both keep the held
 * condition object, which the getters update or clone from the combos and which
 * SetMeasurementCondition copies into them. The comparison methods map the selections onto shared
 * comparison enums and set one IsDiscord flag per item.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;
using IDS = DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.Resources;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.ViewModel
{
    /// <summary>
    /// 測定条件設定コントロールのViewModel
    /// </summary>
    public class CM700dMeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel
    {
        /// <summary>
        /// 測定方式Reflectance
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum> _measurementTypeReflectance = new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>(
            CM700dConst.CM700dMeasurementTypeEnum.Reflectance,
            TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASCOND_MODE_REFLECTANCE));

        /// <summary>
        /// 測定方式Opacity
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum> _measurementTypeOpacity = new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>(
            CM700dConst.CM700dMeasurementTypeEnum.OPACITY,
            TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASCOND_MODE_OPACITY));

        /// <summary>
        /// 正反射成分込み
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum> _specularComponentSci =
            new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(
                CM700dConst.CM700dMeasurementModeEnum.SCI,
                TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI));

        /// <summary>
        /// 正反射成分込み及び除く
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum> _specularComponentSciSce =
            new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(
                CM700dConst.CM700dMeasurementModeEnum.SCI_SCE,
                TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI_SCE));

        /// <summary>
        /// 測定条件
        /// </summary>
        private CM700dMeasurementCondition _measurementCondition;
        /// <summary>
        /// 種類
        /// </summary>
        private readonly GroupTraitType _type;
        /// <summary>
        /// 設定モード
        /// </summary>
        private MeasurementConditionSettingMode _mode;
        #region IsDiscordフラグ
        /// <summary>
        /// IsDiscordMeasCondModeフラグ
        /// </summary>
        private bool _isDiscordMeasCondMode;

        /// <summary>
        /// IsDiscordMeasurementAreaフラグ
        /// </summary>
        private bool _isDiscordMeasurementArea;

        /// <summary>
        /// IsDiscordMeasurementModeフラグ
        /// </summary>
        private bool _isDiscordMeasurementMode;

        /// <summary>
        /// IsDiscordUvConditionフラグ
        /// </summary>
        private bool _isDiscordUvCondition;

        /// <summary>
        /// IsDiscordGeometryフラグ
        /// </summary>
        private bool _isDiscordGeometry;

        /// <summary>
        /// IsDiscordWavelengthRangeフラグ
        /// </summary>
        private bool _isDiscordWavelengthRange;
        #endregion

        /// <summary>
        /// 比較条件リスト
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems = new List<CompareItemEnum>()
        {
            CompareItemEnum.MeasurementMode,
            CompareItemEnum.MeasurementArea,
            CompareItemEnum.SpecularComponent,
            CompareItemEnum.UvCondition,
            CompareItemEnum.Geometry,
            CompareItemEnum.WavelengthRange
        };

        /// <summary>
        /// 測定方式
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASCOND_MODE", "IsDiscordMeasCondMode")]
        public ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum> MeasCondMode { get; private set; }

        /// <summary>
        /// 測定領域切替
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA", "IsDiscordMeasurementArea")]
        public ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementAreaEnum> MeasurementArea { get; private set; }

        /// <summary>
        /// 正反射光設定
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT", "IsDiscordMeasurementMode")]
        public ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum> MeasurementMode { get; private set; }

        /// <summary>
        /// UVカット条件
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_UV_CONDITION", "IsDiscordUvCondition")]
        public ApplicableProperty<WelrevelBindableTextPanel> UvCondition { get; private set; }

        /// <summary>
        /// 照射受光条件
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_GEOMETRY", "IsDiscordGeometry")]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }

        /// <summary>
        /// 計測波長範囲
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_DATA_PROPERTY_WAVELENGTH_RANGE", "IsDiscordWavelengthRange")]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }

        /// <summary>
        /// IsDiscordMeasCondModeフラグ
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasCondMode
        {
            get
            {
                return _isDiscordMeasCondMode;
            }
            // Only CompareMeasurementConditionItem sets this flag, through the private setter. The
            // MeasCondMode attribute names it, and it holds the result of the MeasurementMode
            // comparison item.
            private set
            {
                this.SetProperty(ref _isDiscordMeasCondMode, value);
            }
        }

        /// <summary>
        /// IsDiscordMeasurementAreaフラグ
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasurementArea
        {
            get
            {
                return _isDiscordMeasurementArea;
            }
            // Set from the MeasurementArea comparison, in which an SAV selection is compared as
            // Unknown.
            private set
            {
                this.SetProperty(ref _isDiscordMeasurementArea, value);
            }
        }

        /// <summary>
        /// IsDiscordMeasurementModeフラグ
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasurementMode
        {
            get
            {
                return _isDiscordMeasurementMode;
            }
            // Holds the SpecularComponent comparison result, which matches the MeasurementMode
            // combo because that combo holds the specular choice.
            private set
            {
                this.SetProperty(ref _isDiscordMeasurementMode, value);
            }
        }

        /// <summary>
        /// IsDiscordUvConditionフラグ
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordUvCondition
        {
            get
            {
                return _isDiscordUvCondition;
            }
            // Compared against a constant Full, so the flag changes only with the target's UV
            // values.
            private set
            {
                this.SetProperty(ref _isDiscordUvCondition, value);
            }
        }

        /// <summary>
        /// IsDiscordGeometryフラグ
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordGeometry
        {
            get
            {
                return _isDiscordGeometry;
            }
            // Derived from the specular combo, not from the text of the Geometry panel.
            private set
            {
                this.SetProperty(ref _isDiscordGeometry, value);
            }
        }

        /// <summary>
        /// IsDiscordWavelengthRangeフラグ
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordWavelengthRange
        {
            get
            {
                return _isDiscordWavelengthRange;
            }
            // Compared against the constant 400–700 range, so only the target's wavelength range
            // affects the flag.
            private set
            {
                this.SetProperty(ref _isDiscordWavelengthRange, value);
            }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="isUseOpacityAndHaze">不透明度とHazeを使用するかどうか</param>
        /// <param name="type">グループ設定種類</param>
        /// <param name="mode">設定モード</param>
        /// <exception cref="ArgumentNullException">Nullが設定された</exception>
        public CM700dMeasurementConditionViewModel(
            CM700dMeasurementCondition measurementCondition,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // The ?? throw rejects a null condition before any property is built. The exception
            // carries no parameter name and no message.
            _measurementCondition = measurementCondition ??
                throw new ArgumentNullException();

            // _type and _mode are stored before CreatePropertyList because it reads both. _type
            // chooses which combo items exist, and _mode decides through GetActualEditable whether
            // each property is editable.
            _type = type;
            _mode = mode;

            // After the properties exist, the MeasCondMode and MeasurementMode handlers are
            // attached and MeasCondMode_PropertyChanged is called once by hand. As a result, a
            // condition loaded as Opacity loses the SCI_SCE item, and an SCI_SCE selection falls
            // back to SCI, before the view sees it. The MeasurementMode handler is attached before
            // that call so any value change it makes can refresh the geometry text. The area
            // handler comes last because that call does not touch the area.
            CreatePropertyList(_measurementCondition, isUseOpacityAndHaze);

            // MeasCondMode 変更時の分岐処理を追加
            MeasCondMode.PropertyChanged += MeasCondMode_PropertyChanged;
            // MeasurementMode 変更時の分岐処理を追加
            MeasurementMode.PropertyChanged += MeasurementMode_PropertyChanged;

            // MeasCondModeとMeasurementModeの初期化を確定するためにMeasCondMode_PropertyChangedを呼び出す
            MeasCondMode_PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));

            // MeasurementArea 変更時の分岐処理を追加
            MeasurementArea.PropertyChanged += MeasurementArea_PropertyChanged;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="analyzer">測定データ解析インスタンス</param>
        /// <param name="editItems">一般アプリ測定条件編集枠のItemSourceプロパティ</param>
        /// <param name="isUseOpacityAndHaze">不透明度,Hazeプロパティを使用するかどうか</param>
        /// <param name="type">グループ設定種類</param>
        /// <exception cref="ArgumentNullException">Nullが設定された</exception>
        public CM700dMeasurementConditionViewModel(
            CM700dMeasurementCondition measurementCondition,
            MeasuredDataAnalyzer analyzer,
            bool[] editItems,
            bool isUseOpacityAndHaze = true,
            GroupTraitType type = GroupTraitType.None)
        {
            // Uses the same null check as the other constructor.
            _measurementCondition = measurementCondition ??
                throw new ArgumentNullException();

            // Only _type is set here. _mode keeps its default value, so GetActualEditable compares
            // that default against QCTemplateLimit.
            _type = type;

            // No PropertyChanged handlers are attached afterwards. Changing the type here
            // therefore neither adds nor removes SCI_SCE, and changing the specular choice updates
            // no geometry text.
            CreatePropertyListForEditMeasurementCondition(_measurementCondition, analyzer, isUseOpacityAndHaze, editItems);
        }

        /// <summary>
        /// メルメント条件取得
        /// </summary>
        /// <returns>メルメント条件</returns>
        public IMeasurementCondition GetMeasurementCondition()
        {
            // Writes the three combo selections back into the held condition and returns that same
            // instance, so the caller and this view model share one object. The panel properties
            // are display-only and are not copied.
            _measurementCondition.MeasurementArea = MeasurementArea.Value.Value;
            _measurementCondition.MeasurementMode = MeasurementMode.Value.Value;
            _measurementCondition.MeasCondMode = MeasCondMode.Value.Value;
            return _measurementCondition;
        }

        /// <summary>
        /// メルメント条件のクローン取得
        /// </summary>
        /// <returns>メルメント条件</returns>
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            // The clone receives the current selections, and no assignment is made to the held
            // condition, so the object given to the constructor keeps its earlier values.
            CM700dMeasurementCondition deepClone = _measurementCondition.DeepClone();

            deepClone.MeasurementArea = MeasurementArea.Value.Value;
            deepClone.MeasurementMode = MeasurementMode.Value.Value;
            deepClone.MeasCondMode = MeasCondMode.Value.Value;

            return deepClone;
        }

        /// <summary>
        /// IMeasurementCondition取得
        /// </summary>
        /// <param name="condition">測定条件</param>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // A null condition also ends here, because as yields null for it. Both cases throw
            // InvalidCastException with a localised message.
            CM700dMeasurementCondition measurementCondition = condition as CM700dMeasurementCondition;
            if (measurementCondition == null)
            {
                throw new InvalidCastException(TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_CONDITION_INVALID_CAST));
            }

            // MeasCondMode is applied before MeasurementMode. When the type handler is attached,
            // the SCI_SCE item is then added or removed before the specular value is set. For
            // example, moving from Opacity to a Reflectance condition holding SCI_SCE first
            // re-adds that item. Only these three values are copied; the held condition object is
            // not replaced.
            MeasCondMode.ChangeValue(measurementCondition.MeasCondMode);
            MeasurementArea.ChangeValue(measurementCondition.MeasurementArea);
            MeasurementMode.ChangeValue(measurementCondition.MeasurementMode);
        }

        /// <summary>
        /// VMを停止
        /// </summary>
        public override void Suspend()
        {
            // 特別なことがないので何もしない
        }

        /// <summary>
        /// 比較用測定条件リストを取得
        /// </summary>
        /// <returns>比較用測定条件リスト</returns>
        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            //  比較用測定条件アイテム作成
            CompareMeasurementConditionCollection compareMeasurementConditionCollection = new CompareMeasurementConditionCollection();

            // Entries follow the order of _compareItems, one per item. The type selection is
            // reported under the MeasurementMode key and the specular selection under
            // SpecularComponent.
            compareMeasurementConditionCollection.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.MeasurementMode,
                    ConvertToMeasCondMode(MeasCondMode.Value.Value)));
            // SAV has no matching comparison area and is reported as Unknown, while MAV becomes
            // MAV_8mm.
            compareMeasurementConditionCollection.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.MeasurementArea,
                    ConvertToMeasurementArea(MeasurementArea.Value.Value)));
            compareMeasurementConditionCollection.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.SpecularComponent,
                    ConvertToMeasurementMode(MeasurementMode.Value.Value)));
            // UV and wavelength are fixed panels here, so constant values (Full and 400–700) are
            // reported whatever the combos hold.
            compareMeasurementConditionCollection.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.UvCondition,
                    new List<UvConditionEnum>() { UvConditionEnum.Full }));
            // Geometry is derived from the specular selection, not from the panel text. SCI gives
            // Di8, SCE gives De8 and SCI_SCE gives Di8_De8.
            compareMeasurementConditionCollection.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.Geometry,
                    ConvertToGeometry(MeasurementMode.Value.Value)));
            compareMeasurementConditionCollection.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.WavelengthRange,
                    CompareWavelengthRangeEnum.From400_To700));

            // Each call returns a new collection filled with enum values; it holds no reference to
            // the combo properties.
            return compareMeasurementConditionCollection;
        }

        /// <summary>
        /// 測定条件比較
        /// </summary>
        /// <param name="targetItemList">比較対象測定条件</param>
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // Each entry in _compareItems sets exactly one IsDiscord flag, and each flag feeds the
            // matching WelrevelCategory attribute for highlighting; an entry added without a case
            // here is silently skipped.
            foreach (CompareItemEnum condition in _compareItems)
            {
                switch (condition)
                {
                    case CompareItemEnum.MeasurementMode:
                        // Each value goes through the same converter that GetCompareItemList uses,
                        // so both sides of IsDiscordItem use the comparison representation. For
                        // example, an SAV area is compared as Unknown.
                        IsDiscordMeasCondMode = targetItemList.IsDiscordItem(condition, ConvertToMeasCondMode(MeasCondMode.Value.Value));
                        break;
                    case CompareItemEnum.MeasurementArea:
                        IsDiscordMeasurementArea = targetItemList.IsDiscordItem(condition, ConvertToMeasurementArea(MeasurementArea.Value.Value));
                        break;
                    case CompareItemEnum.SpecularComponent:
                        // The specular result goes to IsDiscordMeasurementMode, the flag named by
                        // the attribute of the specular combo.
                        IsDiscordMeasurementMode = targetItemList.IsDiscordItem(condition, ConvertToMeasurementMode(MeasurementMode.Value.Value));
                        break;
                    case CompareItemEnum.UvCondition:
                        // UV and wavelength are compared as the same constants that
                        // GetCompareItemList reports, so these flags depend only on the target's
                        // values.
                        IsDiscordUvCondition = targetItemList.IsDiscordItem(condition, new List<UvConditionEnum>() { UvConditionEnum.Full });
                        break;
                    case CompareItemEnum.Geometry:
                        // Geometry is again derived from the specular combo. A differing specular
                        // choice can therefore set both IsDiscordMeasurementMode and
                        // IsDiscordGeometry.
                        IsDiscordGeometry = targetItemList.IsDiscordItem(condition, ConvertToGeometry(MeasurementMode.Value.Value));
                        break;
                    case CompareItemEnum.WavelengthRange:
                        IsDiscordWavelengthRange = targetItemList.IsDiscordItem(condition, CompareWavelengthRangeEnum.From400_To700);
                        break;
                }
            }
        }

        /// <summary>
        /// 保存可否のツールチップ表示文字列取得
        /// </summary>
        /// <returns>ツールチップ表示文字列</returns>
        public string GetSaveMeasurementConditionToolTipString()
        {
            StringBuilder stringBuilder = new StringBuilder();
            WelrevelCategoryAttribute category = null;
            string message = string.Empty;

            // Scans the public properties by reflection so each line can use the localised
            // category name from its WelrevelCategory attribute. Only the three combo-box properties
            // produce text; the fixed panels are skipped.
            foreach (System.Reflection.PropertyInfo property in GetType().GetProperties())
            {
                category = Attribute.GetCustomAttribute(property, typeof(WelrevelCategoryAttribute)) as WelrevelCategoryAttribute;
                switch (property.Name)
                {
                    // Each combo contributes the display string of its selected item. Every other
                    // property, including the IsDiscord flags and the text panels, is skipped by
                    // continue.
                    case "MeasCondMode":
                        message = MeasCondMode.Value.DispString;
                        break;
                    case "MeasurementMode":
                        message = MeasurementMode.Value.DispString;
                        break;
                    case "MeasurementArea":
                        message = MeasurementArea.Value.DispString;
                        break;
                    default:
                        continue;
                }

                // A line is written only when the attribute was found and the display string is
                // not empty. The localised format receives the category name first and the value
                // second. Lines follow the order GetProperties returns, which .NET does not
                // promise to be declaration order.
                if (category != null && !string.IsNullOrEmpty(message))
                {
                    stringBuilder.AppendLine(
                        string.Format(
                            TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_CONDITION_TOOLTIP_FORMAT_CONDITION),
                            category.Name, message));

                }
            }

            // If all three display strings are empty the result is an empty string. Otherwise
            // every line, including the last, ends with the newline added by AppendLine.
            return stringBuilder.ToString();
        }

        /// <summary>
        /// PropertyListを作成
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="isUseOpacityAndHaze">不透明度とHazeを使用するかどうか</param>
        private void CreatePropertyList(CM700dMeasurementCondition measurementCondition, bool isUseOpacityAndHaze)
        {
            // This empty collection is replaced in both branches below.
            var modes = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>();
            // Opacity is offered only when the caller allows it and the group type is None or
            // Opacity. For example, isUseOpacityAndHaze true with type SpecularComponents gives a
            // Reflectance-only list.
            if (isUseOpacityAndHaze && (_type == GroupTraitType.None || _type == GroupTraitType.Opacity))
            {
                modes = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance, _measurementTypeOpacity };

                ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum> mode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, modes);
                // GetActualEditable(true) leaves the combo editable in every mode except
                // QCTemplateLimit.
                mode.Editable = GetActualEditable(true);
                MeasCondMode = mode;
                base.AddProperty(MeasCondMode);
            }
            else
            {
                modes = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance };
                // isUseOpacityAndHazeで判定して強制的にReflectanceにしている。元々Opacityならばそのままにしていた為、動作がおかしくなるので対処
                if (_measurementCondition.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
                {
                    _measurementCondition.MeasCondMode = CM700dConst.CM700dMeasurementTypeEnum.Reflectance;
                }

                // When called from the constructor, the parameter and _measurementCondition are
                // the same object. The Reflectance written just above is therefore what seeds this
                // combo, and it stays in the held condition.
                ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum> mode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, modes);
                mode.Editable = GetActualEditable(true);
                MeasCondMode = mode;
                base.AddProperty(MeasCondMode);
            }

            var specularComponentModes = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>>();
            // SCI_SCE is offered only for group types None and SpecularComponents. Any other type
            // gets SCI and SCE only, and the type handler will not add SCI_SCE for it either.
            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                // SCI and SCI_SCE use the shared static items because MeasCondMode_PropertyChanged
                // looks for them with Contains, Remove and ==. SCE is created fresh each time,
                // since nothing in this class looks it up.
                specularComponentModes = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>>()
                {
                    _specularComponentSci,
                    new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCE, TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE)),
                    _specularComponentSciSce,
                };

                ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum> specularComponentMode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, specularComponentModes);
                specularComponentMode.Editable = GetActualEditable(true);
                MeasurementMode = specularComponentMode;
                base.AddProperty(MeasurementMode);
            }
            else
            {
                specularComponentModes = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>>()
                {
                    _specularComponentSci,
                    new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCE, TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE)),
                };

                ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum> specularComponentMode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, specularComponentModes);
                specularComponentMode.Editable = GetActualEditable(true);
                MeasurementMode = specularComponentMode;
                base.AddProperty(MeasurementMode);
            }

            // Every group type gets the same area list, MAV first and then SAV.
            var measurementAreas = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>>()
            {
                new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>(CM700dConst.CM700dMeasurementAreaEnum.MAV, TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_MAV)),
                new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>(CM700dConst.CM700dMeasurementAreaEnum.SAV, TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_SAV))
            };
            ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementAreaEnum> measurementArea = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementAreaEnum>(measurementCondition.MeasurementArea, measurementAreas);
            measurementArea.Editable = GetActualEditable(true);
            MeasurementArea = measurementArea;
            base.AddProperty(MeasurementArea);

            // The UV panel shows a fixed localised Full text, whatever the condition holds.
            ApplicableProperty<WelrevelBindableTextPanel> uvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_UV_CONDITION_FULL)); // UV: Fullは固定
            uvCondition.Editable = GetActualEditable(true);
            UvCondition = uvCondition;
            base.AddProperty(UvCondition);

            // The geometry panel starts empty; SetGeometry fills it right after from the stored
            // specular mode.
            ApplicableProperty<WelrevelBindableTextPanel> geometry = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty);
            geometry.Editable = GetActualEditable(true);
            Geometry = geometry;
            base.AddProperty(Geometry);

            // Must run after Geometry is assigned, because SetGeometry writes into Geometry.Value.
            // A stored mode other than SCI, SCE or SCI_SCE leaves the text empty.
            SetGeometry(_measurementCondition.MeasurementMode);

            // Wavelength is the only property whose Editable is not set through GetActualEditable,
            // so QCTemplateLimit does not affect it.
            base.AddProperty(Wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_WAVELENGTH_RANGE_DISPLAY))); // 400～700nmは固定
        }

        /// <summary>
        /// PropertyListを作成(一般アプリ測定条件編集枠用)
        /// </summary>
        /// <param name="measurementCondition">測定条件</param>
        /// <param name="analyzer">測定データ解析インスタンス</param>
        /// <param name="isUseOpacityAndHaze">不透明度とHazeを使用するかどうか</param>
        /// <param name="editItems">一般アプリ測定条件編集枠のItemSourceプロパティ</param>
        private void CreatePropertyListForEditMeasurementCondition(CM700dMeasurementCondition measurementCondition, MeasuredDataAnalyzer analyzer, bool isUseOpacityAndHaze, bool[] editItems)
        {
            // Opacity,Hazeありの場合は以下
            if (isUseOpacityAndHaze && (_type == GroupTraitType.None || _type == GroupTraitType.Opacity))
            {
                // Applies the same Opacity rule as CreatePropertyList: Opacity is listed only when
                // isUseOpacityAndHaze is true and the type is None or Opacity.
                var modeCol = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance, _measurementTypeOpacity };

                ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum> mode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, modeCol);
                mode.Editable = GetActualEditable(true);
                MeasCondMode = mode;
                base.AddProperty(MeasCondMode);
            }
            else     // Opacity,Hazeなしの場合は以下
            {
                var modeCol = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance };

                // isUseOpacityAndHazeで判定して強制的にReflectanceにしている。元々Opacityならばそのままにしていた為、動作がおかしくなるので対処
                if (_measurementCondition.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
                {
                    _measurementCondition.MeasCondMode = CM700dConst.CM700dMeasurementTypeEnum.Reflectance;
                }

                // The parameter and _measurementCondition are the same object here, so the coerced
                // Reflectance is what seeds the combo.
                ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum> mode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, modeCol);
                mode.Editable = GetActualEditable(true);
                MeasCondMode = mode;
                base.AddProperty(MeasCondMode);
            }

            // Overrides the Editable set in either branch. GetActualEditable(false) returns false
            // in every mode, so the measurement type is never editable in this edit frame.
            MeasCondMode.Editable = GetActualEditable(false);

            var modes = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>>();
            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                // With two banks the only specular choice is SCI_SCE; any other bank count gives
                // SCI and SCE. Types other than None and SpecularComponents always get SCI and
                // SCE.
                if (analyzer.GetBankCount() == 2)
                {
                    modes.Add(_specularComponentSciSce);
                }
                else
                {
                    modes.Add(_specularComponentSci);
                    modes.Add(new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCE, TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE)));
                }
            }
            else
            {
                modes.Add(_specularComponentSci);
                modes.Add(new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementModeEnum>(CM700dConst.CM700dMeasurementModeEnum.SCE, TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE)));
            }

            ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum> specularComponentMode = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, modes);
            specularComponentMode.Editable = GetActualEditable(true);
            MeasurementMode = specularComponentMode;
            base.AddProperty(MeasurementMode);

            // analyzer must not be null, because IsNoneValue is called on it for every type. If
            // the stored specular mode is a none value, the combo is forced to the first item and
            // stays editable through GetActualEditable(true). Otherwise editItems[1] decides
            // editability, so the array then needs at least two elements.
            if (analyzer.IsNoneValue((int)measurementCondition.MeasurementMode))
            {
                // Every branch above adds at least one item, so FirstOrDefault yields SCI_SCE for
                // two banks and SCI otherwise, never null.
                MeasurementMode.Value = modes.FirstOrDefault();
            }
            else
            {
                MeasurementMode.Editable = GetActualEditable(editItems[1]);
            }

            var measurementAreas = new ObservableCollection<WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>>()
            {
                new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>(CM700dConst.CM700dMeasurementAreaEnum.MAV, TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_MAV)),
                new WelrevelComboBoxItem<CM700dConst.CM700dMeasurementAreaEnum>(CM700dConst.CM700dMeasurementAreaEnum.SAV, TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_SAV))
            };
            ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementAreaEnum> measurementArea = new ApplicableWelrevelComboBoxProperty<CM700dConst.CM700dMeasurementAreaEnum>(measurementCondition.MeasurementArea, measurementAreas);
            measurementArea.Editable = GetActualEditable(true);
            MeasurementArea = measurementArea;
            base.AddProperty(MeasurementArea);

            if (analyzer.IsNoneValue((int)measurementCondition.MeasurementArea))
            {
                // Follows the same rule as the specular combo, but uses editItems[0]; a none value
                // selects MAV, the first item.
                MeasurementArea.Value = measurementAreas.FirstOrDefault();
            }
            else
            {
                MeasurementArea.Editable = GetActualEditable(editItems[0]);
            }

            // This edit frame creates no Geometry or Wavelength property, so both stay null in a
            // view model built by this constructor.
            ApplicableProperty<WelrevelBindableTextPanel> uvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_UV_CONDITION_FULL)); // UV: Fullは固定
            uvCondition.Editable = GetActualEditable(true);
            UvCondition = uvCondition;
            base.AddProperty(UvCondition);

            // メルメント条件(UV)がすべてフルでなければ強制的に比較表示する
            var uvConditions = analyzer.GetProperties<UvCondition>(PropertyCode.UVCondition);
            // An empty result also counts as not all Full, so an analyzer with no UV properties
            // marks the panel modified. For example, [Full, Full] leaves it unmarked, while [Full,
            // another value] marks it. The type is written with global:: because inside this class
            // the bare name UvCondition refers to the property.
            if (!uvConditions.Any() || !uvConditions.All(p => p == global::DradeVio.Welrevel.Libs.Core.Property.UvCondition.Full))
            {
                UvCondition.SetModified();
            }
        }

        /// <summary>
        /// MeasCondMode変更イベントハンドラ
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント情報</param>
        private void MeasCondMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Switches on the current type rather than on the event argument. The constructor's
            // call with an empty property name therefore behaves like a real change.
            switch (MeasCondMode.Value.Value)
            {
                case CM700dConst.CM700dMeasurementTypeEnum.Reflectance:
                    // SCI_SCE is re-added only for the types that offered it at creation. The
                    // Contains check stops it from being appended twice, and appending restores
                    // the original SCI, SCE, SCI_SCE order.
                    if (!MeasurementMode.Items.Contains(_specularComponentSciSce) && (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents))
                    {
                        MeasurementMode.Items.Add(_specularComponentSciSce);
                    }
                    break;
                case CM700dConst.CM700dMeasurementTypeEnum.OPACITY:
                    // The selection is moved off SCI_SCE before the item is removed, so the combo
                    // never holds a value missing from its list. For example, SCI_SCE followed by
                    // a switch to Opacity gives SCI, and then SCI_SCE leaves the list. Setting the
                    // value can run MeasurementMode_PropertyChanged and refresh the geometry text.
                    if (MeasurementMode.Value == _specularComponentSciSce)
                    {
                        MeasurementMode.Value = _specularComponentSci;
                    }

                    if (MeasurementMode.Items.Contains(_specularComponentSciSce))
                    {
                        MeasurementMode.Items.Remove(_specularComponentSciSce);
                    }
                    break;
                default:
                    // Any other type value triggers the assertion with a localised detail id; the
                    // notification below still runs.
                    WelrevelAssert.Assert2(false, IDS.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_CONDITION_ERROR_DETAIL);
                    break;
            }

            // Runs after every branch, so listeners re-query applicability after any type change.
            RaiseChangeViewModelProperty();
        }

        /// <summary>
        /// MeasurementMode変更イベントハンドラ
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント情報</param>
        private void MeasurementMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // スペキュラ変更時にジオメトリを変更
            SetGeometry(MeasurementMode.Value.Value);
            // SetGeometry runs first so the geometry text is current when the applicability
            // notification goes out.
            RaiseChangeViewModelProperty();
        }

        /// <summary>
        /// MeasurementArea変更イベントハンドラ
        /// </summary>
        /// <param name="sender">センダー</param>
        /// <param name="e">イベント情報</param>
        private void MeasurementArea_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // An area change affects no other property; only the applicability notification is
            // sent.
            RaiseChangeViewModelProperty();
        }

        /// <summary>
        /// ViewModel変更イベントを送信
        /// </summary>
        private void RaiseChangeViewModelProperty()
        {
            // nameof yields the method name CanApplyMeasurementCondition. Listeners keyed on that
            // name can call the method again.
            RaisePropertyChanged(nameof(CanApplyMeasurementCondition));
        }

        /// <summary>
        /// ジオメトリ文字列設定
        /// </summary>
        /// <param name="mode">設定値</param>
        private void SetGeometry(CM700dConst.CM700dMeasurementModeEnum mode)
        {
            // スペキュラ変更時にジオメトリを変更
            if (mode == CM700dConst.CM700dMeasurementModeEnum.SCI)
            {
                // Each specular mode maps to one localised geometry text; any other value leaves
                // the current text unchanged.
                Geometry.Value.Value = TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_GEOMETRY_DIFFUSE_8_SPECULAR_INCLUDED);
            }
            else if (mode == CM700dConst.CM700dMeasurementModeEnum.SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_GEOMETRY_DIFFUSE_8_SPECULAR_EXCLUDED);
            }
            else if (mode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T(IDS.IDS_SENSORS_PLUGIN_CM700D_GEOMETRY_DIFFUSE_8_SPECULAR_SCE);
            }
        }

        /// <summary>
        /// 比較用測定条件表記への変換(測定条件 -> 比較条件)
        /// </summary>
        /// <param name="value">メルメント</param>
        /// <returns>比較用測定条件表記</returns>
        private CompareMeasurementModeEnum ConvertToMeasCondMode(CM700dConst.CM700dMeasurementTypeEnum value)
        {
            // Unlisted measurement types fall back to REFLECTANCE, the same result as Reflectance
            // itself.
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
        /// 比較用測定条件表記への変換(測定条件 -> 比較条件)
        /// </summary>
        /// <param name="value">測定面積</param>
        /// <returns>比較用測定条件表記</returns>
        private MeasurementAreaEnum ConvertToMeasurementArea(CM700dConst.CM700dMeasurementAreaEnum value)
        {
            // SAV maps to Unknown; MAV and any unlisted value become MAV_8mm.
            switch (value)
            {
                case CM700dConst.CM700dMeasurementAreaEnum.SAV:
                    return MeasurementAreaEnum.Unknown;
                case CM700dConst.CM700dMeasurementAreaEnum.MAV:
                    return MeasurementAreaEnum.MAV_8mm;
                default:
                    return MeasurementAreaEnum.MAV_8mm;
            }
        }

        /// <summary>
        /// 比較用測定条件表記への変換(測定条件 -> 比較条件)
        /// </summary>
        /// <param name="value">スペキュラ設定</param>
        /// <returns>比較用測定条件表記</returns>
        private CompareSpecularComponentEnum ConvertToMeasurementMode(CM700dConst.CM700dMeasurementModeEnum value)
        {
            // Maps one to one for the three known modes; unlisted values fall back to SCI.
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
        /// 比較用測定条件表記への変換(測定条件 -> 比較条件)
        /// </summary>
        /// <param name="value">スペキュラ設定</param>
        /// <returns>比較用測定条件表記</returns>
        private CompareGeometryEnum ConvertToGeometry(CM700dConst.CM700dMeasurementModeEnum value)
        {
            // SCI_SCE, which includes and excludes the specular component, maps to the combined
            // Di8_De8 geometry. Unlisted values fall back to Di8.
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

        /// <summary>
        /// 測定条件適用可否取得
        /// </summary>
        /// <param name="condition">測定条件</param>
        /// <param name="cause">適用不可の理由</param>
        /// <returns>可否結果</returns>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            // Only the runtime type of the condition is checked; its values and the current combo
            // selections are not. A null condition fails the pattern and is reported as
            // ConditionNotMatch.
            if (condition is CM700dMeasurementCondition measurementCondition)
            {
                cause = CannotApplyCause.None; // 適用不可の理由：なし
                return true;
            }

            cause = CannotApplyCause.ConditionNotMatch; // 適用不可の理由：測定条件の変換失敗
            return false;
        }
        /// <summary>
        /// 有効/無効を返す
        /// </summary>
        /// <param name="flag">指定フラグ</param>
        /// <returns>使用の有効/無効</returns>
        private bool GetActualEditable(bool flag)
        {
            // QCTemplateLimit turns every requested flag into false. In other modes the flag
            // passes through, so GetActualEditable(editItems[1]) returns editItems[1].
            if (_mode == MeasurementConditionSettingMode.QCTemplateLimit)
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
