/*
 * Holds one CM2600d measurement setup as five enum settings (area, specular component, UV
 * condition, UV cut and measurement mode) and converts it to and from versioned DTOs. FromDTO
 * sends each DTO version to its own builder, while ToDTO always writes version 2. A version 1 DTO
 * read in and written back therefore gains the Reflectance mode that was filled in while reading.
 * DeepClone, IsSame and the DTO conversions all pass through the same five properties.
 * GetGroupTraits and GetActiveGroupTraitType apply one order of checks: SCI_SCE first, then the
 * combined UV modes, then OPACITY.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    /// <summary>
    /// Every setting has a public setter, so a shared instance can change under other holders;
    /// DeepClone gives an independent copy.
    /// </summary>
    public class CM2600dMeasurementCondition
            : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
    {
        /// <summary>
        /// Dmodeの設定値
        /// </summary>
        private CM2600dConst.CM2600dMeasCondModeEnum _measCondMode;

        /// <summary>
        /// Areaの設定値
        /// </summary>
        private CM2600dConst.CM2600dMeasurementAreaEnum _measurementArea;

        /// <summary>
        /// Compの設定
        /// </summary>
        private CM2600dConst.CM2600dSpecularComponentEnum _specularComponent;

        /// <summary>
        /// UV1 UV1Hの設定
        /// </summary>
        private CM2600dConst.CM2600dUvConditionEnum _uvCondition;

        /// <summary>
        /// UV2 UVCutの設定値
        /// </summary>
        private CM2600dConst.CM2600dUvCutEnum _uvCut;

        /// <summary>
        /// Area comes first and mode comes last, unlike the field order; DeepClone, both FromDTO
        /// builders and ToDTO follow this order. Each parameter has a different enum type, so two
        /// swapped arguments fail to compile rather than silently mixing settings.
        /// </summary>
        public CM2600dMeasurementCondition(
                        CM2600dConst.CM2600dMeasurementAreaEnum measurementArea,
                        CM2600dConst.CM2600dSpecularComponentEnum specularComponent,
                        CM2600dConst.CM2600dUvConditionEnum uvCondition,
                        CM2600dConst.CM2600dUvCutEnum uvCut,
                        CM2600dConst.CM2600dMeasCondModeEnum measCondMode)
        {
            this.MeasCondMode = measCondMode;
            this.MeasurementArea = measurementArea;
            this.SpecularComponent = specularComponent;
            this.UvCondition = uvCondition;
            this.UvCut = uvCut;
        }

        /// <summary>
        /// Leaves every setting at its enum's value 0 until a setter assigns one.
        /// </summary>
        public CM2600dMeasurementCondition()
        {
        }

        /// <summary>
        /// Dmodeの設定値
        /// </summary>
        public CM2600dConst.CM2600dMeasCondModeEnum MeasCondMode
        {
            get => this._measCondMode;
            set => this._measCondMode = value;
        }

        /// <summary>
        /// Areaの設定値
        /// </summary>
        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea
        {
            get => this._measurementArea;
            set => this._measurementArea = value;
        }

        /// <summary>
        /// Compの設定
        /// </summary>
        public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent
        {
            get => this._specularComponent;
            set => this._specularComponent = value;
        }

        /// <summary>
        /// UV1 UV1Hの設定
        /// </summary>
        public CM2600dConst.CM2600dUvConditionEnum UvCondition
        {
            get => this._uvCondition;
            set => this._uvCondition = value;
        }

        /// <summary>
        /// UV2 UVCutの設定値
        /// </summary>
        public CM2600dConst.CM2600dUvCutEnum UvCut
        {
            get => this._uvCut;
            set => this._uvCut = value;
        }

        /// <summary>
        /// センサー名称
        /// </summary>
        public string SensorName => TheGlobalization.Default.T((IDString)"Snsr094");

        /// <summary>
        /// All five settings are enum values, so passing them through the constructor produces an
        /// object that shares no state with this one.
        /// </summary>
        public CM2600dMeasurementCondition DeepClone() =>
                new CM2600dMeasurementCondition(
                        this.MeasurementArea,
                        this.SpecularComponent,
                        this.UvCondition,
                        this.UvCut,
                        this.MeasCondMode);

        /// <summary>
        /// The interface form forwards to the typed overload, so callers holding only
        /// IMeasurementCondition get the same copy.
        /// </summary>
        IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone() =>
                this.DeepClone();

        /// <summary>
        /// 測定条件のDTOを渡して測定条件を作成する
        /// </summary>
        public static CM2600dMeasurementCondition FromDTO(
                        IMeasurementConditionDTO dto)
        {
            // The string is passed as ArgumentNullException's parameter-name argument.
            if (dto == null)
            {
                throw new ArgumentNullException("Snsr095");
            }

            // Version selects the builder: 1 goes to FromDTO_V1 and 2 goes to FromDTO_V2. Any
            // other value, for example 3, throws NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private static CM2600dMeasurementCondition FromDTO_V1(
                        IMeasurementConditionDTO dto)
        {
            CM2600dMeasurementConditionDTO_V1 specificDto =
                    dto as CM2600dMeasurementConditionDTO_V1;

            // The as cast yields null when the runtime type is not the version 1 class, for
            // example a DTO reporting version 1 from another class. That case becomes an
            // InvalidCastException instead of a later null dereference.
            if (specificDto == null)
            {
                throw new InvalidCastException("Snsr096");
            }

            // Version 1 DTOs carry no measurement mode, so Reflectance is supplied as the mode.
            return new CM2600dMeasurementCondition(
                            specificDto.MeasurementArea,
                            specificDto.SpecularComponent,
                            specificDto.UvCondition,
                            specificDto.UvCut,
                            CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }

        private static CM2600dMeasurementCondition FromDTO_V2(
                        IMeasurementConditionDTO dto)
        {
            CM2600dMeasurementConditionDTO_V2 specificDTO =
                    dto as CM2600dMeasurementConditionDTO_V2;

            if (specificDTO == null)
            {
                throw new InvalidCastException("Snsr096");
            }

            // Version 2 DTOs carry all five settings, so each one is copied straight across.
            return new CM2600dMeasurementCondition(
                            specificDTO.MeasurementArea,
                            specificDTO.SpecularComponent,
                            specificDTO.UvCondition,
                            specificDTO.UvCut,
                            specificDTO.MeasCondMode);
        }

        /// <summary>
        /// 引数の測定条件と同じかどうかを判定する
        /// </summary>
        public bool IsSame(IMeasurementCondition measurementCondition)
        {
            // Conditions of any other sensor type, and null, never count as the same because the
            // type test fails for both.
            if (!(measurementCondition is CM2600dMeasurementCondition))
            {
                return false;
            }

            CM2600dMeasurementCondition otherCM2600dCondition =
                    measurementCondition as CM2600dMeasurementCondition;

            // All five settings must match. Two conditions that differ only in UvCut, for example,
            // return false.
            if (this.MeasurementArea == otherCM2600dCondition.MeasurementArea
                && this.SpecularComponent ==
                otherCM2600dCondition.SpecularComponent
                && this.UvCondition == otherCM2600dCondition.UvCondition
                && this.UvCut == otherCM2600dCondition.UvCut
                && this.MeasCondMode == otherCM2600dCondition.MeasCondMode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 測定条件プロパティの文字列取得
        /// </summary>
        /// <param name="t"> プロパティの型 </param>
        /// <returns> プロパティの文字列 </returns>
        public string GetPropertyString(Type t)
        {
            // Only two property types produce text. For the area, the enum member name from
            // ToString is used as the text.
            if (t == typeof(MeasurementArea))
            {
                return this.MeasurementArea.ToString();
            }
            else if (t == typeof(UvCondition))
            {
                // UV condition text comes from the converter table in CM2600dConst rather than
                // from the enum name.
                return CM2600dConst.UvConditionToStringConverter[this.UvCondition];
            }

            // Any other Type, including null, yields an empty string, because neither comparison
            // succeeds.
            return string.Empty;
        }

        /// <summary>
        /// GroupTraitの一覧を取得する
        /// </summary>
        /// <returns> 取得結果のList </returns>
        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            // The checks below run in priority order, and the first rule that applies returns at
            // once.
            var groupTraits = new List<GroupTrait>();

            // SCE利用時は、SCI/SCEの表示切り替えが出る。
            if (this.SpecularComponent ==
                CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
            {
                // SCI_SCE yields only Sci and Sce, even when the UV condition is combined or the
                // mode is OPACITY.
                groupTraits.Add(GroupTrait.Sci);
                groupTraits.Add(GroupTrait.Sce);
                return groupTraits;
            }

            // Only the two combined UV values add groups here; any other UV value falls through to
            // the opacity check.
            switch (this.UvCondition)
            {
                // UV1モード・UV1Hモードは、Include/Excludeの表示切り替えが出る。
                case CM2600dConst.CM2600dUvConditionEnum.Full_Cut:
                    groupTraits.Add(new GroupTrait(Libs.Core.Property.UvCondition.Full));
                    groupTraits.Add(new GroupTrait(Libs.Core.Property.UvCondition.Cut));
                    return groupTraits;

                // UV3のモードは複数グループが出る
                case CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust:
                    // Full_Cut_Adjust yields three groups: Full, Cut and Adjust.
                    groupTraits.Add(new GroupTrait(Libs.Core.Property.UvCondition.Full));
                    groupTraits.Add(new GroupTrait(Libs.Core.Property.UvCondition.Cut));
                    groupTraits.Add(new GroupTrait(Libs.Core.Property.UvCondition.Adjust));
                    return groupTraits;
            }

            // Opacity測定の場合、W:BK：BK:Wの表示切り替えが出る
            if (this.MeasCondMode ==
                CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
            {
                // Opacity measurement adds the white-backing and black-backing groups.
                groupTraits.Add(
                        new GroupTrait(OpacityBacking.WhiteBack));
                groupTraits.Add(
                        new GroupTrait(OpacityBacking.BlackBack));
            }

            // Keeps the result non-empty. A setup that reaches no rule above returns a single
            // NoTrait entry.
            if (groupTraits.Count == 0)
            {
                groupTraits.Add(GroupTrait.NoTrait);
            }

            return groupTraits;
        }

        /// <summary>
        /// 表示の切り替えを行うGroupTraitTypeの一覧を取得する
        /// </summary>
        /// <returns> 取得結果のList </returns>
        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            // Returns the same four types whatever the current settings are;
            // GetActiveGroupTraitType decides which one applies.
            return new List<GroupTraitType>
            {
                GroupTraitType.None,
                GroupTraitType.SpecularComponents,
                GroupTraitType.UvSettings,
                GroupTraitType.Opacity,
            };
        }

        /// <summary>
        /// 測定条件のDTOを取得する
        /// </summary>
        public IMeasurementConditionDTO ToDTO()
        {
            // Always writes the version 2 form, so the measurement mode survives a round trip
            // through the DTO.
            return new CM2600dMeasurementConditionDTO_V2(
                            this.MeasurementArea,
                            this.SpecularComponent,
                            this.UvCondition,
                            this.UvCut,
                            this.MeasCondMode);
        }

        /// <inheritdoc/>
        public bool IsMeasurementModeOpacity() => this.MeasCondMode ==
                                                  CM2600dConst
                                                          .CM2600dMeasCondModeEnum
                                                          .OPACITY;

        /// <inheritdoc/>
        public bool IsMeasurementModeHaze() => false;

        /// <inheritdoc/>
        public bool IsMeasurementTypeTransmittance() => false;

        /// <inheritdoc/>
        public bool IsSpecularComponentSCE() => this.SpecularComponent ==
                                                CM2600dConst
                                                        .
                                                        CM2600dSpecularComponentEnum
                                                        .SCE;

        /// <inheritdoc/>
        public GroupTraitType GetActiveGroupTraitType()
        {
            // Uses the same precedence as GetGroupTraits, so SCI_SCE combined with OPACITY reports
            // SpecularComponents.
            if (this.SpecularComponent ==
                CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
            {
                return GroupTraitType.SpecularComponents;
            }

            // A UV condition that includes Full and Cut selects UV grouping; a single UV condition
            // does not.
            if (this.UvCondition ==
                CM2600dConst.CM2600dUvConditionEnum.Full_Cut
                || this.UvCondition ==
                CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust)
            {
                return GroupTraitType.UvSettings;
            }

            // Reached only when neither of the conditions above holds, matching the order in
            // GetGroupTraits.
            if (this.MeasCondMode ==
                CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
            {
                return GroupTraitType.Opacity;
            }

            // Matches the NoTrait case in GetGroupTraits.
            return GroupTraitType.None;
        }

        /// <inheritdoc/>
        public bool HasMeasurementModeGloss() => false;

        /// <inheritdoc/>
        public bool HasUvAdjustmentCondition()
        {
            // Adjust counts whether it is set alone or within Full_Cut_Adjust; Full_Cut alone
            // returns false.
            if (this.UvCondition ==
                CM2600dConst.CM2600dUvConditionEnum.Adjust
                || this.UvCondition ==
                CM2600dConst.CM2600dUvConditionEnum.Full_Cut_Adjust)
            {
                return true;
            }

            return false;
        }
    }
}
