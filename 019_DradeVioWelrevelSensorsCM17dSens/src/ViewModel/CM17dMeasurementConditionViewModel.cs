/*
 * Builds and maintains the settings for one CM-17d measurement condition. Comboboxes hold the
 * measurement mode, area and specular component, text panels hold the UV condition, geometry and
 * wavelength, and a flag controls output of minus values. The full constructor builds all seven
 * properties from a CM17dMeasurementCondition and wires change handlers, so a mode change rebuilds
 * the specular choices and a specular change rewrites the geometry text. The editing constructor
 * builds only mode, area, specular and UV, limited by what a MeasuredDataAnalyzer reports, and
 * wires no handlers. Callers can read the selection back into the held condition or a deep clone,
 * push another condition in, turn the selection into compare items, or compare against such items
 * to set one IsDiscord flag per item.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Text;
using CmnCnst = DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.ViewModel
{
    /// <summary>
    /// Settings view model for one CM-17d measurement condition. It offers mode, area and specular
    /// choices, shows UV, geometry and wavelength as fixed text, and keeps one mismatch flag per
    /// compared item for the binding named in each WelrevelCategory attribute.
    /// </summary>
    public class CM17dMeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel, INotifyPropertyChanged
    {
        #region Field
        /// <summary>
        /// 測定条件.
        /// </summary>
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum> _mode_color = new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>(CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_MODE_COLOR_ONLY));
        /// <summary>
        /// Item captions come from TheGlobalization.Default.T, called once when the view model
        /// instance is created.
        /// </summary>
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum> _mode_opacity = new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>(CM17dConst.CM17dMeasurementModeEnum.OPACITY, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_MODE_OPACITY));
        /// <summary>
        /// The same specular item instances are put into every specular list, in both builders and
        /// in SetSpecularComponent. Because of this, Contains can find the current selection among
        /// the rebuilt items by reference.
        /// </summary>
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sci = new WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCI, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI));
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sce = new WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCE, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCE));
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sci_sce = new WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCI_SCE, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_SCI_SCE));
        /// <summary>
        /// 測定条件の比較アイテム.
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems = new List<CompareItemEnum>()
        {
            CompareItemEnum.MeasurementMode,
            CompareItemEnum.MeasurementArea,
            CompareItemEnum.SpecularComponent,
            CompareItemEnum.UvCondition,
            CompareItemEnum.Geometry,
            CompareItemEnum.WavelengthRange,
            CompareItemEnum.IsOutputMinus,
        };

        /// <summary>
        /// 測定条件.
        /// </summary>
        private CM17dMeasurementCondition _measurementCondition;

        /// <summary>
        /// センサのオブジェクト.
        /// </summary>
        private CM17dCore _sensor;

        /// <summary>
        /// センサの種別.
        /// </summary>
        private readonly GroupTraitType _type;

        /// <summary>
        /// 設定モード.
        /// </summary>
        private MeasurementConditionSettingMode _mode;

        /// <summary>
        /// There is one mismatch flag per compare item. Each is written only by
        /// CompareMeasurementConditionItem and exposed through an IsDiscord property whose name is
        /// the last argument of the WelrevelCategory attribute on the matching setting.
        /// </summary>
        private bool _isDiscordMeasurementMode;
        private bool _isDiscordMeasurementArea;
        private bool _isDiscordSpecularComponent;
        private bool _isDiscordUvCondition;
        private bool _isDiscordGeometry;
        private bool _isDiscordWavelengthRange;
        private bool _isDiscordIsOutputMinus;

        #endregion

        #region Constructor
        /// <summary>
        /// コンストラクタ.
        /// </summary>
        /// <param name="measurementCondition">初期の測定条件</param>
        /// <param name="canUseUvAdjust">UVの調整あり・なしをクロスして使用可能か。</param>
        /// <param name="sensor">CM-17dオブジェクト</param>
        /// <param name="isUseOpacityAndHaze">不透明度・ヘイズ モードの使用を行うかどうか。</param>
        /// <param name="type">センサの種別</param>
        /// <param name="mode">設定モード</param>
        public CM17dMeasurementConditionViewModel(CM17dMeasurementCondition measurementCondition, bool canUseUvAdjust,
            ISensor sensor, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None,
            MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // A null condition throws ArgumentNullException with no parameter name. Every later
            // step reads _measurementCondition and none of them tests it for null.
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            _type = type;

            // The as cast leaves _sensor null when the sensor is null or not a CM17dCore, and this
            // constructor goes on either way.
            _sensor = sensor as CM17dCore;

            // _mode must be set before CreatePropertyList runs, because GetActualEditable reads it
            // to lock every property in QCTemplateLimit mode.
            _mode = mode;

            MessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            //プロパティ作成
            this.CreatePropertyList(_measurementCondition, isUseOpacityAndHaze);

            // MVVM用にイベントを紐づける
            SpecularComponent.PropertyChanged += SpecularComponent_PropertyChanged;
            // Handlers are attached only after CreatePropertyList has created the properties. A
            // mode change reaches SetSpecularComponent, which may change the specular selection
            // and so, through the specular handler, the geometry text.
            MeasurementMode.PropertyChanged += MeasurementMode_PropertyChanged;
            MeasurementArea.PropertyChanged += MeasurementArea_PropertyChanged;
            // The value is written before its handler is attached, so this assignment cannot reach
            // IsOutputMinus_PropertyChanged.
            IsOutputMinus.Value = measurementCondition.IsOutputMinus;
            IsOutputMinus.PropertyChanged += IsOutputMinus_PropertyChanged;

            // Runs after the handlers are attached, so any selection change it makes can reach
            // SpecularComponent_PropertyChanged. It rebuilds the specular list for the current
            // mode and type; for example, an SCI+SCE selection under OPACITY is replaced by SCI.
            this.SetSpecularComponent();
            // Called directly so the geometry text matches the final specular selection even if
            // SetSpecularComponent raised no change notification.
            this.SetGeometry();
        }

        /// <summary>
        /// 条件編集時のViewModelのコンストラクタ.
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <param name="analyzer"></param>
        /// <param name="editItems"></param>
        /// <param name="canUseUvAdjust"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        /// <param name="type"></param>
        public CM17dMeasurementConditionViewModel(CM17dMeasurementCondition measurementCondition, MeasuredDataAnalyzer analyzer,
            bool[] editItems, bool canUseUvAdjust, ISensor sensor, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None)
        {
            // This constructor does not assign _mode, so it keeps its enum type's default value
            // when GetActualEditable reads it.
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            _type = type;
            _sensor = sensor as CM17dCore;

            MessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();

            // Only MeasurementMode, MeasurementArea, SpecularComponent and UvCondition are created
            // here. Geometry, Wavelength and IsOutputMinus stay null, which is why the getter and
            // compare methods test IsOutputMinus for null and fall back to the stored condition.
            this.CreatePropertyListForEditMeasurementCondition(analyzer, isUseOpacityAndHaze, editItems);

            // With a CM17dCore sensor, SetSpecularComponent replaces the analyzer-based list with
            // SCI and SCE. It also adds SCI+SCE when the mode is not OPACITY and the type is None
            // or SpecularComponents. No change handlers are attached in this constructor, so the
            // geometry text is not involved.
            if (_sensor != null) this.SetSpecularComponent();
        }

        /// <summary>
        /// Builds the editing-time properties, using the analyzer to decide which choices exist and
        /// whether area and specular stay editable. editItems[0] governs area and editItems[1]
        /// governs specular. Each index is read only when the analyzer reports a real value for
        /// that setting, so the array needs two entries only in that case.
        /// </summary>
        private void CreatePropertyListForEditMeasurementCondition(MeasuredDataAnalyzer analyzer, bool isUseOpacityAndHaze,
            bool[] editItems)
        {
            ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>> measurementMode = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>();
            // Opacity is offered only when opacity and haze are enabled and the type is None or
            // Opacity; every other combination offers color only.
            if (isUseOpacityAndHaze == true)
            {
                if (_type == GroupTraitType.None || _type == GroupTraitType.Opacity)
                {
                    measurementMode.Add(_mode_color);
                    measurementMode.Add(_mode_opacity);
                }
                else
                {
                    measurementMode.Add(_mode_color);
                }
            }
            else
            {
                measurementMode.Add(_mode_color);
            }
            // Any stored mode missing from the offered list is forced to COLOR_ONLY on the held
            // condition itself, so the combobox is never built with a value it cannot show. For
            // example, OPACITY with type SpecularComponents becomes COLOR_ONLY.
            if (!measurementMode.Select(x => x.Value).Contains(_measurementCondition.MeasurementMode))
            {
                _measurementCondition.MeasurementMode = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
            }
            ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum> mode = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, measurementMode);
            mode.Editable = GetActualEditable();
            AddProperty(MeasurementMode = mode);
            // This overrides the editability set two lines above. GetActualEditable(false) returns
            // false in every setting mode, so measurement mode is never editable in this
            // constructor.
            MeasurementMode.Editable = GetActualEditable(false);


            var measurementAreaList = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>>()
            {
                new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>(CM17dConst.CM17dMeasurementAreaEnum.MAV, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_MAV)),
                new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>(CM17dConst.CM17dMeasurementAreaEnum.SAV, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_SAV)),
            };
            AddProperty(MeasurementArea = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum>(_measurementCondition.MeasurementArea, measurementAreaList));
            // The area enum is cast to int for the analyzer's none test. A none value selects the
            // first item, MAV, and leaves Editable as constructed. A real value is editable only
            // when editItems[0] is true and the setting mode is not QCTemplateLimit.
            if (analyzer.IsNoneValue((int)_measurementCondition.MeasurementArea))
            {
                MeasurementArea.Value = measurementAreaList.FirstOrDefault();
            }
            else
            {
                MeasurementArea.Editable = GetActualEditable(editItems[0]);
            }

            var specularComponentList = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>>();
            // For type None or SpecularComponents, the choice depends on the analyzer's bank
            // count: exactly 2 offers only SCI+SCE, and any other count offers SCI and SCE. All
            // other types always offer SCI and SCE.
            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                if (analyzer.GetBankCount() == 2)
                {
                    specularComponentList.Add(_specularComponent_sci_sce);
                }
                else
                {
                    specularComponentList.Add(_specularComponent_sci);
                    specularComponentList.Add(_specularComponent_sce);
                }
            }
            else
            {
                specularComponentList.Add(_specularComponent_sci);
                specularComponentList.Add(_specularComponent_sce);
            }

            ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum> specular = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(_measurementCondition.SpecularComponent, specularComponentList, width: 120);
            specular.Editable = GetActualEditable();
            AddProperty(SpecularComponent = specular);
            // As with area, a none value picks the first listed item: SCI+SCE when the bank count
            // was 2, SCI otherwise. A real value takes its editability from editItems[1].
            if (analyzer.IsNoneValue((int)_measurementCondition.SpecularComponent))
            {
                SpecularComponent.Value = specularComponentList.FirstOrDefault();
            }
            else
            {
                SpecularComponent.Editable = GetActualEditable(editItems[1]);
            }

            // UV is shown as fixed text, not as a choice. SetModified is called on it in this
            // builder only, not in CreatePropertyList.
            var uv = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_AUTONM));
            uv.Editable = this.GetActualEditable();
            AddProperty(UvCondition = uv);
            UvCondition.SetModified();
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// メッセージ画面通知イベント.
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MessageWindowRequest { get; set; }


        /// <summary>
        /// 測定条件.
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_MODE", "IsDiscordMeasurementMode")]
        public ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum> MeasurementMode { get; private set; }

        /// <summary>
        /// 測定径.
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA", "IsDiscordMeasurementArea")]
        public ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum> MeasurementArea { get; private set; }

        /// <summary>
        /// 正反射取込み.
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT", "IsDiscordSpecularComponent")]
        public ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum> SpecularComponent { get; private set; }

        /// <summary>
        /// UV条件.
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_UV_CONDITION", "IsDiscordUvCondition")]
        public ApplicableProperty<WelrevelBindableTextPanel> UvCondition { get; private set; }

        /// <summary>
        /// 照明受光方式.
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_GEOMETRY", "IsDiscordGeometry")]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }

        /// <summary>
        /// 波長範囲.
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_DATA_PROPERTY_WAVELENGTH_RANGE", "IsDiscordWavelengthRange")]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }

        /// <summary>
        /// マイナス値
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_IS_OUTPUTMINUS", "IsDiscordIsOutputMinus")]
        [WelrevelBooleanDisplayString("IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_IS_OUTPUTMINUS_ENABLE", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_IS_OUTPUTMINUS_DISABLE")]
        public ApplicableProperty<bool> IsOutputMinus { get; private set; }

        /// <summary>
        /// マイナス値 の不一致.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordIsOutputMinus
        {
            get { return _isDiscordIsOutputMinus; }
            // The setter is private, so only CompareMeasurementConditionItem changes these flags.
            // Each flag's name must keep matching the last WelrevelCategory argument on its
            // setting for the binding to find it.
            private set { SetProperty(ref _isDiscordIsOutputMinus, value); }
        }


        /// <summary>
        /// 測定条件 の不一致.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasurementMode
        {
            get { return _isDiscordMeasurementMode; }
            private set { SetProperty(ref _isDiscordMeasurementMode, value); }
        }


        /// <summary>
        /// 測定径 の不一致.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordMeasurementArea
        {
            get { return _isDiscordMeasurementArea; }
            private set { SetProperty(ref _isDiscordMeasurementArea, value); }
        }


        /// <summary>
        /// 正反射取込み の不一致.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordSpecularComponent
        {
            get { return _isDiscordSpecularComponent; }
            private set { SetProperty(ref _isDiscordSpecularComponent, value); }
        }


        /// <summary>
        /// UV条件 の不一致.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordUvCondition
        {
            get { return _isDiscordUvCondition; }
            private set { SetProperty(ref _isDiscordUvCondition, value); }
        }

        /// <summary>
        /// 照明受光方式 の不一致.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordGeometry
        {
            get { return _isDiscordGeometry; }
            private set { SetProperty(ref _isDiscordGeometry, value); }
        }


        /// <summary>
        /// 波長範囲 の不一致.
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordWavelengthRange
        {
            get { return _isDiscordWavelengthRange; }
            private set { SetProperty(ref _isDiscordWavelengthRange, value); }
        }
        #endregion

        #region 測定条件のselect/apply系メソッド
        /// <summary>
        /// 測定条件を取得.
        /// </summary>
        /// <returns>測定条件</returns>
        public IMeasurementCondition GetMeasurementCondition()
        {
            // Writes the selections into the condition passed to the constructor and returns that
            // same object, so the caller's instance changes. Each Value.Value expects the combobox
            // to have a selection.
            _measurementCondition.MeasurementArea = this.MeasurementArea.Value.Value;
            _measurementCondition.MeasurementMode = this.MeasurementMode.Value.Value;
            _measurementCondition.SpecularComponent = this.SpecularComponent.Value.Value;

            // IsOutputMinus is null after the editing constructor; the stored flag is then left as
            // it was.
            if (IsOutputMinus != null)
            {
                _measurementCondition.IsOutputMinus = this.IsOutputMinus.Value;
            }
            return _measurementCondition;
        }

        /// <summary>
        /// 現在の設定条件を測定条件のコピーとして返す.
        /// </summary>
        /// <returns></returns>
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            // Unlike GetMeasurementCondition, this leaves the held condition untouched. The
            // selections go into a DeepClone of it, so the clone's other fields keep the held
            // condition's values.
            CM17dMeasurementCondition deepCloned = _measurementCondition.DeepClone();
            deepCloned.MeasurementArea = this.MeasurementArea.Value.Value;
            deepCloned.MeasurementMode = this.MeasurementMode.Value.Value;
            deepCloned.SpecularComponent = this.SpecularComponent.Value.Value;
            if (this.IsOutputMinus != null) deepCloned.IsOutputMinus = this.IsOutputMinus.Value;

            return deepCloned;
        }


        /// <summary>
        /// 引数のConditionに設定されている値を設定モデルに設定する。
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // Because of the as cast, both a null argument and a condition of another class end in
            // the InvalidCastException below.
            CM17dMeasurementCondition measurementCondition = condition as CM17dMeasurementCondition;
            if (measurementCondition == null)
            {
                throw new InvalidCastException("指定された測定条件のクラスが想定外です。測定条件が見つかりません。");
            }
            this.MeasurementArea.ChangeValue(measurementCondition.MeasurementArea);
            // Mode is applied after area and before specular. On a full view model, any specular
            // list rebuild started by the mode change happens before the incoming specular value
            // is applied.
            this.MeasurementMode.ChangeValue(measurementCondition.MeasurementMode);
            this.SpecularComponent.ChangeValue(measurementCondition.SpecularComponent);
            if (this.IsOutputMinus != null) this.IsOutputMinus.Value = measurementCondition.IsOutputMinus;
        }

        /// <summary>
        /// Only the runtime type is checked, so any CM17dMeasurementCondition can be applied
        /// whatever its values. A null or any other type returns false with cause
        /// InstrumentNotMatch.
        /// </summary>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            cause = CannotApplyCause.None;
            if (condition is CM17dMeasurementCondition)
            {
                return true;
            }

            cause = CannotApplyCause.InstrumentNotMatch;
            return false;
        }
        #endregion

        #region 測定条件の比較系メソッド
        /// <summary>
        /// 比較時に利用する項目を取得.
        /// </summary>
        /// <returns>比較アイテムリスト</returns>
        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            // Builds seven items in the same order as _compareItems. Only mode, area, specular and
            // the minus flag come from the user's choices. UV is always a single Unknown entry,
            // wavelength is always From360_To740, and geometry is derived from the specular
            // choice.
            CompareMeasurementConditionCollection result = new CompareMeasurementConditionCollection();
            result.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementMode, ConvertToMeasurementMode(this.MeasurementMode.Value.Value)));
            result.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementArea,
                                                       ConvertToMeasurementArea(this.MeasurementArea.Value.Value)));
            result.Add(new CompareMeasurementCondition(CompareItemEnum.SpecularComponent,
                                                       ConvertToSpecularComponent(this.SpecularComponent.Value.Value)));
            result.Add(new CompareMeasurementCondition(CompareItemEnum.UvCondition, new List<CmnCnst.UvConditionEnum>() { CmnCnst.UvConditionEnum.Unknown }));
            // Geometry is computed from the specular value rather than read from the Geometry text
            // panel, which is null after the editing constructor; for example, SCE gives De8.
            result.Add(new CompareMeasurementCondition(CompareItemEnum.Geometry, ConvertToGeometry(this.SpecularComponent.Value.Value)));
            result.Add(new CompareMeasurementCondition(CompareItemEnum.WavelengthRange, CompareWavelengthRangeEnum.From360_To740));
            // After the editing constructor IsOutputMinus is null, so the flag stored in the
            // condition is used instead.
            result.Add(new CompareMeasurementCondition(CompareItemEnum.IsOutputMinus, this.IsOutputMinus != null ? this.IsOutputMinus.Value : _measurementCondition.IsOutputMinus));

            return result;
        }

        /// <summary>
        /// 選択された測定条件と保存された測定条件の比較を行う.
        /// </summary>
        /// <param name="targetItemList">比較対象のモデル</param>
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // Each item's value is computed exactly as in GetCompareItemList. A change to either
            // method must be mirrored in the other to keep the compared values the same. Items
            // absent from _compareItems are never compared.
            foreach (var item in _compareItems)
            {
                switch (item)
                {
                    case CompareItemEnum.MeasurementMode:
                        IsDiscordMeasurementMode = targetItemList.IsDiscordItem(item, ConvertToMeasurementMode(this.MeasurementMode.Value.Value));
                        break;
                    case CompareItemEnum.MeasurementArea:
                        IsDiscordMeasurementArea = targetItemList.IsDiscordItem(item, ConvertToMeasurementArea(this.MeasurementArea.Value.Value));
                        break;
                    case CompareItemEnum.SpecularComponent:
                        IsDiscordSpecularComponent = targetItemList.IsDiscordItem(item, ConvertToSpecularComponent(this.SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.UvCondition:
                        // UV and wavelength use fixed values, so these two flags depend only on
                        // what the target collection holds for those items.
                        IsDiscordUvCondition = targetItemList.IsDiscordItem(item, new List<CmnCnst.UvConditionEnum>() { CmnCnst.UvConditionEnum.Unknown });
                        break;
                    case CompareItemEnum.Geometry:
                        IsDiscordGeometry = targetItemList.IsDiscordItem(item, ConvertToGeometry(this.SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.WavelengthRange:
                        IsDiscordWavelengthRange = targetItemList.IsDiscordItem(item, CompareWavelengthRangeEnum.From360_To740);
                        break;
                    case CompareItemEnum.IsOutputMinus:
                        IsDiscordIsOutputMinus = targetItemList.IsDiscordItem(item, this.IsOutputMinus != null ? this.IsOutputMinus.Value : _measurementCondition.IsOutputMinus);
                        break;
                }
            }
        }
        #endregion

        #region 測定条件保存時のツールチップ関連
        /// <summary>
        /// 測定条件保存時のツールチップ情報を取得.
        /// </summary>
        /// <returns>ツールチップ情報</returns>
        public string GetSaveMeasurementConditionToolTipString()
        {
            // Lists the translated name and value of mode, area, specular and the minus flag, one
            // line each.
            StringBuilder result = new StringBuilder();

            WelrevelCategoryAttribute welrevelCategory = null;
            string value = string.Empty;

            // Type.GetProperties does not return properties in a set order, so the tooltip lines
            // follow whatever order reflection gives.
            PropertyInfo[] properties = this.GetType().GetProperties();
            foreach (var info in properties)
            {
                //項目名を取得
                welrevelCategory = Attribute.GetCustomAttribute(info, typeof(WelrevelCategoryAttribute)) as WelrevelCategoryAttribute;
                WelrevelBooleanDisplayStringAttribute booleanAttb = null;

                //項目の値を取得
                switch (info.Name)
                {
                    // For the three comboboxes, the display text of the selected item is used; it
                    // was translated when the item was created.
                    case "MeasurementMode":
                        value = this.MeasurementMode.Value.DispString;
                        break;
                    case "MeasurementArea":
                        value = this.MeasurementArea.Value.DispString;
                        break;
                    case "SpecularComponent":
                        value = this.SpecularComponent.Value.DispString;
                        break;
                    case "IsOutputMinus":
                        // The True/False display resource ids come from the
                        // WelrevelBooleanDisplayString attribute on IsOutputMinus, and each id is
                        // translated here.
                        booleanAttb = Attribute.GetCustomAttribute(info, typeof(WelrevelBooleanDisplayStringAttribute)) as WelrevelBooleanDisplayStringAttribute;
                        if (booleanAttb != null)
                        {
                            value = IsOutputMinus.Value ? TheGlobalization.Default.T(booleanAttb.DisplayAtTrue) : TheGlobalization.Default.T(booleanAttb.DisplayAtFalse);
                        }
                        break;
                    // Any other property, including the IsDiscord flags and the UV, geometry and
                    // wavelength panels, is skipped without adding a line.
                    default:
                        continue;
                }

                //条件を取得できた場合に出力
                if (welrevelCategory != null && !string.IsNullOrEmpty(value))
                {
                    // The item-and-value resource is used as a format string, with the category's
                    // Name as the first argument and the value as the second. A line is added only
                    // when the property has a WelrevelCategory attribute and the value is not
                    // empty.
                    result.AppendLine(string.Format(TheGlobalization.Default.T("IDS_MEASUREMENT_CONDITION_SEARCH_TOOLTIP_ITEMANDVALUE"),
                                                    welrevelCategory.Name, value));
                }
            }

            return result.ToString();
        }

        /// <summary>
        /// 一時停止処理.
        /// </summary>
        public override void Suspend()
        {
            //なにもしない.
        }
        #endregion

        #region プロパティ連携に関するメソッド
        /// <summary>
        /// UV補正条件を持っているか.
        /// </summary>
        /// <returns></returns>
        private bool HasUvAdjustCondition()
        {
            bool hasUvAdjustCondition = false;

            return hasUvAdjustCondition;
        }

        /// <summary>
        /// Returns flag unless the setting mode is QCTemplateLimit, which forces false. Calling it
        /// with no argument therefore means editable in every other mode.
        /// </summary>
        private bool GetActualEditable(bool flag = true)
        {
            if (_mode == MeasurementConditionSettingMode.QCTemplateLimit)
            {
                return false;
            }
            return flag;
        }

        /// <summary>
        /// 正反射取込み変更時.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void SpecularComponent_PropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // A notification from the specular property is handled whatever its property name.
            // Only a wrong sender type or an empty selection is ignored.
            var property = sender as ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>;
            if (property == null || property.Value == null)
            {
                return;
            }

            // Keeps the geometry text in step with the specular choice, then raises a
            // MeasurementArea notification when the specular list has items.
            this.SetGeometry();
            RaiseChangeViewModelProperty(SpecularComponent.Items.Count);
        }

        /// <summary>
        /// 照明受光方式を表示.
        /// </summary>
        private void SetGeometry()
        {
            // SCI, SCE and SCI+SCE each set their own translated geometry text; any other value
            // leaves the previous text. It reads both SpecularComponent and Geometry, so in
            // CreatePropertyList it runs only after both are added.
            CM17dConst.CM17dSpecularComponentEnum specular = this.SpecularComponent.Value.Value;
            if (specular == CM17dConst.CM17dSpecularComponentEnum.SCI)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCI);
            }
            else if (specular == CM17dConst.CM17dSpecularComponentEnum.SCE)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCE);
            }
            else if (specular == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE)
            {
                this.Geometry.Value.Value = TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_GEOMETRY_DISPLAY_SCI_SCE);
            }
        }

        /// <summary>
        /// Shared by all four handlers, it raises PropertyChanged for MeasurementArea only, and
        /// only when itemCount is positive. For example, 2 mode items raises the notification,
        /// while 0 items does nothing.
        /// </summary>
        private void RaiseChangeViewModelProperty(int itemCount)
        {
            if (itemCount <= 0)
            {
                return;
            }
            RaisePropertyChanged(nameof(MeasurementArea));
        }

        /// <summary>
        /// 正反射取込み
        /// </summary>
        private void SetSpecularComponent()
        {
            // 選択肢を一旦クリアする
            var specularComponent = this.SpecularComponent.Value;
            // The current selection is saved before clearing so it can be restored if the rebuilt
            // list still contains it.
            this.SpecularComponent.Items.Clear();

            // 先にSCI・SCEを
            this.SpecularComponent.Items.Add(this._specularComponent_sci);
            // SCI and SCE are always offered, in that order. SCI+SCE is added last, only when the
            // mode is not OPACITY and the type is None or SpecularComponents.
            this.SpecularComponent.Items.Add(this._specularComponent_sce);


            // 不透明度モード以外の時はSCI+SCEを追加
            if (this.MeasurementMode.Value.Value != CM17dConst.CM17dMeasurementModeEnum.OPACITY)
            {
                if (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents)
                {
                    this.SpecularComponent.Items.Add(this._specularComponent_sci_sce);
                }
            }
            // Example: the mode is switched to OPACITY while SCI+SCE is selected. The new list is
            // SCI and SCE, SCI+SCE is not in it, so SCI, the first item, becomes the selection. A
            // selection of SCE would be kept.
            if (specularComponent != null && this.SpecularComponent.Items.Contains(specularComponent))
            {
                this.SpecularComponent.Value = specularComponent;
            }
            else if (this.SpecularComponent.Items.Any())
            {
                this.SpecularComponent.Value = this.SpecularComponent.Items.First();
            }
        }

        /// <summary>
        /// 測定条件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void MeasurementMode_PropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // As in the specular handler, any notification is handled except one with a wrong
            // sender type or an empty selection.
            var property = sender as ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>;
            if (property == null || property.Value == null)
            {
                return;
            }

            // Rebuilding the specular list may change the specular selection, which can in turn
            // reach SpecularComponent_PropertyChanged and update the geometry text.
            this.SetSpecularComponent();

            RaiseChangeViewModelProperty(this.MeasurementMode.Items.Count);
        }

        /// <summary>
        /// 測定径
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MeasurementArea_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Area changes only raise the MeasurementArea notification; they rebuild no other
            // setting.
            var property = sender as ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum>;
            if (property == null || property.Value == null)
            {
                return;
            }

            RaiseChangeViewModelProperty(this.MeasurementArea.Items.Count);
        }
        #endregion

        #region Compare用変換
        /// <summary>
        /// 測定条件→共通のモードの変換.
        /// </summary>
        /// <param name="value">測定条件</param>
        /// <returns></returns>
        private CompareMeasurementModeEnum ConvertToMeasurementMode(CM17dConst.CM17dMeasurementModeEnum value)
        {
            // Values other than COLOR_ONLY and OPACITY fall back to COLOR_ONLY.
            switch (value)
            {
                case CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY:
                    return CompareMeasurementModeEnum.COLOR_ONLY;
                case CM17dConst.CM17dMeasurementModeEnum.OPACITY:
                    return CompareMeasurementModeEnum.OPACITY;
                default:
                    return CompareMeasurementModeEnum.COLOR_ONLY;
            }
        }

        /// <summary>
        /// 測定条件→共通の測定径に変換.
        /// </summary>
        /// <param name="value">測定条件</param>
        /// <returns>共通の測定径</returns>
        private CmnCnst.MeasurementAreaEnum ConvertToMeasurementArea(CM17dConst.CM17dMeasurementAreaEnum value)
        {
            // MAV becomes MAV_8mm and SAV becomes SAV_3mm; any other value falls back to MAV_8mm.
            switch (value)
            {
                case CM17dConst.CM17dMeasurementAreaEnum.MAV:
                    return CmnCnst.MeasurementAreaEnum.MAV_8mm;
                case CM17dConst.CM17dMeasurementAreaEnum.SAV:
                    return CmnCnst.MeasurementAreaEnum.SAV_3mm;
                default:
                    return CmnCnst.MeasurementAreaEnum.MAV_8mm;
            }
        }

        /// <summary>
        /// 測定条件→共通の照明受光方式に変換.
        /// </summary>
        /// <param name="value">測定条件</param>
        /// <returns>共通の照明受光方式</returns>
        private CompareSpecularComponentEnum ConvertToSpecularComponent(CM17dConst.CM17dSpecularComponentEnum value)
        {
            // Maps SCI, SCE and SCI+SCE one to one; anything else counts as SCI.
            switch (value)
            {
                case CM17dConst.CM17dSpecularComponentEnum.SCI_SCE:
                    return CompareSpecularComponentEnum.SCI_SCE;
                case CM17dConst.CM17dSpecularComponentEnum.SCI:
                    return CompareSpecularComponentEnum.SCI;
                case CM17dConst.CM17dSpecularComponentEnum.SCE:
                    return CompareSpecularComponentEnum.SCE;
                default:
                    return CompareSpecularComponentEnum.SCI;
            }
        }

        /// <summary>
        /// 測定条件→共通の受光方式に変換.
        /// </summary>
        /// <param name="value">測定条件</param>
        /// <returns>共通の受光方式</returns>
        private CompareGeometryEnum ConvertToGeometry(CM17dConst.CM17dSpecularComponentEnum value)
        {
            // Geometry follows the specular choice: SCI gives Di8, SCE gives De8, SCI+SCE gives
            // Di8_De8, and anything else gives Di8.
            switch (value)
            {
                case CM17dConst.CM17dSpecularComponentEnum.SCI_SCE:
                    return CompareGeometryEnum.Di8_De8;
                case CM17dConst.CM17dSpecularComponentEnum.SCI:
                    return CompareGeometryEnum.Di8;
                case CM17dConst.CM17dSpecularComponentEnum.SCE:
                    return CompareGeometryEnum.De8;
                default:
                    return CompareGeometryEnum.Di8;
            }
        }
        #endregion

        /// <summary>
        /// Builds all seven properties for the full constructor in the order mode, area, specular,
        /// UV, geometry, wavelength, minus flag. The order matters because SetGeometry reads
        /// SpecularComponent, and the constructor's later SetSpecularComponent reads
        /// MeasurementMode. Every property's editability comes from GetActualEditable with no
        /// argument.
        /// </summary>
        private void CreatePropertyList(CM17dMeasurementCondition measurementCondition, bool isUseOpacityAndHaze)
        {
            ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>> measurementMode;
            // The same offering rule as the editing builder applies: opacity only with opacity and
            // haze enabled and type None or Opacity.
            if (isUseOpacityAndHaze == true)
            {
                if (this._type == GroupTraitType.None || this._type == GroupTraitType.Opacity)
                {
                    measurementMode = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>
                    {
                        this._mode_color,
                        this._mode_opacity,
                    };
                    var mode = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(this._measurementCondition.MeasurementMode, measurementMode);
                    mode.Editable = this.GetActualEditable();
                    this.AddProperty(this.MeasurementMode = mode);
                }
                else
                {
                    measurementMode = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>
                    {
                        this._mode_color,
                    };
                    // When opacity is not offered, a stored OPACITY is rewritten to COLOR_ONLY on
                    // the caller's condition before the combobox is built. COLOR_ONLY passes
                    // through unchanged.
                    if (this._measurementCondition.MeasurementMode == CM17dConst.CM17dMeasurementModeEnum.OPACITY)
                    {
                        this._measurementCondition.MeasurementMode = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
                    }
                    var mode = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(this._measurementCondition.MeasurementMode, measurementMode);
                    mode.Editable = this.GetActualEditable();
                    this.AddProperty(this.MeasurementMode = mode);
                }
            }
            else
            {
                measurementMode = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>
                {
                    this._mode_color,
                };
                if (this._measurementCondition.MeasurementMode == CM17dConst.CM17dMeasurementModeEnum.OPACITY)
                {
                    this._measurementCondition.MeasurementMode = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
                }
                var mode = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(this._measurementCondition.MeasurementMode, measurementMode);
                mode.Editable = this.GetActualEditable();
                this.AddProperty(this.MeasurementMode = mode);
            }

            ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>> measurementArea;
            measurementArea = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>>
            {
                new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>(CM17dConst.CM17dMeasurementAreaEnum.MAV, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_MAV)),
                new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementAreaEnum>(CM17dConst.CM17dMeasurementAreaEnum.SAV, TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA_SAV)),
            };
            // Both areas are always offered, whatever the type or mode.
            var area = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementAreaEnum>(this._measurementCondition.MeasurementArea, measurementArea);
            area.Editable = this.GetActualEditable();
            this.AddProperty(this.MeasurementArea = area);

            ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>> specularList;

            // SCI+SCE is offered only for type None or SpecularComponents. SetSpecularComponent in
            // the constructor then narrows the list again according to the mode.
            if (this._type == GroupTraitType.None || this._type == GroupTraitType.SpecularComponents)
            {
                specularList = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>>()
                {
                    _specularComponent_sci,
                    _specularComponent_sce,
                    _specularComponent_sci_sce
                };
                var specularComponent = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(this._measurementCondition.SpecularComponent, specularList, width: 120);
                specularComponent.Editable = this.GetActualEditable();
                this.AddProperty(this.SpecularComponent = specularComponent);
            }
            else
            {
                specularList = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>>()
                {
                   _specularComponent_sci,
                   _specularComponent_sce
                };
                var specularComponent = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(this._measurementCondition.SpecularComponent, specularList, width: 120);
                specularComponent.Editable = this.GetActualEditable();
                this.AddProperty(this.SpecularComponent = specularComponent);
            }

            var uv = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_AUTONM));
            uv.Editable = this.GetActualEditable();
            this.AddProperty(this.UvCondition = uv);

            // Geometry starts empty and is filled by SetGeometry right after, from the specular
            // value already set.
            var geometry = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty);
            geometry.Editable = this.GetActualEditable();
            this.AddProperty(this.Geometry = geometry);
            this.SetGeometry();

            // Wavelength is fixed text, in line with the fixed From360_To740 value used for
            // comparison.
            var wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(Resources.IDS_SENSORS_PLUGIN_CM17D_WAVELENGTH_RANGE_VISIBLE));
            wavelength.Editable = this.GetActualEditable();
            this.AddProperty(this.Wavelength = wavelength);

            // The minus flag starts from the condition's value. The property is assigned before
            // AddProperty so the constructor can attach its handler to it afterwards.
            var isOutputMinus = new ApplicableProperty<bool>(this._measurementCondition.IsOutputMinus);
            isOutputMinus.Editable = this.GetActualEditable();
            this.IsOutputMinus = isOutputMinus;
            this.AddProperty(this.IsOutputMinus);
        }

        /// <summary>
        /// Any change to the minus flag raises the MeasurementArea notification, whatever property
        /// name the event carries.
        /// </summary>
        private void IsOutputMinus_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // The constant 1 always passes the positive-count test in
            // RaiseChangeViewModelProperty, so the notification is raised every time.
            this.RaiseChangeViewModelProperty(1);
        }
    }
}
