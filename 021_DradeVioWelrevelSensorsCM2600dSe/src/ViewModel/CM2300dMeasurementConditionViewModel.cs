/*
 * Presents a CM2300dMeasurementCondition as a set of applicable properties for a settings screen
 * and writes the user's choices back into it. The constructor stores the condition, type and mode,
 * then CreatePropertyList builds combo box properties for measurement area and specular component
 * and read-only text panels for geometry and wavelength. Only after that does it subscribe to
 * SpecularComponent changes, so the geometry text follows the chosen specular component.
 * GetMeasurementCondition and GetMeasurementConditionDeepCloned copy the two combo values into the
 * held condition or into a clone of it. GetCompareItemList and CompareMeasurementConditionItem
 * derive the same four comparison values, and the second one sets the IsDiscord flags that the
 * category attributes refer to by name.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Text;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dConst;
using static DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.CM2600dIds;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel
{
    /// <summary>
    /// 測定条件View Model
    /// </summary>
    public class CM2300dMeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel
    {
        /// <summary>
        /// 測定条件データ
        /// </summary>
        private CM2300dMeasurementCondition _measurementCondition;
        /// <summary>
        /// GroupTraitType
        /// </summary>
        private readonly GroupTraitType _type;
        /// <summary>
        /// MeasurementAreaの差異判定結果
        /// </summary>
        private bool _isDiscordMeasurementArea;

        /// <summary>
        /// Measurement Area
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA", "IsDiscordMeasurementArea")]
        public ApplicableWelrevelComboBoxProperty<CM2600dMeasurementAreaEnum> MeasurementArea { get; private set; }

        /// <summary>
        /// SpecularComponentの差異判定結果
        /// </summary>
        private bool _isDiscordSpecularComponent;

        /// <summary>
        /// Specular Component
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT", "IsDiscordSpecularComponent")]
        public ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum> SpecularComponent { get; private set; }

        /// <summary>
        /// Geometryの差異判定結果
        /// </summary>
        private bool _isDiscordGeometry;

        /// <summary>
        /// Geometry
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_SENSORS_PLUGIN_CM2600D_GEOMETRY", "IsDiscordGeometry")]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }

        /// <summary>
        /// Wavelengthの差異判定結果
        /// </summary>
        private bool _isDiscordWavelengthRange;

        /// <summary>
        /// Wavelength Range
        /// </summary>
        [WelrevelCategory("", "", "", "", "IDS_DATA_PROPERTY_WAVELENGTH_RANGE", "IsDiscordWavelengthRange")]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }

        /// <summary>
        /// MeasurementAreaの差異判定結果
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
                // SetProperty is given the name as a literal. That literal must stay equal to the
                // last string in the WelrevelCategory attribute on MeasurementArea, which refers
                // to this flag by name, so renaming one means renaming the other.
                this.SetProperty(ref _isDiscordMeasurementArea, value, "IsDiscordMeasurementArea");
            }
        }

        /// <summary>
        /// SpecularComponentの差異判定結果
        /// </summary>
        [WelrevelIgnoreProperty]
        public bool IsDiscordSpecularComponent
        {
            get
            {
                return this._isDiscordSpecularComponent;
            }
            private set
            {
                // The literal must match the flag name given in the SpecularComponent property's
                // WelrevelCategory attribute.
                this.SetProperty(ref _isDiscordSpecularComponent, value, "IsDiscordSpecularComponent");
            }
        }

        /// <summary>
        /// Geometryの差異判定結果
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
                // The literal must match the flag name given in the Geometry property's
                // WelrevelCategory attribute.
                this.SetProperty(ref _isDiscordGeometry, value, "IsDiscordGeometry");
            }
        }

        /// <summary>
        /// Wavelengthの差異判定結果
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
                // The literal must match the flag name in the Wavelength property's attribute,
                // which is IsDiscordWavelengthRange and not a name built from "Wavelength".
                this.SetProperty(ref _isDiscordWavelengthRange, value, "IsDiscordWavelengthRange");
            }
        }


        /// <summary>
        /// 差異判定用項目
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems;

        /// <summary>
        /// モード
        /// </summary>
        private MeasurementConditionSettingMode _mode;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CM2300dMeasurementConditionViewModel(CM2300dMeasurementCondition measurementCondition,
                                                    bool isUseOpacityAndHaze = true,
                                                    GroupTraitType type = GroupTraitType.None,
                                                    MeasurementConditionSettingMode mode = MeasurementConditionSettingMode.Full)
        {
            // Fixes which discord flags CompareMeasurementConditionItem refreshes, and in what
            // order. An item left out of this list keeps its previous flag value, which starts as
            // false.
            _compareItems = new List<CompareItemEnum>()
                        {
                            CompareItemEnum.MeasurementArea,
                            CompareItemEnum.SpecularComponent,
                            CompareItemEnum.Geometry,
                            CompareItemEnum.WavelengthRange
                        };
            // A null condition throws here, before any property is built, so every later member
            // can read _measurementCondition without a null check.
            this._measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            // _mode and _type must be assigned before CreatePropertyList runs. It reads _type to
            // choose the specular component options and reads _mode through GetActualEditable.
            _mode = mode;
            _type = type;


            // Assigns MeasurementArea, SpecularComponent, Geometry and Wavelength; none of them is
            // set before this call.
            CreatePropertyList(_measurementCondition);

            // Subscribing after CreatePropertyList means SpecularComponent is no longer null here.
            // The initial geometry text is set inside CreatePropertyList instead of by this
            // handler.
            SpecularComponent.PropertyChanged += SpecularComponent_PropertyChanged;
        }

        /// <summary>
        /// 測定条件データを取得する
        /// </summary>
        /// <returns></returns>
        public IMeasurementCondition GetMeasurementCondition()
        {
            // Writes the on-screen choices into the held condition object itself, so the caller
            // gets the same instance this view model keeps. Geometry and wavelength are
            // display-only and are not written back.
            _measurementCondition.MeasurementArea = MeasurementArea.Value.Value;
            _measurementCondition.SpecularComponent = SpecularComponent.Value.Value;
            return _measurementCondition;
        }

        /// <summary>
        /// 測定条件データの深いクローンを取得する
        /// </summary>
        /// <returns></returns>
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            // Works like GetMeasurementCondition, but the two combo values go into the clone,
            // which leaves the held condition unchanged.
            var retCondition = _measurementCondition.DeepClone();
            retCondition.MeasurementArea = MeasurementArea.Value.Value;
            retCondition.SpecularComponent = SpecularComponent.Value.Value;
            return retCondition;
        }

        /// <summary>
        /// 測定条件データを設定する
        /// </summary>
        /// <param name="condition"></param>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // The pattern match fails for null as well as for any other condition type, so both
            // cases end in the InvalidCastException.
            if (!(condition is CM2300dMeasurementCondition cond))
            {
                throw new InvalidCastException("0x2310:条件設定異常");
            }

            // Only the two combo properties are updated. The held _measurementCondition keeps its
            // old values until GetMeasurementCondition copies them back.
            MeasurementArea.ChangeValue(cond.MeasurementArea);
            SpecularComponent.ChangeValue(cond.SpecularComponent);
        }

        /// <summary>
        /// 画面が持つプロパティーの値から測定条件の初期化を行う
        /// </summary>
        /// <returns>なし</returns>
        private void CreatePropertyList(CM2300dMeasurementCondition settingsData)
        {
            // The measurement area list holds a single entry, so MAV is the only choice the combo
            // box offers.
            var measurementAreaList = new ObservableCollection<WelrevelComboBoxItem<CM2600dMeasurementAreaEnum>>()
            {
                new WelrevelComboBoxItem<CM2600dMeasurementAreaEnum>(CM2600dMeasurementAreaEnum.MAV,TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsMeasurementAreaMAV))
            };

            // Starts from the condition's stored area. Editability comes from GetActualEditable,
            // so in QCTemplateLimit mode every property built in this method is read-only.
            var measurementAreaProp = new ApplicableWelrevelComboBoxProperty<CM2600dMeasurementAreaEnum>(settingsData.MeasurementArea, measurementAreaList, null, AreaSizeConst.M031) { Editable = GetActualEditable() };

            MeasurementArea = measurementAreaProp;
            AddProperty(measurementAreaProp);

            ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>> specularComponentList = null;
            // Only GroupTraitType.None and SpecularComponents get the combined SCI_SCE choice.
            // Every other trait type is limited to SCI and SCE.
            if (_type == GroupTraitType.None || _type == GroupTraitType.SpecularComponents)
            {
                specularComponentList = new ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>>()
                    {
                        new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCI,TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsSpecularComponentSCI)),
                        new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCE,TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsSpecularComponentSCE)),
                        new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCI_SCE,TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsSpecularComponentSCISCE))
                    };

                var specularComponentProp = new ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum>(settingsData.SpecularComponent, specularComponentList, null, AreaSizeConst.M031) { Editable = GetActualEditable() };

                SpecularComponent = specularComponentProp;
                AddProperty(specularComponentProp);
            }
            else
            {
                // Same construction as the branch above, with the SCI_SCE item left out.
                specularComponentList = new ObservableCollection<WelrevelComboBoxItem<CM2600dSpecularComponentEnum>>()
                    {
                        new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCI,TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsSpecularComponentSCI)),
                        new WelrevelComboBoxItem<CM2600dSpecularComponentEnum>(CM2600dSpecularComponentEnum.SCE,TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsSpecularComponentSCE))
                    };

                var specularComponentProp = new ApplicableWelrevelComboBoxProperty<CM2600dSpecularComponentEnum>(settingsData.SpecularComponent, specularComponentList, null, AreaSizeConst.M031) { Editable = GetActualEditable() };

                SpecularComponent = specularComponentProp;
                AddProperty(specularComponentProp);
            }


            // Geometry is display text derived from the specular component. It starts as an empty
            // string until SetGeometry fills it.
            var geometryProp = new ApplicableProperty<WelrevelBindableTextPanel>(new WelrevelBindableTextPanel(string.Empty))
            {
                Editable = GetActualEditable()
            };

            Geometry = geometryProp;
            AddProperty(geometryProp);
            // Must come after Geometry is assigned, because SetGeometry writes through Geometry.
            // It reads the stored condition's specular component because the change handler is not
            // subscribed yet.
            SetGeometry(_measurementCondition.SpecularComponent);

            // The wavelength text is one fixed localized string, and nothing in this class changes
            // it afterwards.
            var wavelengthProp = new ApplicableProperty<WelrevelBindableTextPanel>(new WelrevelBindableTextPanel(TheGlobalization.Default.T(IDSSensorsPluginCM2600DCommonOver700to780Wavelength)))
            {
                Editable = GetActualEditable()
            };

            Wavelength = wavelengthProp;
            AddProperty(wavelengthProp);


        }

        private void SpecularComponent_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            // Runs for every PropertyChanged raised by SpecularComponent, whatever the property
            // name, and recomputes the geometry text from the current selection.
            SetGeometry(SpecularComponent.Value.Value);
        }

        /// <summary>
        /// Maps each of the three specular component values to its own localized geometry text. Any
        /// other value leaves the current text as it is, which at construction is the empty initial
        /// text.
        /// </summary>
        private void SetGeometry(CM2600dSpecularComponentEnum spec)
        {
            if (spec == CM2600dSpecularComponentEnum.SCI)
            {
                Geometry.Value.Value = TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsGeometry30deg);
            }
            else if (spec == CM2600dSpecularComponentEnum.SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsGeometry85deg);
            }
            else if (spec == CM2600dSpecularComponentEnum.SCI_SCE)
            {
                Geometry.Value.Value = TheGlobalization.Default.T(IDSSensorsPluginCM2600DMeasurementSettingsGeometryBoth);
            }
        }

        /// <summary>
        /// Translates the device enum into the shared comparison enum one to one; for example, SCE
        /// gives CompareSpecularComponentEnum.SCE.
        /// </summary>
        private CompareSpecularComponentEnum ConvertToSpecularComponent(CM2600dSpecularComponentEnum value)
        {
            switch (value)
            {
                case CM2600dSpecularComponentEnum.SCI_SCE:
                    return CompareSpecularComponentEnum.SCI_SCE;
                case CM2600dSpecularComponentEnum.SCI:
                    return CompareSpecularComponentEnum.SCI;
                case CM2600dSpecularComponentEnum.SCE:
                    return CompareSpecularComponentEnum.SCE;
                default:
                    return CompareSpecularComponentEnum.SCI;  //仕様上、SCIを他の指定容認するため、デフォルト値とする。
            }
        }

        /// <summary>
        /// Derives the comparison geometry from the specular component: SCI gives Di8, SCE gives
        /// De8 and SCI_SCE gives Di8_De8. Geometry is therefore never compared independently of the
        /// specular selection.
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
                    return CompareGeometryEnum.Di8;       //仕様上、DSCIを他の指定容認するため、デフォルト値とする。
            }
        }

        /// <summary>
        /// Suspend
        /// </summary>
        public override void Suspend()
        {
            // Does nothing; this view model keeps no state that would need pausing.
            return;
        }

        /// <summary>
        /// 現在の測定条件から比較用の結果セットを返却する
        /// </summary>
        /// <returns>忠実度の比較結果セット</returns>
        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            // Builds four entries in the same order as _compareItems.
            var c = new CompareMeasurementConditionCollection();
            // The area is always reported as _8mm, whatever the MeasurementArea combo holds.
            c.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementArea, Libs.Core.Property.MeasurementAreaEnum._8mm));
            // Specular component and geometry both come from the current combo selection, not from
            // the held condition. On-screen choices that have not been written back are therefore
            // already reflected here.
            c.Add(new CompareMeasurementCondition(CompareItemEnum.SpecularComponent, ConvertToSpecularComponent(SpecularComponent.Value.Value)));
            c.Add(new CompareMeasurementCondition(CompareItemEnum.Geometry, ConvertToGeometry(SpecularComponent.Value.Value)));
            // The wavelength range is always reported as From360_To740.
            c.Add(new CompareMeasurementCondition(CompareItemEnum.WavelengthRange, CompareWavelengthRangeEnum.From360_To740));      
            return c;
        }

        /// <summary>
        /// 差異判定結果を更新する
        /// </summary>
        /// <param name="targetItemList">比較結果の忠実度</param>
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // Each case passes the same value that GetCompareItemList reports for that item. The
            // two methods must change together, or the flags and the reported set will disagree.
            foreach(var item in _compareItems) {
                switch (item) {
                    case CompareItemEnum.MeasurementArea:
                        IsDiscordMeasurementArea = targetItemList.IsDiscordItem(item, Libs.Core.Property.MeasurementAreaEnum._8mm);
                        break;
                    case CompareItemEnum.SpecularComponent:
                        // Uses the selection current at the time of this call. The flags are not
                        // refreshed automatically when the user later changes the specular
                        // component.
                        IsDiscordSpecularComponent = targetItemList.IsDiscordItem(item, ConvertToSpecularComponent(SpecularComponent.Value.Value));
                        break;
                    case CompareItemEnum.Geometry:
                        IsDiscordGeometry = targetItemList.IsDiscordItem(item, ConvertToGeometry(SpecularComponent.Value.Value));
                        break ;
                    case CompareItemEnum.WavelengthRange:
                        IsDiscordWavelengthRange = targetItemList.IsDiscordItem(item, CompareWavelengthRangeEnum.From360_To740);
                        break;
                }
            }          
        }

        /// <summary>
        /// 帳票に出力可能な測定条件を文字列で返却する。
        /// 値が存在するプロパティのみ出力する
        /// </summary>
        /// <returns>帳票に出力可能な測定条件</returns>
        public string GetSaveMeasurementConditionToolTipString()
        {
            var sb = new StringBuilder();
            WelrevelCategoryAttribute att = null;
            var measurementVal = string.Empty;
            // Walks the public properties by reflection, but only SpecularComponent and
            // MeasurementArea produce output. The order of the lines follows the order in which
            // GetProperties returns the properties.
            foreach (var prop in GetType().GetProperties())
            {
                // The category attribute's Name supplies the label of each output line.
                att = Attribute.GetCustomAttribute(prop, typeof(WelrevelCategoryAttribute)) as WelrevelCategoryAttribute;
                switch (prop.Name)
                {
                    case "SpecularComponent":
                        measurementVal = SpecularComponent.Value.DispString;
                        break;
                    case "MeasurementArea":
                        measurementVal = MeasurementArea.Value.DispString;
                        break;
                    default:
                        // Every other property jumps to the next one, so measurementVal is always
                        // freshly assigned before the check below reads it.
                        continue;
                }
                // A property is skipped when it has no WelrevelCategoryAttribute or when its display
                // string is empty.
                if (att != null && !string.IsNullOrEmpty(measurementVal))
                {
                    // The localized format receives the attribute name as argument 0 and the
                    // display string as argument 1, and each qualifying property becomes one line.
                    sb.AppendLine(string.Format(TheGlobalization.Default.T("0x8190:M00{0}:"), att.Name, measurementVal));
                }
            }

            // Returns an empty string when neither property yields a line.
            return sb.ToString();
        }

        /// <summary>
        /// 渡された測定条件を、現在の画面に設定可能かを判定する
        /// </summary>
        /// <param name="condition"></param>
        /// <returns></returns>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause) {
            // Any CM2300dMeasurementCondition can be applied, while null or any other type cannot.
            // The cause is NoConfigurableItem on both branches, so callers must go by the return
            // value.
            if(condition is CM2300dMeasurementCondition) {
                cause = CannotApplyCause.NoConfigurableItem;
                return true;
            } else {
                cause = CannotApplyCause.NoConfigurableItem;
                return false;
            }
        }

        /// <summary>
        /// 実際に編集が可能かどうかを返却する
        /// </summary>
        /// <param name="flag">初期値true</param>
        /// <returns>実際に編集が可能かどうか</returns>
        private bool GetActualEditable(bool flag = true) {
            // QCTemplateLimit overrides the flag and locks editing. In every other mode the flag
            // passes through, and each call in this class uses the default true.
            if(_mode == MeasurementConditionSettingMode.QCTemplateLimit) {
                return false;
            }
            return flag;
        }

    }
}
