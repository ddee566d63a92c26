/*
 * Presents one CM-16d measurement condition as a list of applicable properties for the UI and
 * moves values between those properties and a held CM16dMeasurementCondition. Measurement mode and
 * specular component are combo boxes whose option lists depend on the opacity flag and the group
 * trait type. Measurement area, UV condition, geometry and wavelength are fixed display texts, and
 * geometry is recomputed from the chosen specular component. The constructors build the properties
 * and wire change handlers: a mode change rebuilds the specular options, and a specular change
 * rewrites the geometry text; both then raise a view-model-wide change notification. For comparing
 * conditions, this view model's values are mapped onto shared compare enums, and per-item discord
 * flags are set against another collection.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Text;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.ViewModel
{
    /// <summary>
    /// CM16d用の測定条件コントロールのViewModelを提供します。
    /// </summary>
    public class CM16dMeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel
    {
        /// <summary>
        /// 測定モード色
        /// </summary>
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum> _mode_color =
            new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>(CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY,
                TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MODE_COLOR"));
        
        /// <summary>
        /// 測定モード不透明度
        /// </summary>
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum> _mode_opacity =
            new WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>(CM17dConst.CM17dMeasurementModeEnum.OPACITY,
                TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MODE_TRANSPARENCY"));

        /// <summary>
        /// 正反射光コンポーネント SCI
        /// </summary>
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sci =
            new WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCI,
                TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SCI"));
        /// <summary>
        /// 正反射光コンポーネント SCE
        /// </summary>
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sce =
            new WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCE,
                TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SCE"));
        /// <summary>
        /// 正反射光コンポーネント SCI_SCE
        /// </summary>
        private readonly WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum> _specularComponent_sci_sce =
            new WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>(CM17dConst.CM17dSpecularComponentEnum.SCI_SCE,
                TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SCI_SCE"));
        /// <summary>
        /// 比較する項目
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems =
            new List<CompareItemEnum>()
            {
                CompareItemEnum.MeasurementMode,
                CompareItemEnum.MeasurementArea,
                CompareItemEnum.SpecularComponent,
                CompareItemEnum.UvCondition,
                CompareItemEnum.Geometry,
                CompareItemEnum.WavelengthRange,
                CompareItemEnum.IsOutputMinus
            };
        /// <summary>
        /// 測定条件
        /// </summary>
        private CM16dMeasurementCondition _measurementCondition;
        /// <summary>
        /// センサオブジェクト
        /// </summary>
        private CM16dCore _sensor;
        /// <summary>
        /// グループトレイトの種類
        /// </summary>
        private readonly GroupTraitType _type;
        /// <summary>
        /// 測定条件の設定方法
        /// </summary>
        private MeasurementConditionSettingMode _mode;

        #region IsDiscord
        /// <summary>
        /// 測定条件:測定モード の比較結果
        /// </summary>
        private bool _isDiscordMeasurementMode = false;

        /// <summary>
        /// 測定条件:測定エリア の比較結果
        /// </summary>
        private bool _isDiscordMeasurementArea = false;

        /// <summary>
        /// 測定条件:正反射光コンポーネント の比較結果
        /// </summary>
        private bool _isDiscordSpecularComponent = false;

        /// <summary>
        /// 測定条件:紫外線条件 の比較結果
        /// </summary>
        private bool _isDiscordUvCondition = false;

        /// <summary>
        /// 測定条件:形状 の比較結果
        /// </summary>
        private bool _isDiscordGeometry = false;

        /// <summary>
        /// 測定条件:波長範囲 の比較結果
        /// </summary>
        private bool _isDiscordWavelengthRange = false;

        /// <summary>
        /// 測定条件:負の値出力有無 の比較結果
        /// </summary>
        private bool _isDiscordIsOutputMinus = false;
        #endregion IsDiscord

        #region プロパティ            
        /// <summary>
        /// コンポーネントからのメッセージングのためのプロパティ。
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MessageWindowRequest { get; set; }

        /// <summary>
        /// CM-16dの測定条件:測定モード
        /// </summary>
        [WelrevelCategoryAttribute("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_MODE", nameof(IsDiscordMeasurementMode))]
        public ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum> MeasurementMode { get; private set; }

        /// <summary>
        /// CM-16dの測定条件:測定エリア
        /// </summary>
        [WelrevelCategoryAttribute("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA", nameof(IsDiscordMeasurementArea))]
        public ApplicableProperty<WelrevelBindableTextPanel> MeasurementArea { get; private set; }

        /// <summary>
        /// CM-16dの測定条件:正反射光コンポーネント
        /// </summary>
        [WelrevelCategoryAttribute("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT", nameof(IsDiscordSpecularComponent))]
        public ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum> SpecularComponent { get; private set; }

        /// <summary>
        /// CM-16dの測定条件:紫外線条件
        /// </summary>
        [WelrevelCategoryAttribute("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_UV_CONDITION", nameof(IsDiscordUvCondition))]
        public ApplicableProperty<WelrevelBindableTextPanel> UvCondition { get; private set; }

        /// <summary>
        /// CM-16dの測定条件:形状
        /// </summary>
        [WelrevelCategoryAttribute("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_GEOMETRY", nameof(IsDiscordGeometry))]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }

        /// <summary>
        /// CM-16dの測定条件:波長範囲
        /// </summary>
        [WelrevelCategoryAttribute("", "", "", "", "IDS_DATA_PROPERTY_WAVELENGTH_RANGE", nameof(IsDiscordWavelengthRange))]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }

        /// <summary>
        /// CM-16dの測定条件:負の値出力有無
        /// </summary>
        [WelrevelBooleanDisplayStringAttribute("IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_IS_OUTPUTMINUS_ENABLE",
                             "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_IS_OUTPUTMINUS_DISABLE")]
        [WelrevelCategoryAttribute("", "", "", "", "IDS_SENSORS_PLUGIN_CM17D_MEASUREMENT_SETTINGS_IS_OUTPUTMINUS", nameof(IsDiscordIsOutputMinus))]
        public ApplicableProperty<bool> IsOutputMinus { get; private set; }


        /// <summary>
        /// CM-16dの測定条件:負の値出力有無 の比較結果
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordIsOutputMinus
        {
            get { return _isDiscordIsOutputMinus; }
            // Only CompareMeasurementConditionItem assigns this flag. The category attribute on
            // IsOutputMinus names this property, and SetProperty is given that same name for its
            // change notification.
            private set { SetProperty(ref _isDiscordIsOutputMinus, value, nameof(IsDiscordIsOutputMinus)); }
        }

        /// <summary>
        /// CM-16dの測定条件:測定モード の比較結果
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordMeasurementMode
        {
            // The flag starts false, so no discord is reported until a comparison has run.
            get { return _isDiscordMeasurementMode; }
            // Set from the mode mapped through ConvertToMeasurementMode, not from the raw device
            // enum.
            private set { SetProperty(ref _isDiscordMeasurementMode, value, nameof(IsDiscordMeasurementMode)); }
        }

        /// <summary>
        /// CM-16dの測定条件:測定エリア の比較結果
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordMeasurementArea
        {
            get { return _isDiscordMeasurementArea; }
            // The area is compared against the constant MAV_8mm, so this flag depends only on what
            // the other collection holds for the area.
            private set { SetProperty(ref _isDiscordMeasurementArea, value, nameof(IsDiscordMeasurementArea)); }
        }

        /// <summary>
        /// CM-16dの測定条件:正反射光コンポーネント の比較結果
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordSpecularComponent
        {
            get { return _isDiscordSpecularComponent; }
            // Set from ConvertToSpecularComponent, so any unmapped value is compared as SCI.
            private set { SetProperty(ref _isDiscordSpecularComponent, value, nameof(IsDiscordSpecularComponent)); }
        }

        /// <summary>
        /// CM-16dの測定条件:紫外線条件 の比較結果
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordUvCondition
        {
            get { return _isDiscordUvCondition; }
            // The UV condition is compared as a one-element list holding Unknown, whatever the UV
            // text shows.
            private set { SetProperty(ref _isDiscordUvCondition, value, nameof(IsDiscordUvCondition)); }
        }

        /// <summary>
        /// CM-16dの測定条件:形状 の比較結果
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordGeometry
        {
            get { return _isDiscordGeometry; }
            // Geometry is compared by way of the specular component, not the Geometry text: SCI
            // gives Di8, SCE gives De8, and SCI_SCE gives Di8_De8.
            private set { SetProperty(ref _isDiscordGeometry, value, nameof(IsDiscordGeometry)); }
        }

        /// <summary>
        /// CM-16dの測定条件:波長範囲 の比較結果
        /// </summary>
        [WelrevelIgnorePropertyAttribute]
        public bool IsDiscordWavelengthRange
        {
            get { return _isDiscordWavelengthRange; }
            // The wavelength range is always compared as From360_To740, matching the fixed 360–740
            // nm text.
            private set { SetProperty(ref _isDiscordWavelengthRange, value, nameof(IsDiscordWavelengthRange)); }
        }
        #endregion

        #region IMeasurementConditionControlViewModel members
        /// <summary>
        /// Writes the current selections into the held condition and returns that same instance.
        /// Callers therefore share the object and can change it, and each call overwrites its
        /// fields again.
        /// </summary>
        public IMeasurementCondition GetMeasurementCondition()
        {
            // The area is never taken from the UI; every call resets it to MAV.
            _measurementCondition.MeasurementArea = CM17dConst.CM17dMeasurementAreaEnum.MAV;
            // The first Value is the selected combo item and the second is its enum, so a
            // selection must exist or this throws.
            _measurementCondition.MeasurementMode = this.MeasurementMode.Value.Value;
            _measurementCondition.SpecularComponent = this.SpecularComponent.Value.Value;
            // 条件設定のみで可能な機能の場合
            if (this.IsOutputMinus != null)
            {
                // The held IsOutputMinus is copied only when the property has been created.
                _measurementCondition.IsOutputMinus = this.IsOutputMinus.Value;
            }
            return _measurementCondition;
        }

        /// <summary>
        /// Same mapping as GetMeasurementCondition, but applied to a deep clone so that the held
        /// condition stays unchanged.
        /// </summary>
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            CM16dMeasurementCondition condition = _measurementCondition.DeepClone();
            condition.MeasurementArea = CM17dConst.CM17dMeasurementAreaEnum.MAV;
            condition.MeasurementMode = this.MeasurementMode.Value.Value;
            condition.SpecularComponent = this.SpecularComponent.Value.Value;

            // IsOutputMinus is copied here without any condition.
            condition.IsOutputMinus = this.IsOutputMinus.Value;
            
            return condition;
        }

        /// <summary>
        /// Pushes a condition into the UI. Only the mode, the specular component and IsOutputMinus
        /// are read; area, UV and wavelength stay fixed, and geometry follows the specular
        /// component.
        /// </summary>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            CM16dMeasurementCondition cm16dCondition = condition as CM16dMeasurementCondition;
            if (cm16dCondition == null)
            {
                // Any other condition type, null included, throws. CanApplyMeasurementCondition
                // reports the same type test without throwing.
                throw new InvalidCastException("Not supported cast.");
            }

            // The mode is set before the specular component. If this raises PropertyChanged, the
            // handler rebuilds the specular options for the new mode first, so the specular value
            // is then matched against the right list.
            MeasurementMode.ChangeValue(cm16dCondition.MeasurementMode);
            SpecularComponent.ChangeValue(cm16dCondition.SpecularComponent);

            this.IsOutputMinus.Value = cm16dCondition.IsOutputMinus;
        }

        /// <summary>
        /// Only the runtime type is checked; field values are never examined. cause is None on
        /// success and InstrumentNotMatch otherwise.
        /// </summary>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            cause = CannotApplyCause.None;
            if (condition is CM16dMeasurementCondition)
            {
                return true;
            }
            cause = CannotApplyCause.InstrumentNotMatch;
            return false;
        }

        /// <summary>
        /// Builds seven entries in the same order and with the same values that
        /// CompareMeasurementConditionItem compares. Area, UV and wavelength are constants, and the
        /// other four come from the current selections.
        /// </summary>
        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            var targetItemList = new CompareMeasurementConditionCollection();
            targetItemList.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.MeasurementMode,
                    ConvertToMeasurementMode(this.MeasurementMode.Value.Value)
                )
            );
            targetItemList.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.MeasurementArea,
                    MeasurementAreaEnum.MAV_8mm
                )
            );
            targetItemList.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.SpecularComponent,
                    ConvertToSpecularComponent(this.SpecularComponent.Value.Value)
                )
            );
            // The UV condition is given as a list with the single value Unknown rather than as one
            // enum.
            targetItemList.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.UvCondition,
                    new List<UvConditionEnum>() { UvConditionEnum.Unknown }
                )
            );
            // Derived from the specular component, e.g. SCE maps to De8.
            targetItemList.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.Geometry,
                    ConvertToGeometry(this.SpecularComponent.Value.Value)
                )
            );
            targetItemList.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.WavelengthRange,
                    CompareWavelengthRangeEnum.From360_To740
                )
            );
            // The raw bool is stored, with no mapping.
            targetItemList.Add(
                new CompareMeasurementCondition(
                    CompareItemEnum.IsOutputMinus,
                    this.IsOutputMinus.Value
                )
            );
            return targetItemList;
        }

        /// <summary>
        /// For each item in _compareItems, asks targetItemList whether its entry differs from this
        /// view model's value and stores the answer in the matching IsDiscord property. That change
        /// can update the UI marker named in each category attribute.
        /// </summary>
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // Items are visited in _compareItems order; each one sets exactly one flag.
            foreach (var item in _compareItems)
            {
                switch (item)
                {
                    case CompareItemEnum.MeasurementMode:
                        IsDiscordMeasurementMode = targetItemList.IsDiscordItem<CompareMeasurementModeEnum>(item, ConvertToMeasurementMode(this.MeasurementMode.Value.Value));
                        break;
                    case CompareItemEnum.MeasurementArea:
                        IsDiscordMeasurementArea = targetItemList.IsDiscordItem<MeasurementAreaEnum>(item, MeasurementAreaEnum.MAV_8mm);
                        break;
                    case CompareItemEnum.SpecularComponent:
                        IsDiscordSpecularComponent = targetItemList.IsDiscordItem<CompareSpecularComponentEnum>(item, ConvertToSpecularComponent(this.SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.UvCondition:
                        // The generic type is inferred from the list argument; the other cases
                        // name it explicitly.
                        IsDiscordUvCondition = targetItemList.IsDiscordItem(item, new List<UvConditionEnum>() { UvConditionEnum.Unknown });
                        break;
                    case CompareItemEnum.Geometry:
                        IsDiscordGeometry = targetItemList.IsDiscordItem<CompareGeometryEnum>(item, ConvertToGeometry(this.SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.WavelengthRange:
                        IsDiscordWavelengthRange = targetItemList.IsDiscordItem<CompareWavelengthRangeEnum>(item, CompareWavelengthRangeEnum.From360_To740);
                        break;
                    case CompareItemEnum.IsOutputMinus:
                        IsDiscordIsOutputMinus = targetItemList.IsDiscordItem<bool>(item, this.IsOutputMinus.Value);
                        break;
                    default:
                        // Only values listed in _compareItems arrive here, and any other value
                        // leaves every flag untouched.
                        continue;
                }
            }
        }

        /// <summary>
        /// Returns one line per shown setting, in the form label and value, using the localized
        /// colon format. An empty string results if no line qualifies.
        /// </summary>
        public string GetSaveMeasurementConditionToolTipString()
        {
            StringBuilder saveConditionsToolTip = new StringBuilder();
            WelrevelCategoryAttribute attr = null;
            string value = string.Empty;

            // Properties are visited in reflection order. Only the mode, the specular component
            // and IsOutputMinus produce lines, and only if they carry a WelrevelCategoryAttribute.
            foreach (var prop in this.GetType().GetProperties())
            {
                // Looked up for every public property, including those the switch skips; a
                // property without the attribute produces no line.
                attr = Attribute.GetCustomAttribute(prop, typeof(WelrevelCategoryAttribute)) as WelrevelCategoryAttribute;
                switch (prop.Name)
                {
                    case "MeasurementMode":
                        // DispString is the localized text of the selected combo item.
                        value = this.MeasurementMode.Value.DispString;
                        break;
                    case "SpecularComponent":
                        value = this.SpecularComponent.Value.DispString;
                        break;
                    case "IsOutputMinus":
                        var booleanDisplayStringAttribute =
                            Attribute.GetCustomAttribute(prop, typeof(WelrevelBooleanDisplayStringAttribute))
                            as WelrevelBooleanDisplayStringAttribute;
                        if (booleanDisplayStringAttribute != null)
                        {
                            // true selects the DisplayAtTrue key and false selects DisplayAtFalse;
                            // each key is passed through the localizer.
                            value = (this.IsOutputMinus.Value)
                                ? TheGlobalization.Default.T(booleanDisplayStringAttribute.DisplayAtTrue)
                                : TheGlobalization.Default.T(booleanDisplayStringAttribute.DisplayAtFalse);
                        }
                        break;
                    default:
                        continue;
                }

                if (attr != null && !String.IsNullOrEmpty(value))
                {
                    // The localized format receives attr.Name as the first argument and the value
                    // as the second; a line is written only when both are present.
                    saveConditionsToolTip.AppendLine(String.Format(TheGlobalization.Default.T("IDS_LABEL_CM17D_COLON_SPACED"), attr.Name, value));
                }
            }

            return saveConditionsToolTip.ToString();
        }

        /// <summary>
        /// Overrides the base behaviour with no action.
        /// </summary>
        public override void Suspend()
        {

        }
        #endregion IMeasurementConditionControlViewModel members

        /// <summary>
        /// 紫外線調整条件が使用可能かどうかを返します。
        /// </summary>
        /// <returns>true：使用可能、false：使用不可</returns>
        private bool HasUvAdjustCondition()
        {
            return false;
        }

        /// <summary>
        /// 引数と、測定条件の取得モードから、実際の編集可否を判定します。
        /// </summary>
        /// <param name="flag"></param>
        /// <returns></returns>
        private bool GetActualEditable(bool flag = true)
        {
            // QCTemplateLimit overrides the flag, so every property is read-only in that mode.
            // Otherwise the flag passes through unchanged: e.g. with Full mode, editItems[1] =
            // false gives false.
            if (this._mode == MeasurementConditionSettingMode.QCTemplateLimit)
            {
                return false;
            }

            return flag;
        }

        /// <summary>
        /// 正反射光コンポーネントでの表示を更新します。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void SpecularComponent_PropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            // Ignores events from any sender that is not the specular property and events that
            // occur while nothing is selected, such as during an item rebuild.
            var spcPropInstance = sender as ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>;
            if ((spcPropInstance == null) || (spcPropInstance.Value == null))
            {
                return;
            }

            // The geometry text must follow every specular change.
            SetGeometry();

            // The item count serves only as a non-zero check before the notification.
            RaiseChangeViewModelProperty(SpecularComponent.Items.Count);
        }

        /// <summary>
        /// SpectularComponentの値を見て、Geometryの値を設定します。
        /// </summary>
        private void SetGeometry()
        {
            // Each of the three known components maps to its own localized geometry text. Any
            // other value leaves the existing text in place, and Geometry must already exist.
            var spcValue = SpecularComponent.Value.Value;
            if (spcValue == CM17dConst.CM17dSpecularComponentEnum.SCI)
            {
                Geometry.Value.Value = TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM17D_PORT_FIBER_GEOMETRY_VALUE_SCI");
            }
            else if (spcValue == CM17dConst.CM17dSpecularComponentEnum.SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM17D_PORT_FIBER_GEOMETRY_VALUE_SCE");
            }
            else if (spcValue == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T("IDS_SENSORS_PLUGIN_CM17D_PORT_FIBER_GEOMETRY_VALUE_SCISCE");
            }
        }

        /// <summary>
        /// モードの変更を通知します。
        /// </summary>
        /// <param name="itemCount"></param>
        private void RaiseChangeViewModelProperty(int itemCount)
        {
            // A list with zero items suppresses the notification; callers pass the count of the
            // property that changed.
            if (itemCount <= 0)
            {
                return;
            }

            // Uses the class name as the property name, so listeners see one change signal for the
            // whole view model rather than for a single field.
            RaisePropertyChanged("CM16dMeasurementConditionViewModel");
        }

        /// <summary>
        /// SpecularComponentの値を設定します。
        /// </summary>
        private void SetSpecularComponent()
        {

            // The selection is captured before Clear, which can drop it.
            var preValue = SpecularComponent.Value;

            // The list is rebuilt on every call. SCI and SCE are always offered; SCI_SCE is added
            // only when the mode is not OPACITY and the trait type is None or SpecularComponents.
            SpecularComponent.Items.Clear();
            SpecularComponent.Items.Add(_specularComponent_sci);
            SpecularComponent.Items.Add(_specularComponent_sce);

            if (MeasurementMode.Value.Value != CM17dConst.CM17dMeasurementModeEnum.OPACITY) //主モードではない条件の場合
            {
                if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents) //編集対象が主条件、測色条件の場合
                {
                    SpecularComponent.Items.Add(_specularComponent_sci_sce);
                }
            }

            //ユーザーが選択したコンポーネントがアイテムになければ初期選択
            if (preValue != null && SpecularComponent.Items.Contains(preValue))
            {
                SpecularComponent.Value = preValue;
            }
            else if (SpecularComponent.Items.Any())
            {
                // A fallback; the list built above always has at least two items.
                SpecularComponent.Value = SpecularComponent.Items.First();
            }
        }

        /// <summary>
        /// MeasurementModeを変更した際の処理です。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="eventArgs"></param>
        private void MeasurementMode_PropertyChanged(object sender, PropertyChangedEventArgs eventArgs)
        {
            var spcPropInstance = sender as ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>;
            if ((spcPropInstance == null) || (spcPropInstance.Value == null))
            {
                // Skips events from other senders and events with no selected mode.
                return;
            }
            
            // The specular options are rebuilt before the change notification, so listeners see
            // the list that matches the new mode.
            SetSpecularComponent();
            RaiseChangeViewModelProperty(MeasurementMode.Items.Count);
        }

        /// <summary>
        /// CM16dMeasurementModeEnum型のMeasurementModeをCM-16dのCompareMeasurementModeEnum型に変換する
        /// </summary>
        /// <param name="value">変換元のCM16dMeasurementModeEnum値</param>
        /// <returns>変換したCompareMeasurementModeEnum値</returns>
        private CompareMeasurementModeEnum ConvertToMeasurementMode(CM17dConst.CM17dMeasurementModeEnum value)
        {
            // Any unmapped mode is treated as COLOR_ONLY.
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
        /// CM16dSpecularComponentEnum型のSpecularComponentをCompareSpecularComponentEnum型に変換する
        /// </summary>
        /// <param name="value">変換元のCM16dSpecularComponentEnum値</param>
        /// <returns>変換したCompareSpecularComponentEnum値</returns>
        private CompareSpecularComponentEnum ConvertToSpecularComponent(CM17dConst.CM17dSpecularComponentEnum value)
        {
            // Any unmapped component is treated as SCI.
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
        /// CM16dSpecularComponentEnum型のSpecularComponentをCompareGeometryEnum型に変換する
        /// </summary>
        /// <param name="value">変換元のCM16dSpecularComponentEnum値</param>
        /// <returns>変換したCompareGeometryEnum値</returns>
        private CompareGeometryEnum ConvertToGeometry(CM17dConst.CM17dSpecularComponentEnum value)
        {
            // Any unmapped component maps to Di8, matching the SCI default of
            // ConvertToSpecularComponent.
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

        /// <summary>
        /// Creates and registers every property in display order, reading its start values from
        /// _measurementCondition. OPACITY is offered only when isUseOpacityAndHaze is true and the
        /// trait type is None or Opacity; SCI_SCE is offered only for None or SpecularComponents.
        /// </summary>
        private void CreatePropertyList(CM16dMeasurementCondition measurementCondition, bool isUseOpacityAndHaze)
        {
            if (isUseOpacityAndHaze)
            {
                // Both modes are offered here.
                if (_type == GroupTraitType.None || _type == GroupTraitType.Opacity)   //測定対象が主条件、その他の場合
                {
                    var modeOptions = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>
                    {
                        _mode_color,
                        _mode_opacity
                    };
                    MeasurementMode = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, modeOptions);
                    MeasurementMode.Editable = GetActualEditable();
                    AddProperty(MeasurementMode);
                }
                else  //測定対象が測色の場合
                {
                    var modeOptions = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>
                    {
                        _mode_color
                    };
                    // The held condition itself is changed, so that its mode has a matching combo
                    // item; callers holding the same condition see COLOR_ONLY afterwards.
                    if (_measurementCondition.MeasurementMode == CM17dConst.CM17dMeasurementModeEnum.OPACITY) //不透明度モードだった場合
                    {
                        _measurementCondition.MeasurementMode = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
                    }

                    MeasurementMode = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, modeOptions);
                    MeasurementMode.Editable = GetActualEditable();
                    AddProperty(MeasurementMode);
                }
            }
            else
            {
                var modeOptions = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>
                    {
                        _mode_color
                    };
                if (_measurementCondition.MeasurementMode == CM17dConst.CM17dMeasurementModeEnum.OPACITY) //不透明度モードだった場合
                {
                    // The same coercion as above, applied when opacity is disabled altogether.
                    _measurementCondition.MeasurementMode = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
                }

                MeasurementMode = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, modeOptions);
                MeasurementMode.Editable = GetActualEditable();
                AddProperty(MeasurementMode);
            }

            // The area is a fixed localized text and is not read from the condition.
            AddProperty(MeasurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T("IDS_COLOR_INFORMATION_MEASUREMENT_AREA_E")));

            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                var spcOptions = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>> 
                {
                    _specularComponent_sci, 
                    _specularComponent_sce, 
                    _specularComponent_sci_sce
                };
                // The specular component starts from the condition's value, with all three options
                // offered.
                SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(_measurementCondition.SpecularComponent, spcOptions, null, 120);
                SpecularComponent.Editable = GetActualEditable();
                AddProperty(SpecularComponent);
            }
            else
            {
                var spcOptions = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>> 
                {
                    _specularComponent_sci, 
                    _specularComponent_sce
                };
                // SCI_SCE is left out for other trait types, so the list offers only SCI and SCE.
                SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(_measurementCondition.SpecularComponent, spcOptions, null, 120);
                SpecularComponent.Editable = GetActualEditable();
                AddProperty(SpecularComponent);
            }

            UvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T("IDS_UVCONDITION_NONE"));
            UvCondition.Editable = GetActualEditable();
            AddProperty(UvCondition);

            // Created empty and filled by SetGeometry below, once SpecularComponent exists to read
            // from.
            Geometry = new ApplicableProperty<WelrevelBindableTextPanel>(string.Empty);
            Geometry.Editable = GetActualEditable();
            AddProperty(Geometry);

            SetGeometry();

            Wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T("IDS_WAVELENGTH_RANGE_360NM_740NM"));
            Wavelength.Editable = GetActualEditable();
            AddProperty(Wavelength);

            // Starts from the condition's value; the constructor assigns it again before
            // subscribing its change handler.
            IsOutputMinus = new ApplicableProperty<bool>(_measurementCondition.IsOutputMinus);
            IsOutputMinus.Editable = GetActualEditable();
            AddProperty(IsOutputMinus);
        }

        /// <summary>
        /// "IsOutputMinus" プロパティ変更時のイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IsOutputMinus_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // ViewModelの変更を発生させる
            RaiseChangeViewModelProperty(1);
        }

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        /// <param name="type"></param>
        /// <param name="mode"></param>
        public CM16dMeasurementConditionViewModel(CM16dMeasurementCondition measurementCondition, bool canUseUvAdjust, ISensor sensor, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None, MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // A null condition throws ArgumentNullException before any property is built.
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            _type = type;
            // Any sensor that is not a CM16dCore leaves _sensor null.
            _sensor = sensor as CM16dCore;
            _mode = mode;
            
            this.MessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // The properties must exist before the handlers below are attached to them.
            CreatePropertyList(_measurementCondition, isUseOpacityAndHaze);
            // Handlers are attached after creation, so that building the properties does not
            // trigger geometry or option updates.
            this.SpecularComponent.PropertyChanged += SpecularComponent_PropertyChanged;
            this.MeasurementMode.PropertyChanged += MeasurementMode_PropertyChanged;

            //UI上で切り替えできない代わりに、条件設定で変更できるプロパティの初期化
            this.IsOutputMinus.Value = measurementCondition.IsOutputMinus;

            // プロパティ変更時のイベントを登録
            this.IsOutputMinus.PropertyChanged += IsOutputMinus_PropertyChanged;

            // Filters the specular options for the current mode, e.g. it removes SCI_SCE when the
            // mode is OPACITY. A changed selection then fires the handler above.
            SetSpecularComponent();
            // Called again because SetSpecularComponent raises no handler when the selection stays
            // the same.
            SetGeometry();
        }
        
        /// <summary>
        /// 測定条件編集用コンストラクタ(既存)
        /// </summary>
        /// <param name="measurementCondition"></param>
        /// <param name="analyzer"></param>
        /// <param name="editItems"></param>
        /// <param name="sensor"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        /// <param name="type"></param>
        public CM16dMeasurementConditionViewModel(CM16dMeasurementCondition measurementCondition, MeasuredDataAnalyzer analyzer, bool[] editItems, bool canUseUvAdjust, ISensor sensor, bool isUseOpacityAndHaze = true, GroupTraitType type = GroupTraitType.None)
        {
            // Same null rule as the main constructor. _mode is not assigned here, so it keeps its
            // default.
            _measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            _type = type;
            _sensor = sensor as CM16dCore;

            MessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // Builds only the mode, area, specular and UV properties; geometry and wavelength are
            // not created on this path.
            CreatePropertyListForEditMeasurementCondition(analyzer, isUseOpacityAndHaze, editItems);
            // Created from the condition but not registered through AddProperty.
            IsOutputMinus = new ApplicableProperty<bool>(_measurementCondition.IsOutputMinus);

            if (_sensor != null)
            {
                // With a CM16dCore sensor, the analyzer-based specular options are replaced by the
                // standard list from SetSpecularComponent.
                SetSpecularComponent();
            }
        }

        /// <summary>
        /// 測定条件編集用コンストラクタ(ライブ測定の開始を試行時に表示する)
        /// </summary>
        /// <param name="analyzer"></param>
        /// <param name="isUseOpacityAndHaze"></param>
        /// <param name="editItems"></param>
        private void CreatePropertyListForEditMeasurementCondition(MeasuredDataAnalyzer analyzer, bool isUseOpacityAndHaze, bool[] editItems)
        {
            //測定対象条件に応じて、コンポーネントで指定できるプロパティを変更する。
            var modeOptions = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dMeasurementModeEnum>>();
            // Mode options follow the same rules as CreatePropertyList: OPACITY only with the
            // opacity flag and a trait type of None or Opacity.
            if (isUseOpacityAndHaze)
            {
                if (_type == GroupTraitType.None || _type == GroupTraitType.Opacity)    //測定対象が主条件、その他の場合
                {
                    modeOptions.Add(_mode_color);
                    modeOptions.Add(_mode_opacity);
                }
                else     //測定対象が測色の場合
                {
                    modeOptions.Add(_mode_color);
                }
            }
            else
            {
                modeOptions.Add(_mode_color);
            }

            // Example: a condition in OPACITY mode with trait type SpecularComponents gets only
            // COLOR_ONLY offered, so the held condition is reset to COLOR_ONLY.
            if (!modeOptions.Select(x => x.Value).Contains(_measurementCondition.MeasurementMode)) //指定されている限界足るモードが、変更対象条件で使用できない場合
            {
                _measurementCondition.MeasurementMode = CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;
            }
            MeasurementMode = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dMeasurementModeEnum>(_measurementCondition.MeasurementMode, modeOptions)
            {
                Editable = GetActualEditable()
            };
            AddProperty(MeasurementMode);

            // Overwrites the initializer, so on this path the mode is always shown read-only.
            MeasurementMode.Editable = GetActualEditable(false);
            AddProperty(MeasurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T("IDS_COLOR_INFORMATION_MEASUREMENT_AREA_E")));

            var specularComponentOptions = new ObservableCollection<WelrevelComboBoxItem<CM17dConst.CM17dSpecularComponentEnum>>();

            //測定対象が主条件または測色条件かつ、測定ポートにセットされている整列されたグループに異なるコンポーネントのバンクが混在している場合
            //SCIとSCEの両方を使用できるように"SCI_SCE"コンポーネントを受け付ける
            if ((_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
                && analyzer.GetBankCount() == 2)
            {
                // When the trait type is None or SpecularComponents and the analyzer reports two
                // banks, SCI_SCE is the only option; otherwise SCI and SCE are offered.
                specularComponentOptions.Add(_specularComponent_sci_sce);
            }
            else
            {
                specularComponentOptions.Add(_specularComponent_sci);
                specularComponentOptions.Add(_specularComponent_sce);
            }

            SpecularComponent = new ApplicableWelrevelComboBoxProperty<CM17dConst.CM17dSpecularComponentEnum>(_measurementCondition.SpecularComponent, specularComponentOptions, null, 120)
            {
                Editable = GetActualEditable()
            };
            AddProperty(SpecularComponent);

            // The component is passed to the analyzer as its int value. When the analyzer treats
            // it as none, the first available option is selected; otherwise the stored value stays
            // and editItems[1] decides whether it can be edited.
            if(analyzer.IsNoneValue((int)_measurementCondition.SpecularComponent))
            {
                //編集対象の測定条件を現在ポートにセットされたグループに適用できようにする
                SpecularComponent.Value = specularComponentOptions.FirstOrDefault();
            }
            else
            {
                // editItems must hold at least two entries when this branch runs.
                SpecularComponent.Editable = GetActualEditable(editItems[1]);
            }

            UvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T("IDS_UVCONDITION_NONE"))
            {
                Editable = GetActualEditable()
            };
            AddProperty(UvCondition);

            // The UV property is marked modified right after it is registered.
            UvCondition.SetModified();
        }
        #endregion コンストラクタ
    }
}
