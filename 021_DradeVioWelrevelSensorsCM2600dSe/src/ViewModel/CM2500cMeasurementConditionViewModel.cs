/*
 * Presents a measurement-condition settings panel in which only the measurement mode (reflectance,
 * optionally opacity) can be chosen; specular component, area, UV, geometry and wavelength are
 * shown as fixed text rows. The constructor keeps the passed condition object and builds the
 * property rows from it, and the getters later write the combo selection back into that object (or
 * a deep clone) together with a fixed MAV area. For comparison, GetCompareItemList reports the
 * current mode plus constant values, and CompareMeasurementConditionItem checks the same values
 * against a target collection to set the IsDiscord flags that each row's category attribute names.
 * Every row is made read-only when the setting mode is QCTemplateLimit.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Reflection;
using System.Text;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.ViewModel
{
    public class CM2500cMeasurementConditionViewModel : ApplicableBase, IMeasurementConditionControlViewModel
    {
        #region フィールド

        /// <summary>
        /// Both combo items are static and shared by every instance, so their display text is
        /// looked up once, when the class is first initialized.
        /// </summary>
        private static readonly WelrevelComboBoxItem<CM2600dConst.CM2600dMeasCondModeEnum> _measurementTypeReflectance = new WelrevelComboBoxItem<CM2600dConst.CM2600dMeasCondModeEnum>(CM2600dConst.CM2600dMeasCondModeEnum.Reflectance, TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASCOND_MODE_REFLECTANCE));
        private static readonly WelrevelComboBoxItem<CM2600dConst.CM2600dMeasCondModeEnum> _measurementTypeOpacity = new WelrevelComboBoxItem<CM2600dConst.CM2600dMeasCondModeEnum>(CM2600dConst.CM2600dMeasCondModeEnum.OPACITY, TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASCOND_MODE_OPACITY));

        private CM2500cMeasurementCondition _measurementCondition;

        private MeasurementConditionSettingMode _mode;

        private bool _isDiscordMeasCondMode;

        private bool _isDiscordMeasurementArea;

        private bool _isDiscordSpecularComponent;

        private bool _isDiscordUvCondition;

        private bool _isDiscordGeometry;

        private bool _isDiscordWavelengthRange;

        /// <summary>
        /// Fixes which items CompareMeasurementConditionItem evaluates and in what order; an item
        /// not listed here leaves its IsDiscord flag untouched.
        /// </summary>
        private readonly List<CompareItemEnum> _compareItems = new List<CompareItemEnum>
        {
            CompareItemEnum.MeasurementMode,
            CompareItemEnum.MeasurementArea,
            CompareItemEnum.SpecularComponent,
            CompareItemEnum.UvCondition,
            CompareItemEnum.Geometry,
            CompareItemEnum.WavelengthRange,
        };

        #endregion

        #region コンストラクタ

        public CM2500cMeasurementConditionViewModel(CM2500cMeasurementCondition measurementCondition, bool isUseOpacityAndHaze = true, MeasurementConditionSettingMode mode = default(MeasurementConditionSettingMode))
        {
            // Null is rejected before CreatePropertyList runs, because that method reads the
            // stored condition directly.
            this._measurementCondition = measurementCondition ?? throw new ArgumentNullException();
            // Must be assigned before CreatePropertyList, since GetActualEditable reads _mode
            // while each row is being built.
            this._mode = mode;
            this.CreatePropertyList(this._measurementCondition, isUseOpacityAndHaze);
        }

        #endregion

        #region IMeasurementConditionViewModelインターフェース実装

        /// <inheritdoc/>
        public IMeasurementCondition GetMeasurementCondition()
        {
            // Writes into and returns the same instance the view model holds, so the caller shares
            // it; the area is always forced to MAV and the mode comes from the selected combo
            // item, whatever they held before.
            this._measurementCondition.MeasurementArea = CM2600dConst.CM2600dMeasurementAreaEnum.MAV;
            this._measurementCondition.MeasCondMode = this.MeasCondMode.Value.Value;

            return this._measurementCondition;
        }

        /// <inheritdoc/>
        public IMeasurementCondition GetMeasurementConditionDeepCloned()
        {
            // Works on a deep clone, so the held condition is left unchanged and the caller gets
            // an independent object carrying the same forced area and current mode.
            CM2500cMeasurementCondition condition = this._measurementCondition.DeepClone();
            condition.MeasurementArea = CM2600dConst.CM2600dMeasurementAreaEnum.MAV;
            condition.MeasCondMode = this.MeasCondMode.Value.Value;

            return condition;
        }

        /// <inheritdoc/>
        public void SetMeasurementCondition(IMeasurementCondition condition)
        {
            // A null or differently typed condition fails the pattern match and throws; only the
            // mode is taken from a matching one and pushed into the combo, and the stored
            // condition picks it up on the next GetMeasurementCondition call.
            if (!(condition is CM2500cMeasurementCondition newCondition))
            {
                throw new InvalidCastException(nameof(condition));
            }

            // プロパティ取得
            this.MeasCondMode.ChangeValue(newCondition.MeasCondMode);
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 反射・透過色
        /// </summary>
        [WelrevelCategory(
            "",
            "",
            "",
            "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASCOND_MODE,
            nameof(IsDiscordMeasCondMode))]
        public ApplicableWelrevelComboBoxProperty<CM2600dConst.CM2600dMeasCondModeEnum> MeasCondMode { get; private set; }

        /// <summary>
        /// 測定エリア
        /// </summary>
        [WelrevelCategory(
            "",
            "",
            "",
            "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_MEASUREMENT_AREA,
            nameof(IsDiscordMeasurementArea))]
        public ApplicableProperty<WelrevelBindableTextPanel> MeasurementArea { get; private set; }

        /// <summary>
        /// 正反射
        /// </summary>
        [WelrevelCategory(
            "",
            "",
            "",
            "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT,
            nameof(IsDiscordSpecularComponent))]
        public ApplicableProperty<WelrevelBindableTextPanel> SpecularComponent { get; private set; }

        /// <summary>
        /// UV条件
        /// </summary>
        [WelrevelCategory(
            "",
            "",
            "",
            "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_UV_CONDITION,
            nameof(IsDiscordUvCondition))]
        public ApplicableProperty<WelrevelBindableTextPanel> UvCondition { get; private set; }

        /// <summary>
        /// ジオメトリ
        /// </summary>
        [WelrevelCategory(
            "",
            "",
            "",
            "",
            CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_GEOMETRY,
            nameof(IsDiscordGeometry))]
        public ApplicableProperty<WelrevelBindableTextPanel> Geometry { get; private set; }

        /// <summary>
        /// 波長域
        /// </summary>
        [WelrevelCategory(
            "",
            "",
            "",
            "",
            CM2600dIds.IDS_DATA_PROPERTY_WAVELENGTH_RANGE,
            nameof(IsDiscordWavelengthRange))]
        public ApplicableProperty<WelrevelBindableTextPanel> Wavelength { get; private set; }

        /// <summary>
        /// 比較対象の測定モードと異なるかどうか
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
                // The setter is private, so only CompareMeasurementConditionItem changes this
                // flag, going through SetProperty under the flag's own name; the same holds for
                // the other five flags below.
                this.SetProperty(ref this._isDiscordMeasCondMode, value, nameof(IsDiscordMeasCondMode));
            }
        }

        /// <summary>
        /// 比較対象の測定エリアと異なるかどうか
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
                this.SetProperty(ref this._isDiscordMeasurementArea, value, nameof(IsDiscordMeasurementArea));
            }
        }

        /// <summary>
        /// 比較対象の正反射と異なるかどうか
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
                this.SetProperty(ref this._isDiscordSpecularComponent, value, nameof(IsDiscordSpecularComponent));
            }
        }

        /// <summary>
        /// 比較対象のUV条件と異なるかどうか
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
                this.SetProperty(ref this._isDiscordUvCondition, value, nameof(IsDiscordUvCondition));
            }
        }

        /// <summary>
        /// 比較対象のジオメトリと異なるかどうか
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
                this.SetProperty(ref this._isDiscordGeometry, value, nameof(IsDiscordGeometry));
            }
        }

        /// <summary>
        /// 比較対象の波長域と異なるかどうか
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
                this.SetProperty(ref this._isDiscordWavelengthRange, value, nameof(IsDiscordWavelengthRange));
            }
        }

        #endregion

        #region パブリック関数

        /// <inheritdoc/>
        public override void Suspend()
        {
            // このプラグインには利用できる機能はありません。
        }

        /// <inheritdoc/>
        public CompareMeasurementConditionCollection GetCompareItemList()
        {
            // The values added here must stay identical to the constants used in
            // CompareMeasurementConditionItem so both sides of a comparison describe this sensor
            // alike; e.g. with Reflectance selected the list is REFLECTANCE, 6mm, SCI, [Full],
            // Di0_De0, 400–700.
            var list = new CompareMeasurementConditionCollection();

            // プロパティ取得
            CompareMeasurementModeEnum mode = this.ConvertToMeasCondMode((CM2600dConst.CM2600dMeasCondModeEnum)this.MeasCondMode.Value.Value);
            list.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementMode, mode));

            // Everything after the mode is constant because those rows are fixed text panels that
            // the user cannot change.
            list.Add(new CompareMeasurementCondition(CompareItemEnum.MeasurementArea, MeasurementAreaEnum._6mm));
            list.Add(new CompareMeasurementCondition(CompareItemEnum.SpecularComponent, CompareSpecularComponentEnum.SCI));
            list.Add(new CompareMeasurementCondition(CompareItemEnum.UvCondition, new List<UvConditionEnum>() { UvConditionEnum.Full }));
            list.Add(new CompareMeasurementCondition(CompareItemEnum.Geometry, CompareGeometryEnum.Di0_De0));
            list.Add(new CompareMeasurementCondition(CompareItemEnum.WavelengthRange, CompareWavelengthRangeEnum.From400_To700));

            return list;
        }

        /// <inheritdoc/>
        public void CompareMeasurementConditionItem(CompareMeasurementConditionCollection targetItemList)
        {
            // Each listed item sets exactly one flag from IsDiscordItem; e.g. if the target holds
            // OPACITY while the combo shows Reflectance, the mode converts to REFLECTANCE and
            // IsDiscordMeasCondMode becomes true, while the fixed items depend only on the
            // target's values.
            foreach (CompareItemEnum item in this._compareItems)
            {
                switch (item)
                {
                    // プロパティ取得
                    case CompareItemEnum.MeasurementMode:
                        // The selected mode goes through the same conversion used by
                        // GetCompareItemList, so both report the same value.
                        this.IsDiscordMeasCondMode = targetItemList.IsDiscordItem(item, this.ConvertToMeasCondMode((CM2600dConst.CM2600dMeasCondModeEnum)this.MeasCondMode.Value.Value));
                        break;

                    // 以下固定値
                    case CompareItemEnum.MeasurementArea:
                        this.IsDiscordMeasurementArea = targetItemList.IsDiscordItem(item, MeasurementAreaEnum._6mm);
                        break;
                    case CompareItemEnum.SpecularComponent:
                        this.IsDiscordSpecularComponent = targetItemList.IsDiscordItem(item, CompareSpecularComponentEnum.SCI);
                        break;
                    case CompareItemEnum.UvCondition:
                        // A fresh one-element list is built on every call, matching the shape
                        // GetCompareItemList adds for the UV item.
                        this.IsDiscordUvCondition = targetItemList.IsDiscordItem(item, new List<UvConditionEnum>() { UvConditionEnum.Full });
                        break;
                    case CompareItemEnum.Geometry:
                        this.IsDiscordGeometry = targetItemList.IsDiscordItem(item, CompareGeometryEnum.Di0_De0);
                        break;
                    case CompareItemEnum.WavelengthRange:
                        this.IsDiscordWavelengthRange = targetItemList.IsDiscordItem(item, CompareWavelengthRangeEnum.From400_To700);
                        break;
                    default:
                        // Only reachable for an item not handled above; continue moves to the next
                        // item just as break would.
                        continue;
                }
            }
        }

        /// <inheritdoc/>
        public string GetSaveMeasurementConditionToolTipString()
        {
            var backStageText = new StringBuilder();
            WelrevelCategoryAttribute categoryAttrb = null;
            string toolTipValue = string.Empty;
            // Reflection walks the public properties, but only MeasCondMode adds text, so the
            // result holds at most one line.
            PropertyInfo[] infos = this.GetType().GetProperties();

            foreach (PropertyInfo info in infos)
            {
                // The attribute is read for every property but only used for MeasCondMode; the
                // IsDiscord flags carry none, so it is null for them.
                categoryAttrb = Attribute.GetCustomAttribute(info, typeof(WelrevelCategoryAttribute)) as WelrevelCategoryAttribute;

                // プロパティ取得
                if (info.Name == nameof(this.MeasCondMode))
                {
                    toolTipValue = this.MeasCondMode.Value.DispString;

                    // When the selected item's display string is empty the line is skipped and an
                    // empty string is returned.
                    if (categoryAttrb != null && !string.IsNullOrEmpty(toolTipValue))
                    {
                        // The localized format string is filled with the attribute's Name and the
                        // selected mode's display text.
                        backStageText.AppendLine($"{string.Format(TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_BACKSTAGE_MEASUREMENT_CONDITION), categoryAttrb.Name, toolTipValue)}");
                    }
                }
            }

            return backStageText.ToString();
        }

        #endregion

        #region プライベート関数

        /// <summary>
        /// プロパティリスト生成
        /// </summary>
        /// <param name="settingsData">測定条件</param>
        /// <param name="isUseOpacityAndHaze">不透明度・ヘイズ使用の有無</param>
        private void CreatePropertyList(CM2500cMeasurementCondition settingsData, bool isUseOpacityAndHaze)
        {
            // 測定モード
            if (isUseOpacityAndHaze)
            {
                // Opacity is offered only when the caller allows opacity and haze.
                ObservableCollection<WelrevelComboBoxItem<CM2600dConst.CM2600dMeasCondModeEnum>> measurementModeItems = new ObservableCollection<WelrevelComboBoxItem<CM2600dConst.CM2600dMeasCondModeEnum>> { _measurementTypeReflectance, _measurementTypeOpacity };
                this.MeasCondMode = new ApplicableWelrevelComboBoxProperty<CM2600dConst.CM2600dMeasCondModeEnum>(settingsData.MeasCondMode, measurementModeItems)
                {
                    Editable = this.GetActualEditable(),
                };
                this.AddProperty(this.MeasCondMode);
            }
            else
            {
                // 不透明度・ヘイズが選択されていた場合、透過・反射に変更する
                ObservableCollection<WelrevelComboBoxItem<CM2600dConst.CM2600dMeasCondModeEnum>> measurementModeItems = new ObservableCollection<WelrevelComboBoxItem<CM2600dConst.CM2600dMeasCondModeEnum>> { _measurementTypeReflectance };
                // From the constructor, _measurementCondition and settingsData are the same
                // object, so this rewrite happens before the combo reads
                // settingsData.MeasCondMode; e.g. a stored OPACITY with opacity disabled becomes
                // Reflectance and the combo opens on its only item.
                if (this._measurementCondition.MeasCondMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
                {
                    this._measurementCondition.MeasCondMode = CM2600dConst.CM2600dMeasCondModeEnum.Reflectance;
                }
                // The combo starts from the (possibly rewritten) stored mode and offers only
                // Reflectance.
                this.MeasCondMode = new ApplicableWelrevelComboBoxProperty<CM2600dConst.CM2600dMeasCondModeEnum>(settingsData.MeasCondMode, measurementModeItems)
                {
                    Editable = this.GetActualEditable(),
                };
                this.AddProperty(this.MeasCondMode);
            }

            // 正反射
            this.SpecularComponent = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_SPECULAR_COMPONENT_INCLUDED))
            {
                Editable = this.GetActualEditable(),
            };
            // Rows are registered with the base class in this order: mode, specular component,
            // area, UV, geometry, wavelength.
            this.AddProperty(this.SpecularComponent);

            // 測定エリア
            this.MeasurementArea = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(CM2600dIds.IDS_SPECTROCOLORIMETER_PLUGIN_CM_CONTROL_VIEW_PROPERTY_MEASUREMENT_AREA))
            {
                Editable = this.GetActualEditable(),
            };
            // Like the other fixed rows, this panel shows a localized constant and never reads
            // settingsData.
            this.AddProperty(this.MeasurementArea);

            // UV条件
            this.UvCondition = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_MEASUREMENT_SETTINGS_UVCUT_FORCED_OFF))
            {
                Editable = this.GetActualEditable(),
            };
            this.AddProperty(this.UvCondition);

            // ジオメトリ
            this.Geometry = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_4_8_DEGREES))
            {
                Editable = this.GetActualEditable(),
            };
            this.AddProperty(this.Geometry);

            // 波長域
            this.Wavelength = new ApplicableProperty<WelrevelBindableTextPanel>(TheGlobalization.Default.T(CM2600dIds.IDS_SENSORS_PLUGIN_CM2600D_VISIBLE_360_740NM))
            {
                Editable = this.GetActualEditable(),
            };
            this.AddProperty(this.Wavelength);
        }

        /// <summary>
        /// 測定モードを変換する
        /// </summary>
        /// <param name="value">測定モード</param>
        /// <returns>変換した測定モード</returns>
        private CompareMeasurementModeEnum ConvertToMeasCondMode(CM2600dConst.CM2600dMeasCondModeEnum value)
        {
            // Maps the sensor's own mode enum onto the enum used for comparisons.
            switch (value)
            {
                case CM2600dConst.CM2600dMeasCondModeEnum.Reflectance:
                    return CompareMeasurementModeEnum.REFLECTANCE;
                case CM2600dConst.CM2600dMeasCondModeEnum.OPACITY:
                    return CompareMeasurementModeEnum.OPACITY;
                default:
                    // Any value other than the two known modes is compared as reflectance.
                    return CompareMeasurementModeEnum.REFLECTANCE;
            }
        }

        /// <inheritdoc/>
        public bool CanApplyMeasurementCondition(IMeasurementCondition condition, out CannotApplyCause cause)
        {
            // Any condition of this type is accepted without checking its fields; null or another
            // type reports NoConfigurableItem.
            if (condition is CM2500cMeasurementCondition)
            {
                cause = CannotApplyCause.None;
                return true;
            }
            cause = CannotApplyCause.NoConfigurableItem;
            return false;
        }

        /// <summary>
        /// Every caller here passes no argument, so rows are editable unless the mode is
        /// QCTemplateLimit, which forces them read-only.
        /// </summary>
        private bool GetActualEditable(bool flag = true)
        {
            // 通常測定の場合はnot editableとする
            if (this._mode == MeasurementConditionSettingMode.QCTemplateLimit)
            {
                return false;
            }
            else
            {
                return flag;
            }
        }

        #endregion
    }
}
