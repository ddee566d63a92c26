/*
 * Builds and maintains the bindable rows of a measurement-condition pane for a CM600d measurement
 * condition. The rows are two combo boxes, measurement type (reflectance or opacity) and specular
 * mode (SCI, SCE, SCI+SCE), plus fixed text panels for area, UV condition, geometry and
 * wavelength. The first constructor builds the rows with CreatePropertyList and wires change
 * handlers, so that the type selection controls whether SCI+SCE is offered and the specular
 * selection drives the geometry text. The edit constructor builds a reduced row set from a
 * MeasuredDataAnalyzer and wires no handlers. The same condition instance given to a constructor
 * is held throughout; it is read to seed the combos and written back by GetMeasurementCondition.
 * The comparison methods convert the two combo values plus fixed constants into compare enums and
 * set one discord flag per compared item.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.ViewModel
{
    using static CM700dConst;

    /// <summary>
    /// CM600d専用の測定条件コントロールユーザコントロール用ViewModel
    /// </summary>
    public class CM600dMeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel
    {
        #region constants
        /// <summary>
        /// 測定種類(反射率)コンボボックス要素
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dMeasurementTypeEnum> _measurementTypeReflectance =
            new WelrevelComboBoxItem<CM700dMeasurementTypeEnum>(CM700dMeasurementTypeEnum.Reflectance,
                Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_299);

        /// <summary>
        /// 測定種類(不透明度)コンボボックス要素
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dMeasurementTypeEnum> _measurementTypeOpacity =
            new WelrevelComboBoxItem<CM700dMeasurementTypeEnum>(CM700dMeasurementTypeEnum.OPACITY,
                Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_331);

        /// <summary>
        /// 正反射光モード(SCI)コンボボックス要素
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dMeasurementModeEnum> _specularComponentSci =
            new WelrevelComboBoxItem<CM700dMeasurementModeEnum>(CM700dMeasurementModeEnum.SCI, Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_SCI);

        /// <summary>
        /// 正反射光モード(SCI+SCE)コンボボックス要素
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM700dMeasurementModeEnum> _specularComponentSciSce =
            new WelrevelComboBoxItem<CM700dMeasurementModeEnum>(CM700dMeasurementModeEnum.SCI_SCE, Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_SCI_SCE);

        #endregion

        #region members
        /// <summary>
        /// 測定条件
        /// </summary>
        private CM600dMeasurementCondition _measurementCondition = null;

        /// <summary>
        /// グループ種別
        /// </summary>
        private readonly GroupTraitType _type;

        /// <summary>
        /// 測定条件ペインの違反フラグ
        /// </summary>
        private bool _isDiscordMeasCondMode = false;

        /// <summary>
        /// 測定エリアの違反フラグ
        /// </summary>
        private bool _isDiscordMeasurementArea = false;

        /// <summary>
        /// 正反射光モードの違反フラグ
        /// </summary>
        private bool _isDiscordMeasurementMode = false;

        /// <summary>
        /// UV条件の違反フラグ
        /// </summary>
        private bool _isDiscordUvCondition = false;

        /// <summary>
        /// 測定方法の違反フラグ
        /// </summary>
        private bool _isDiscordGeometry = false;

        /// <summary>
        /// 波長範囲の違反フラグ
        /// </summary>
        private bool _isDiscordWavelengthRange = false;

        /// <summary>
        /// 編集モード
        /// </summary>
        private MeasurementConditionSettingMode _mode;
        #endregion

        #region property

        /// <summary>
        /// 測定項目
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems = new List<CompareItemEnum>
        {
            CompareItemEnum.MeasurementMode, CompareItemEnum.MeasurementArea, CompareItemEnum.SpecularComponent,
            CompareItemEnum.UvCondition, CompareItemEnum.Geometry, CompareItemEnum.WavelengthRange
        };

        /// <summary>
        /// 測定条件(カスタム)
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASCOND_MODE", nameof(IsDiscordMeasCondMode))]
        public ApplicableWelrevelComboBoxProperty<CM700dMeasurementTypeEnum> MeasCondMode { get; private set; }

        /// <summary>
        /// 測定エリア
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA", nameof(IsDiscordMeasurementArea))]
        public ApplicableProperty<WelrevelBindableTextPanel> MeasurementArea { get; private set; }

        /// <summary>
        /// 正反射光モード
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT", nameof(IsDiscordMeasurementMode))]
        public ApplicableWelrevelComboBoxProperty<CM700dMeasurementModeEnum> MeasurementMode { get; private set; }

        /// <summary>
        /// UV条件
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_UV_CONDITION", nameof(IsDiscordUvCondition))]
        public ApplicableProperty<WelrevelBindableTextPanel> UvCondition { get; private set; }

        /// <summary>
        /// 測定方法
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM700D_GEOMETRY", nameof(IsDiscordGeometry))]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }

        /// <summary>
        /// 波長範囲
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_DATA_PROPERTY_WAVELENGTH_RANGE", nameof(IsDiscordWavelengthRange))]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }

        /// <summary>
        /// 測定条件ペインの違反フラグ
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordMeasCondMode
        {
            get
            {
                return this._isDiscordMeasCondMode;
            }

            private set
            {
                // The WelrevelCategory attribute on MeasCondMode names this property by nameof,
                // which ties the flag to that row. It is written only by
                // CompareMeasurementConditionItem.
                this.SetProperty(ref this._isDiscordMeasCondMode, value);
            }
        }

        /// <summary>
        /// 測定エリアの違反フラグ
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordMeasurementArea
        {
            get
            {
                return this._isDiscordMeasurementArea;
            }
            private set
            {
                // Linked to the MeasurementArea row through its category attribute. Because the
                // area compares as the constant MAV_8mm, this flag changes only when the compared
                // list changes.
                this.SetProperty(ref this._isDiscordMeasurementArea, value);
            }
        }

        /// <summary>
        /// 正反射光モードの違反フラグ
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordMeasurementMode
        {
            get
            {
                return this._isDiscordMeasurementMode;
            }
            private set
            {
                // Linked to the MeasurementMode row. It is computed from the specular value, in
                // which SCI+SCE counts as SCI, so switching between those two alone does not
                // change the flag.
                this.SetProperty(ref this._isDiscordMeasurementMode, value);
            }
        }

        /// <summary>
        /// UV条件の違反フラグ
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordUvCondition
        {
            get
            {
                return this._isDiscordUvCondition;
            }
            private set
            {
                // Linked to the UvCondition row. The compared value is always the one-element list
                // { Cut400 }, so the result depends only on the target list.
                this.SetProperty(ref this._isDiscordUvCondition, value);
            }
        }

        /// <summary>
        /// 測定方法の違反フラグ
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordGeometry
        {
            get
            {
                return this._isDiscordGeometry;
            }
            private set
            {
                // Linked to the Geometry row. Unlike the specular flag, it separates SCI+SCE
                // (Di8_De8) from SCI (Di8), so those two selections can differ here.
                this.SetProperty(ref this._isDiscordGeometry, value);
            }
        }

        /// <summary>
        /// 波長範囲の違反フラグ
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordWavelengthRange
        {
            get
            {
                return this._isDiscordWavelengthRange;
            }
            private set
            {
                // Linked to the Wavelength row. The compared value is fixed at From400_To700.
                this.SetProperty(ref this._isDiscordWavelengthRange, value);
            }
        }
        #endregion

        #region public method
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="measurementCondition">初期化するMeasurementConditionインスタンス</param>
        /// <param name="isUseOpacityAndHaze">不透明度を使用するかどうか</param>
        /// <param name="type">グループ種別</param>
        /// <param name="mode">測定条件設定モード</param>
        /// <exception cref="ArgumentNullException">measurementCondition が null なら</exception>
        public CM600dMeasurementConditionViewModel(CM600dMeasurementCondition measurementCondition,
            bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // デフォルトの測定条件インスタンスを登録
            if (measurementCondition == null)
            {
                // Null is rejected before any field is set, because every getter and comparison
                // method dereferences _measurementCondition without checking it.
                throw new ArgumentNullException();
            }
            // The caller's instance is stored, not copied. Both CreatePropertyList (which coerces
            // OPACITY to Reflectance) and GetMeasurementCondition write into this same object, so
            // the caller sees those changes.
            this._measurementCondition = measurementCondition;
            this._type = type;
            // _mode is set before CreatePropertyList runs, because GetActualEditable reads it
            // while each row is built. A QCTemplateLimit mode makes every row built there
            // non-editable.
            this._mode = mode;

            // プロパティリストの作成
            this.CreatePropertyList(this._measurementCondition, isUseOpacityAndHaze);

            // 測定条件と正反射光モードのPropertyChangedイベントの登録
            this.MeasCondMode.PropertyChanged += this.MeasCondMode_PropertyChanged;
            // Handlers are attached only after CreatePropertyList has created both combos, because
            // the type handler reads MeasurementMode.Items and the specular handler writes
            // Geometry.
            this.MeasurementMode.PropertyChanged += this.MeasurementMode_PropertyChanged;
            // Runs the type handler once by hand so the specular items match the initial type. For
            // example, an initial OPACITY type moves an SCI+SCE selection to SCI and removes
            // SCI+SCE from the list. An initial Reflectance type with GroupTraitType.None finds
            // SCI+SCE already present and adds nothing.
            this.MeasCondMode_PropertyChanged(this, new PropertyChangedEventArgs(string.Empty));
        }

        /// <summary>
        /// 測定編集用コンストラクタ
        /// </summary>
        /// <param name="measurementCondition">初期化するMeasurementConditionインスタンス</param>
        /// <param name="analyzer">解析情報</param>
        /// <param name="editItems">編集可否</param>
        /// <param name="isUseOpacityAndHaze">不透明度を使用するかどうか</param>
        /// <param name="type">グループ種別</param>
        public CM600dMeasurementConditionViewModel(CM600dMeasurementCondition measurementCondition,MeasuredDataAnalyzer analyzer,
            bool[] editItems,   bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None)
        {
            // デフォルトの測定条件インスタンスを登録
            if (measurementCondition == null)
            {
                // The null check runs before the analyzer or editItems is touched. This path
                // attaches no change handlers and does not assign _mode, and its property builder
                // creates neither Geometry nor Wavelength.
                throw new ArgumentNullException();
            }
            this._measurementCondition = measurementCondition;
            this._type = type;

            // プロパティリストの作成
            this.CreatePropertyListForEditMeasurementCondition(_measurementCondition, analyzer, isUseOpacityAndHaze, editItems);
        }


        //----------------------------------------------------------------
        //  Function   : GetMeasurementCondition
        //  Summary    : 設定した測定条件を返却する
        //  Argument   : none
        //  Return     : 設定した測定条件
        //  Exception  : none
        //  Note       : none
        //----------------------------------------------------------------
        public IMeasurementCondition GetMeasurementCondition()
        {
            // 現在の設定を測定条件に反映
            this._measurementCondition.MeasurementArea = CM700dMeasurementAreaEnum.MAV;
            // The area is written as MAV regardless of the rows, because the area row is fixed
            // text. The two combo values are taken from the selected items, so each combo needs a
            // selection when this is called.
            this._measurementCondition.MeasurementMode = this.MeasurementMode.Value.Value;
            this._measurementCondition.MeasCondMode = this.MeasCondMode.Value.Value;

            // Returns the held instance itself, now overwritten with the current selections, so
            // later edits to the rows followed by another call change the same object again.
            return this._measurementCondition;
        }

        //----------------------------------------------------------------
        //  Function   : GetMeasurementConditionDeepCloned
        //  Summary    : 設定した測定条件のClone返却する
        //  Argument   : none
        //  Return     : 設定した測定条件
        //  Exception  : none
        //  Note       : none
        //----------------------------------------------------------------
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            // 設定中の測定条件に反映
            CM600dMeasurementCondition measCond = this._measurementCondition.DeepClone();

            // Same three assignments as GetMeasurementCondition but applied to a deep clone, so
            // the held instance and the caller's object stay as they were.
            measCond.MeasurementArea = CM700dMeasurementAreaEnum.MAV;
            measCond.MeasurementMode = this.MeasurementMode.Value.Value;
            measCond.MeasCondMode = this.MeasCondMode.Value.Value;

            // Each call returns a new clone; successive results do not share state with each other
            // or with the pane.
            return measCond;
        }

        //----------------------------------------------------------------
        //  Function   : SetMeasurementCondition
        //  Summary    : 指定した測定条件を表示する
        //  Argument   : condition：表示対象の測定条件
        //  Return     : void
        //  Exception  : InvalidCastException：表示対象の測定条件が不正
        //  Note       : none
        //----------------------------------------------------------------
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // The type pattern fails for null as well as for other condition classes, so a null
            // argument also ends in InvalidCastException rather than NullReferenceException.
            if (!(condition is CM600dMeasurementCondition measCond))
            {
                throw new InvalidCastException(Resources.M10001_E);
            }

            // Only the two combo values are copied from the incoming condition; area, UV, geometry
            // and wavelength rows show fixed text and take nothing from it. The type is applied
            // before the specular mode.
            this.MeasCondMode.ChangeValue(measCond.MeasCondMode);
            this.MeasurementMode.ChangeValue(measCond.MeasurementMode);
        }

        /// <summary>
        /// ApplicableBaseクラスのSuspend関数オーバーライド
        /// 一時停止通知時、呼び出される。
        /// 処理なし。
        /// </summary>
        public override void Suspend()
        { 
        }

        //----------------------------------------------------------------
        //  Function   : GetCompareItemList
        //  Summary    : 比較用測定条件リスト取得
        //  Argument   : none
        //  Return     : 比較用測定条件リスト
        //  Exception  : none
        //  Note       : none
        //----------------------------------------------------------------
        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            // Builds six entries in the same order and with the same values that
            // CompareMeasurementConditionItem computes for its six flags; a change to one method
            // needs the matching change in the other.
            CompareMeasurementConditionCollection measurementCondList = new CompareMeasurementConditionCollection();

            // The type is mapped through ConvertToMeasCondMode; any value other than OPACITY
            // compares as REFLECTANCE.
            measurementCondList.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementMode, ConvertToMeasCondMode(this.MeasCondMode.Value.Value)));
            // Area, UV and wavelength are constants here, whatever the condition holds, because
            // this instrument pane shows them as fixed values.
            measurementCondList.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementArea, MeasurementAreaEnum.MAV_8mm));
            // SCI+SCE is reported as SCI for the specular item. Example: a selection of SCE with
            // type Reflectance yields REFLECTANCE, MAV_8mm, SCE, { Cut400 }, De8 and
            // From400_To700.
            measurementCondList.Add(new CompareMeasurementCondition(CompareItemEnum.SpecularComponent, ConvertToMeasurementMode(this.MeasurementMode.Value.Value)));
            measurementCondList.Add(new CompareMeasurementCondition(CompareItemEnum.UvCondition, new List<UvConditionEnum> { UvConditionEnum.Cut400 }));
            // Geometry is derived from the same specular selection as the entry above, but keeps
            // SCI+SCE distinct as Di8_De8.
            measurementCondList.Add(new CompareMeasurementCondition(CompareItemEnum.Geometry, ConvertToGeometry(this.MeasurementMode.Value.Value)));
            measurementCondList.Add(new CompareMeasurementCondition(CompareItemEnum.WavelengthRange, CompareWavelengthRangeEnum.From400_To700));

            return measurementCondList;
        }

        //----------------------------------------------------------------
        //  Function   : CompareMeasurementConditionItem
        //  Summary    : 比較用測定条件リストと比較する
        //  Argument   : targetItemList：比較元の測定条件リスト
        //  Return     : void
        //  Exception  : none
        //  Note       : none
        //----------------------------------------------------------------
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // Walks _compareItems, whose six members cover every case below. An item added to that
            // list without a matching case is silently skipped, since the switch has no default.
            foreach (var item in this._compareItems)
            {
                switch (item)
                {
                    case CompareItemEnum.MeasurementMode:
                        // Each flag is recomputed from the live combo value on every call, so a
                        // selection change after the last comparison leaves the flags stale until
                        // this runs again.
                        this.IsDiscordMeasCondMode = targetItemList.IsDiscordItem(item, ConvertToMeasCondMode(this.MeasCondMode.Value.Value));
                        break;
                    case CompareItemEnum.MeasurementArea:
                        this.IsDiscordMeasurementArea = targetItemList.IsDiscordItem(item, MeasurementAreaEnum.MAV_8mm);
                        break;
                    case CompareItemEnum.SpecularComponent:
                        this.IsDiscordMeasurementMode = targetItemList.IsDiscordItem(item, ConvertToMeasurementMode(this.MeasurementMode.Value.Value));
                        break;
                    case CompareItemEnum.UvCondition:
                        this.IsDiscordUvCondition = targetItemList.IsDiscordItem(item, new List<UvConditionEnum> { UvConditionEnum.Cut400 });
                        break;
                    case CompareItemEnum.Geometry:
                        this.IsDiscordGeometry = targetItemList.IsDiscordItem(item, ConvertToGeometry(this.MeasurementMode.Value.Value));
                        break;
                    case CompareItemEnum.WavelengthRange:
                        this.IsDiscordWavelengthRange = targetItemList.IsDiscordItem(item, CompareWavelengthRangeEnum.From400_To700);
                        break;
                }
            }
        }

        //----------------------------------------------------------------
        //  Function   : GetSaveMeasurementConditionToolTipString
        //  Summary    : ツールチップのテキストを取得する
        //  Argument   : none
        //  Return     : ツールチップテキスト文字列
        //  Exception  : none
        //  Note       : none
        //----------------------------------------------------------------
        public string GetSaveMeasurementConditionToolTipString()
        {
            // Produces one formatted line per combo row that has both a category attribute and a
            // non-empty display string; the fixed text rows never appear.
            var sb = new StringBuilder();

            // 属性の取得したい場合はPropertyInfo型から取得する。
            WelrevelCategoryAttribute categoryAttribute = null;
            string itemValue = string.Empty;
            // Walks every public property of the runtime type by reflection; the order of the
            // lines follows the order reflection returns them in.
            foreach (var property in this.GetType().GetProperties())
            {
                // 現在処理しているプロパティが持つHathorCategoryAttribute属性を取得する。
                categoryAttribute = Attribute.GetCustomAttribute(property, typeof(WelrevelCategoryAttribute)) as WelrevelCategoryAttribute;

                // 測定項目名、及びコンボボックスから選択された文字列を取得する。
                switch (property.Name)
                {
                    // itemValue is assigned in each matching case before use, so a value from an
                    // earlier iteration can never leak into a later line.
                    case "MeasCondMode":
                        itemValue = this.MeasCondMode.Value.DispString;
                        break;
                    case "MeasurementMode":
                        itemValue = this.MeasurementMode.Value.DispString;
                        break;

                    default:
                        // Every property other than the two combos moves straight to the next
                        // iteration, skipping the formatting step.
                        continue;
                }

                // 各プロパティの情報を表示文字列に整形する。
                if (categoryAttribute != null && !string.IsNullOrEmpty(itemValue))
                {
                    // The resource format receives the attribute's Name and the selected item's
                    // display text as its two arguments.
                    sb.AppendLine(string.Format(Resources.IDS_SENSORS_PLUGIN_CM700D_MEASUREMENT_SETTINGS_SAVE_MEASUREMENT_CONDITION_FORMAT, categoryAttribute.Name, itemValue));
                }
            }
            return sb.ToString();
        }
        #endregion

        #region private method

        /// <summary>
        /// プロパティリストの作成
        /// </summary>
        /// <param name="measurementCondition">初期化するMeasurementConditionインスタンス</param>
        /// <param name="isUseOpacityAndHaze">不透明度を使用するかどうか</param>
        private void CreatePropertyList(CM600dMeasurementCondition measurementCondition, bool isUseOpacityAndHaze)
        {
            // 測定条件(カスタム)
            if (isUseOpacityAndHaze)
            {
                // Both types are offered only when opacity is enabled and the group type is None
                // or Opacity. Every other combination offers Reflectance alone.
                if (this._type == GroupTraitType.None || this._type == GroupTraitType.Opacity)
                {
                    var measureTypeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance, _measurementTypeOpacity };
                    var measCondMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measureTypeList)
                    {
                        Editable = this.GetActualEditable(true),
                    };

                    this.MeasCondMode = measCondMode;
                    this.AddProperty(measCondMode);
                }
                else
                {
                    var measureTypeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance };
                    // The held condition is coerced from OPACITY to Reflectance before the combo
                    // is built, so the initial value is an item of the one-item list.
                    // measurementCondition and _measurementCondition are the same object here, so
                    // the next line reads the coerced value.
                    if (this._measurementCondition.MeasCondMode == CM700dMeasurementTypeEnum.OPACITY)
                    {
                        this._measurementCondition.MeasCondMode = CM700dMeasurementTypeEnum.Reflectance;
                    }

                    var measCondMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measureTypeList)
                    {
                        Editable = this.GetActualEditable(true),
                    };

                    this.MeasCondMode = measCondMode;
                    this.AddProperty(measCondMode);

                }
            }
            else
            {
                var measureTypeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance };
                // Same coercion as above for the case where opacity is disabled altogether; the
                // caller's condition is changed in place.
                if (this._measurementCondition.MeasCondMode == CM700dMeasurementTypeEnum.OPACITY)
                {
                    this._measurementCondition.MeasCondMode = CM700dMeasurementTypeEnum.Reflectance;
                }

                var measCondMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measureTypeList)
                {
                    Editable = this.GetActualEditable(true),
                };

                this.MeasCondMode = measCondMode;
                this.AddProperty(measCondMode);
            }

            // 正反射光モード(SCI+SCE)
            if (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents)
            {
                // Group type None or SpecularComponents offers all three modes. SCI and SCI+SCE
                // use the shared static items because the type handler looks up
                // _specularComponentSciSce by Contains and by reference comparison.
                var measurementModeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementModeEnum>>()
                {
                _specularComponentSci,
                new WelrevelComboBoxItem<CM700dMeasurementModeEnum>(CM700dMeasurementModeEnum.SCE,Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_SCE),
                _specularComponentSciSce
                };
                var measurementMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, measurementModeList)
                {
                    Editable = this.GetActualEditable(true),
                };

                this.MeasurementMode = measurementMode;
                this.AddProperty(measurementMode);
            }
            else
            {
                // Other group types offer only SCI and SCE. The type handler also refuses to add
                // SCI+SCE back for these group types.
                var measurementModeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementModeEnum>>()
                {
                _specularComponentSci,
                new WelrevelComboBoxItem<CM700dMeasurementModeEnum>(CM700dMeasurementModeEnum.SCE,Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_SCE),
                };
                var measurementMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, measurementModeList)
                {
                    Editable = this.GetActualEditable(true),
                };

                this.MeasurementMode = measurementMode;
                this.AddProperty(measurementMode);
            }

            // エリア
            var measurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_MAV)
            {
                Editable = this.GetActualEditable(true),
            };

            // The area row is display text only; GetMeasurementCondition always writes MAV,
            // whatever this row holds.
            this.MeasurementArea = measurementArea;
            this.AddProperty(measurementArea);

            // UV条件
            var uvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_UVCUT)
            {
                Editable = this.GetActualEditable(true),
            };

            // The UV row is fixed text and compares as Cut400.
            this.UvCondition = uvCondition;
            this.AddProperty(uvCondition);

            // 測定方法
            var geometry = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty)
            {
                Editable = this.GetActualEditable(true),
            };
            // Geometry must be assigned before SetGeometry runs, since SetGeometry writes through
            // this.Geometry.Value.
            this.Geometry = geometry;
            this.AddProperty(geometry);
            // Seeds the geometry text from the condition's mode. A mode that is none of SCI, SCE
            // or SCI+SCE leaves the empty string given above.
            this.SetGeometry(this._measurementCondition.MeasurementMode);

            // 波長範囲
            this.Wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_WAVELENGTH);

            // Wavelength is added without the Editable initializer that the other rows get, so it
            // keeps the property's own default.
            this.AddProperty(this.Wavelength);
        }

        /// <summary>
        /// プロパティリストの作成
        /// </summary>
        /// <param name="measurementCondition">初期化するMeasurementConditionインスタンス</param>
        /// <param name="isUseOpacityAndHaze">不透明度を使用するかどうか</param>
        /// <param name="editItems"></param>
        private void CreatePropertyListForEditMeasurementCondition(CM600dMeasurementCondition measurementCondition, MeasuredDataAnalyzer analyzer,bool isUseOpacityAndHaze,
                                                                    bool[] editItems)
        {
            // 測定条件(カスタム)
            if (isUseOpacityAndHaze)
            {
                // Same type-row rules as CreatePropertyList, including the in-place coercion of
                // OPACITY to Reflectance when only Reflectance is offered.
                if (this._type == GroupTraitType.None || this._type == GroupTraitType.Opacity)
                {
                    var measureTypeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance, _measurementTypeOpacity };
                    var measCondMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measureTypeList)
                    {
                        Editable = this.GetActualEditable(true),
                    };
                    this.MeasCondMode = measCondMode;
                    this.AddProperty(measCondMode);
                }
                else
                {
                    var measureTypeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance };
                    if (this._measurementCondition.MeasCondMode == CM700dMeasurementTypeEnum.OPACITY)
                    {
                        this._measurementCondition.MeasCondMode = CM700dMeasurementTypeEnum.Reflectance;
                    }

                    var measCondMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measureTypeList)
                    {
                        Editable = this.GetActualEditable(true),
                    };

                    this.MeasCondMode = measCondMode;
                    this.AddProperty(measCondMode);
                }
            }
            else
            {
                var measureTypeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementTypeEnum>>() { _measurementTypeReflectance };
                if (this._measurementCondition.MeasCondMode == CM700dMeasurementTypeEnum.OPACITY)
                {
                    this._measurementCondition.MeasCondMode = CM700dMeasurementTypeEnum.Reflectance;
                }

                var measCondMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementTypeEnum>(measurementCondition.MeasCondMode, measureTypeList)
                {
                    Editable = this.GetActualEditable(true)
                };
                this.MeasCondMode = measCondMode;
                this.AddProperty(measCondMode);

            }
            // In the edit path the type row is always locked, whatever GetActualEditable returned
            // above.
            this.MeasCondMode.Editable = false;

            // 正反射光モード(SCI+SCE)
            var measurementModeList = new ObservableCollection<WelrevelComboBoxItem<CM700dMeasurementModeEnum>> { };
            if (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents)
            {
                // With two banks reported by the analyzer, SCI+SCE is the only specular choice.
                // With any other bank count, SCI and SCE are offered instead.
                if (analyzer.GetBankCount() == 2)
                {
                    measurementModeList.Add(_specularComponentSciSce);
                }
                else
                {
                    measurementModeList.Add(_specularComponentSci);
                    measurementModeList.Add(new WelrevelComboBoxItem<CM700dMeasurementModeEnum>(CM700dMeasurementModeEnum.SCE, Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_SCE));
                }
            }
            else
            {
                // Group types other than None and SpecularComponents get SCI and SCE regardless of
                // the bank count.
                measurementModeList.Add(_specularComponentSci);
                measurementModeList.Add(new WelrevelComboBoxItem<CM700dMeasurementModeEnum>(CM700dMeasurementModeEnum.SCE, Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_SCE));
            }


            // The combo starts from the condition's specular mode, which may be absent from the
            // list just built; the next check replaces it when the analyzer calls it a None value.
            var measurementMode = new ApplicableWelrevelComboBoxProperty<CM700dMeasurementModeEnum>(measurementCondition.MeasurementMode, measurementModeList)
            {
                Editable = this.GetActualEditable(true),
            };

            this.MeasurementMode = measurementMode;
            this.AddProperty(measurementMode);

            //編集の時Noneだったか判定する
            if (analyzer.IsNoneValue((int)measurementCondition.MeasurementMode))
            {
                // When the stored mode is a None value, the first offered item is selected
                // instead: SCI+SCE with two banks, otherwise SCI. Editable is then left as
                // GetActualEditable set it.
                this.MeasurementMode.Value = measurementModeList.FirstOrDefault();
            }
            else
            {
                // Otherwise editItems[1] decides whether the specular row can be edited, so
                // editItems must hold at least two elements on this path.
                this.MeasurementMode.Editable = editItems[1];
            }

            // エリア
            var measurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_MAV)
            {
                Editable = this.GetActualEditable(true),
            };

            this.MeasurementArea = measurementArea;
            this.AddProperty(measurementArea);

            // The area row is marked modified when the analyzer's MeasurementArea property values
            // do not include MAV_8mm, the only area this pane shows.
            if (!analyzer.GetProperties<MeasurementArea>(PropertyCode.MeasurementArea).Contains(Libs.Core.Property.MeasurementArea.MAV_8mm))
            {
                this.MeasurementArea.SetModified();
            }

            // UV条件
            var uvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_UVCUT)
            {
                Editable = this.GetActualEditable(true),
            };

            // The edit path ends after UV; Geometry and Wavelength are left unassigned here, and
            // no handler refers to them in this path.
            this.UvCondition = uvCondition;
            this.AddProperty(uvCondition);
        }
        /// <summary>
        /// 測定条件のモードの値が更新されたときに呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">この値は使用していない</param>
        /// <param name="e">この値は使用していない</param>
        private void MeasCondMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // 全鏡面よのSCI+SCEについて、不透明度が選択された場合は非表示とする
            if (this.MeasCondMode.Value.Value == CM700dMeasurementTypeEnum.Reflectance)
            {
                // Returning to Reflectance puts SCI+SCE back at the end of the list, but only if
                // it is missing and the group type allows three modes. The Contains check prevents
                // a duplicate when the handler runs more than once.
                if (!this.MeasurementMode.Items.Contains(_specularComponentSciSce) &&
                (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents))
                {
                    this.MeasurementMode.Items.Add(_specularComponentSciSce);
                }
            }
            else if (this.MeasCondMode.Value.Value == CM700dMeasurementTypeEnum.OPACITY)
            {
                // The selection is moved from SCI+SCE to SCI before the item is removed, so the
                // selection never refers to an entry that is no longer in Items.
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
                // Any type other than Reflectance or OPACITY reports an assertion; the lists are
                // left untouched and the change notice below is still raised.
                WelrevelAssert.Assert2(false, nameof(CM600dMeasurementConditionViewModel), nameof(Resources.E0001), nameof(Resources.IDS_SENSORS_UNAUTHORIZED_PARAMETERS), 378);
            }

            // Every run, including the one from the constructor, ends with the general change
            // notice.
            this.RaiseChangeViewModelProperty();
        }
        /// <summary>
        /// 測定条件のモードの値が更新されたときに呼ばれるハンドラ。
        /// </summary>
        /// <param name="sender">この値は使用していない</param>
        /// <param name="e">この値は使用していない</param>
        private void MeasurementMode_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // 指定測定条件に則したジオメトリ、UV条件の設定
            this.SetGeometry(this.MeasurementMode.Value.Value);
            // Keeps the geometry text in step with the specular selection, then raises the same
            // general notice as the type handler.
            this.RaiseChangeViewModelProperty();
        }
        /// <summary>
        /// ViewModelの値更新通知を強制的に行う。
        /// </summary>
        private void RaiseChangeViewModelProperty()
        {
            // No property of this class carries the name ChangeViewModel; listeners that watch
            // this name treat it as a signal that something in the pane changed.
            this.RaisePropertyChanged("ChangeViewModel");
        }

        /// <summary>
        /// CM700d単体を使用するアプリケーションの比較用リストフォーマットへ変換する
        /// </summary>
        /// <param name="value">変換元</param>
        /// <returns>変換後</returns>
        private CompareMeasurementModeEnum ConvertToMeasCondMode(CM700dMeasurementTypeEnum value)
        {
            // Only OPACITY maps to OPACITY; Reflectance and any unexpected value both map to
            // REFLECTANCE.
            switch (value)
            {
                case CM700dMeasurementTypeEnum.Reflectance:
                    return CompareMeasurementModeEnum.REFLECTANCE;
                case CM700dMeasurementTypeEnum.OPACITY:
                    return CompareMeasurementModeEnum.OPACITY;
                default:
                    return CompareMeasurementModeEnum.REFLECTANCE;
            }
        }

        /// <summary>
        /// CM700d単体を使用するアプリケーションの比較用リストフォーマットへ変換する
        /// </summary>
        /// <param name="value">変換元</param>
        /// <returns>変換後</returns>
        private CompareSpecularComponentEnum ConvertToMeasurementMode(CM700dMeasurementModeEnum value)
        {
            switch (value)
            {
                // Both SCI+SCE and SCI compare as SCI, and unknown values do too, so only SCE
                // yields SCE.
                case CM700dMeasurementModeEnum.SCI_SCE:
                    return CompareSpecularComponentEnum.SCI;
                case CM700dMeasurementModeEnum.SCI:
                    return CompareSpecularComponentEnum.SCI;
                case CM700dMeasurementModeEnum.SCE:
                    return CompareSpecularComponentEnum.SCE;
                default:
                    return CompareSpecularComponentEnum.SCI;
            }
        }

        /// <summary>
        /// CM700d単体を使用するアプリケーションの比較用リストフォーマットへ変換する
        /// </summary>
        /// <param name="value">変換元</param>
        /// <returns>変換後</returns>
        private CompareGeometryEnum ConvertToGeometry(CM700dMeasurementModeEnum value)
        {
            switch (value)
            {
                // Each specular mode has its own geometry value: SCI+SCE gives Di8_De8, SCI gives
                // Di8, SCE gives De8, and unknown values fall back to Di8.
                case CM700dMeasurementModeEnum.SCI_SCE:
                    return CompareGeometryEnum.Di8_De8;
                case CM700dMeasurementModeEnum.SCI:
                    return CompareGeometryEnum.Di8;
                case CM700dMeasurementModeEnum.SCE:
                    return CompareGeometryEnum.De8;
                default:
                    return CompareGeometryEnum.Di8;
            }
        }

        /// <summary>
        /// 測定方法の設定
        /// </summary>
        /// <param name="mode">測定モード</param>
        private void SetGeometry(CM700dMeasurementModeEnum mode)
        {
            // Only the three known modes change the text. Any other value leaves whatever Geometry
            // held before, for example the empty string set at creation.
            if (mode == CM700dMeasurementModeEnum.SCI)
            {
                this.Geometry.Value.Value = Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_D8_i0_di;
            }
            else if (mode == CM700dMeasurementModeEnum.SCE)
            {
                this.Geometry.Value.Value = Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_0d_i8_de;
            }
            else if (mode == CM700dMeasurementModeEnum.SCI_SCE)
            {
                this.Geometry.Value.Value = Resources.IDS_SENSORS_PLUGIN_CM700D_OPTION_LIST_D8_i0_di_0d_i8_de;
            }
        }

        /// <summary>
        /// 測定条件の被適用可否をチェックする。
        /// 測定条件がCM600dMeasurementConditionのサブクラス
        /// またはインスタンスでない場合は、被適用不可。
        /// </summary>
        /// <param name="condition"></param>
        /// <param name="cause"></param>
        /// <returns></returns>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            // The type pattern accepts CM600dMeasurementCondition and its subclasses. Any other
            // condition, and null, yields InstrumentNotMatch and false.
            if (condition is CM600dMeasurementCondition measCond)
            {
                cause = CannotApplyCause.None;
                return true;
            }
            else
            {
                cause = CannotApplyCause.InstrumentNotMatch;
                return false;
            }
        }

        /// <summary>
        /// モードを参照して、editableに設定して良い値を返す。
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        private bool GetActualEditable(bool flag)
        {
            // QCTemplateLimit overrides every request and returns false; each caller in this class
            // passes true, so rows are editable in every other mode.
            if (_mode == MeasurementConditionSettingMode.QCTemplateLimit)
            {
                return false;
            }

            // Outside QCTemplateLimit the requested flag is returned unchanged.
            return flag;

        }

        #endregion
    }
}
