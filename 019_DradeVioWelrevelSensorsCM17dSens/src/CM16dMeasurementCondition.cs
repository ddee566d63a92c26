/*
 * Holds one device measurement setup (area, specular component, measurement mode and a
 * minus-output flag). It converts that setup to and from a version-1 DTO, compares two setups
 * field by field, clones them, and tells grouping code which trait groups its measurements fall
 * into. ToDTO writes only the V1 DTO and FromDTO accepts only version 1, so the two stay paired.
 * GetGroupTraits and GetActiveGroupTraitType use the same precedence: SCI_SCE wins over OPACITY,
 * and any other setup falls to no trait.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.DTO;
using System;
using System.Collections.Generic;
using static DradeVio.Welrevel.Libs.Core.GroupTrait;
using static DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.CM17dConst;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
    public class CM16dMeasurementCondition : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
    {
        public CM16dMeasurementCondition(CM17dMeasurementAreaEnum measurementArea, CM17dSpecularComponentEnum specularComponent, CM17dMeasurementModeEnum measurementMode, bool isOutputMinus = false)
        {
            MeasurementArea = measurementArea;
            SpecularComponent = specularComponent;
            MeasurementMode = measurementMode;
            IsOutputMinus = isOutputMinus;
        }
        /// <summary>
        /// Leaves every field at its default: area MAV, component SCI, IsOutputMinus false, and
        /// MeasurementMode 0, which has no named member in its enum because that enum starts at
        /// COLOR_ONLY = 1.
        /// </summary>
        public CM16dMeasurementCondition()
        {
        }

        private CM17dMeasurementAreaEnum measurementArea;
        public CM17dMeasurementAreaEnum MeasurementArea { get => measurementArea; set => measurementArea = value; }

        private CM17dSpecularComponentEnum specularComponent;
        public CM17dSpecularComponentEnum SpecularComponent { get => specularComponent; set => specularComponent = value; }

        private CM17dMeasurementModeEnum measurementMode;
        public CM17dMeasurementModeEnum MeasurementMode { get => measurementMode; set => measurementMode = value; }

        private bool isOutputMinus;
        public bool IsOutputMinus { get => isOutputMinus; set => isOutputMinus = value; }

        public string SensorName => "CM17dSensor".T();

        /// <summary>
        /// Every value copied is an enum or a bool, so the copy shares no state with the original.
        /// </summary>
        public CM16dMeasurementCondition DeepClone()
        {
            return new CM16dMeasurementCondition(MeasurementArea, SpecularComponent, MeasurementMode, IsOutputMinus);
        }

        /// <summary>
        /// Lets callers that hold the interface get the same copy as the typed DeepClone.
        /// </summary>
        IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
        {
            return DeepClone();
        }

        public static CM16dMeasurementCondition FromDTO(IMeasurementConditionDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException("dto");
            }

            // A DTO of any other version throws NotImplementedException, so each new DTO version
            // needs its own branch here.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        private static CM16dMeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
        {
            // A version-1 DTO of some other concrete type becomes null here and is reported as
            // InvalidCastException instead of failing later.
            var dto_V1 = dto as CM16dMeasurementConditionDTO_V1;
            if (dto_V1 == null)
            {
                throw new InvalidCastException("fail to cast dto_V1");
            }

            // IsOutputMinus is restored from the saved DTO, so a save
            // and restore round-trips that flag.
            return new CM16dMeasurementCondition(dto_V1.MeasurementArea, dto_V1.SpecularComponent, dto_V1.MeasurementMode, dto_V1.IsOutputMinus);
        }

        /*
         * 各メンバを比較する
         */
        public bool IsSame(IMeasurementCondition measurementCondition)
        {
            // A null or differently typed argument returns false here, so the cast below cannot
            // yield null.
            if (!(measurementCondition is CM16dMeasurementCondition))
            {
                return false;
            }

            var mc = measurementCondition as CM16dMeasurementCondition;
            if (MeasurementArea != mc.MeasurementArea)
            {
                return false;
            }
            if (SpecularComponent != mc.SpecularComponent)
            {
                return false;
            }
            if (MeasurementMode != mc.MeasurementMode)
            {
                return false;
            }
            // Two conditions that differ only in this flag count as different.
            if (IsOutputMinus != mc.IsOutputMinus)
            {
                return false;
            }
            return true;
        }

        /*
         * プロパティを文字列にして返す
         */
        public string GetPropertyString(Type t)
        {
            // Only the MeasurementArea type is recognised, and every other type gets an empty
            // string. For example, area SAV returns "SAV".
            if (t == typeof(MeasurementArea))
            {
                return MeasurementArea.ToString();
            }
            return string.Empty;
        }

        /*
         * arrangeアルゴリズムが利用するグループの配列を返します
         */
        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            var traits = new List<GroupTrait>();
            // SCI_SCE returns the Sci and Sce groups before the mode is checked. A condition that
            // is both SCI_SCE and OPACITY is therefore grouped by specular component only.
            if (((int) SpecularComponent) == (int)CM17dSpecularComponentEnum.SCI_SCE)
            {
                traits.Add(GroupTrait.Sci);
                traits.Add(GroupTrait.Sce);
                return traits;
            }

            if (this.MeasurementMode==CM17dMeasurementModeEnum.OPACITY)
            {
                // Opacity measurements split into a white-backing group and a black-backing group.
                traits.Add(new GroupTrait(OpacityBacking.WhiteBack));
                traits.Add(new GroupTrait(OpacityBacking.BlackBack));
                return traits;
            }

            // The list is always empty at this point, so a caller always receives at least one
            // trait.
            if (traits.Count == 0)
            {
                traits.Add(GroupTrait.NoTrait);
            }
            return traits;
        }

        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            // Lists every value that GetActiveGroupTraitType can return, whatever the current
            // settings are.
            return new List<GroupTraitType>()
            {
                GroupTraitType.None,
                GroupTraitType.SpecularComponents,
                GroupTraitType.Opacity
            };
        }

        public IMeasurementConditionDTO ToDTO()
        {
            return new CM16dMeasurementConditionDTO_V1(MeasurementArea, SpecularComponent, MeasurementMode, IsOutputMinus);
        }

        public bool IsMeasurementModeOpacity()
        {
            return (MeasurementMode == CM17dMeasurementModeEnum.OPACITY);
        }

        /// <summary>
        /// The haze, transmittance, gloss and UV-adjustment queries answer false for every setting
        /// of this condition.
        /// </summary>
        public bool IsMeasurementModeHaze()
        {
            return false;
        }
        
        public bool IsMeasurementTypeTransmittance()
        {
            return false;
        }

        /// <summary>
        /// Only pure SCE counts here; SCI_SCE returns false.
        /// </summary>
        public bool IsSpecularComponentSCE()
        {
            return SpecularComponent == CM17dSpecularComponentEnum.SCE;
        }

        public GroupTraitType GetActiveGroupTraitType()
        {
            GroupTraitType active = GroupTraitType.None;
            // The order of checks matches GetGroupTraits, so a condition with both SCI_SCE and
            // OPACITY reports SpecularComponents.
            if (this.SpecularComponent == CM17dSpecularComponentEnum.SCI_SCE)
            {
                active = GroupTraitType.SpecularComponents;
            }
            else if (this.MeasurementMode == CM17dMeasurementModeEnum.OPACITY)
            {
                active = GroupTraitType.Opacity;
            }
            else
            {
                active = GroupTraitType.None;
            }
            return active;
        }

        public bool HasMeasurementModeGloss()
        {
            return false;
        }

        public bool HasUvAdjustmentCondition()
        {
            return false;
        }
    }
}
