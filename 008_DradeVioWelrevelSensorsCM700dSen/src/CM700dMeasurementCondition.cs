/*
 * Describes one CM700d measurement setup by three enum settings (area, specular mode and
 * measurement type) and lets the wider framework compare, clone, persist and group by it through
 * IMeasurementCondition. Persisted data comes back through FromDTO, which dispatches on the DTO
 * version. ToDTO always writes the version 2 shape, so a version 1 record is upgraded the next
 * time it is saved. The grouping methods turn the mode and type into GroupTrait values: SCI_SCE
 * yields the Sci and Sce traits, and OPACITY yields the white and black backing traits.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
    public class CM700dMeasurementCondition : IMeasurementCondition
    {
        private CM700dConst.CM700dMeasurementTypeEnum _measCondMode;
        private CM700dConst.CM700dMeasurementAreaEnum _measurementArea;
        private CM700dConst.CM700dMeasurementModeEnum _measurementMode;

        /// <summary>
        /// The property setters are plain field writes, so any enum value, including one outside
        /// the declared members, is stored as given.
        /// </summary>
        public CM700dMeasurementCondition(
                                            CM700dConst.CM700dMeasurementAreaEnum measurementArea,
                                            CM700dConst.CM700dMeasurementModeEnum measurementMode,
                                            CM700dConst.CM700dMeasurementTypeEnum measCondMode)
        {
            this.MeasurementArea = measurementArea;
            this.MeasurementMode = measurementMode;
            this.MeasCondMode = measCondMode;
        }

        /// <summary>
        /// Leaves all three settings at their enums' zero value until the properties are set.
        /// </summary>
        public CM700dMeasurementCondition()
        {
        }

        public CM700dConst.CM700dMeasurementTypeEnum MeasCondMode
        {
            get { return this._measCondMode; }
            set { this._measCondMode = value; }
        }

        public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea
        {
            get { return this._measurementArea; }
            set { this._measurementArea = value; }
        }

        public CM700dConst.CM700dMeasurementModeEnum MeasurementMode
        {
            get { return this._measurementMode; }
            set { this._measurementMode = value; }
        }

        /// <summary>
        /// Looked up through the global translator on each read, so it follows the current language
        /// instead of being fixed at construction.
        /// </summary>
        public string SensorName => TheGlobalization.Default.T(IDString.TheSensor.NSPECTROPHOTOMETER);

        /// <summary>
        /// All three settings are enum values, so the copy shares no state with the original, and
        /// changing one never affects the other.
        /// </summary>
        public CM700dMeasurementCondition DeepClone()
        {
            return new CM700dMeasurementCondition(
                this.MeasurementArea,
                this.MeasurementMode,
                this.MeasCondMode);
        }

        /// <summary>
        /// Explicit interface form, so callers holding only IMeasurementCondition still get a
        /// CM700dMeasurementCondition copy.
        /// </summary>
        IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
        {
            return this.DeepClone();
        }

        public static CM700dMeasurementCondition FromDTO(IMeasurementConditionDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException("dto");
            }

            // Versions other than 1 and 2 throw NotImplementedException. A DTO whose Version does
            // not match its concrete class fails with InvalidCastException in the chosen reader.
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

        private static CM700dMeasurementCondition FromDTO_V2(IMeasurementConditionDTO dto)
        {
            var specificDto = dto as CM700dMeasurementConditionDTO_V2;
            if (specificDto == null)
            {
                throw new InvalidCastException("dto");
            }

            return new CM700dMeasurementCondition(
                                            specificDto.MeasurementArea,
                                            specificDto.MeasurementMode,
                                            specificDto.MeasurementType);
        }

        private static CM700dMeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
        {
            var specificDto = dto as CM700dMeasurementConditionDTO_V1;
            if (specificDto == null)
            {
                throw new InvalidCastException("dto");
            }

            // Version 1 records carry no measurement type, so they are read as Reflectance.
            return new CM700dMeasurementCondition(
                                            specificDto.MeasurementArea,
                                            specificDto.MeasurementMode,
                                            CM700dConst.CM700dMeasurementTypeEnum.Reflectance);
        }

        public bool IsSame(IMeasurementCondition measurementCondition)
        {
            // Any other condition type, or null, is never the same. The is test is false for null,
            // so the cast below cannot yield null.
            if (!(measurementCondition is CM700dMeasurementCondition))
            {
                return false;
            }

            var condition = measurementCondition as CM700dMeasurementCondition;
            if (this.MeasurementArea == condition.MeasurementArea &&
                this.MeasurementMode == condition.MeasurementMode &&
                this.MeasCondMode == condition.MeasCondMode)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Only the MeasurementArea property type yields text, the area enum's name. Every other
        /// type gives an empty string.
        /// </summary>
        public string GetPropertyString(Type t)
        {
            return t == typeof(MeasurementArea) ? this.MeasurementArea.ToString() : string.Empty;
        }

        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            var ret = new List<GroupTrait>();

            // Example: SCI_SCE with OPACITY gives Sci, Sce, WhiteBack and BlackBack, while SCE
            // with Reflectance gives only NoTrait.
            if (this.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                ret.Add(GroupTrait.Sci);
                ret.Add(GroupTrait.Sce);
            }

            if (this.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
            {
                ret.Add(new GroupTrait(OpacityBacking.WhiteBack));
                ret.Add(new GroupTrait(OpacityBacking.BlackBack));

                // Returning early keeps NoTrait out of opacity lists even when no specular traits
                // were added.
                return ret;
            }

            if (ret.Count == 0)
            {
                ret.Add(GroupTrait.NoTrait);
            }

            return ret;
        }

        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            // A fixed list, the same for every instance whatever its settings.
            return new List<GroupTraitType>
            {
                GroupTraitType.SpecularComponents,
                GroupTraitType.SpecularComponents,
                GroupTraitType.Opacity
            };
        }

        public IMeasurementConditionDTO ToDTO()
        {
            return new CM700dMeasurementConditionDTO_V2(
                this.MeasurementArea,
                this.MeasurementMode,
                this.MeasCondMode
            );
        }

        public bool IsMeasurementModeOpacity()
        {
            return this.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY;
        }

        /// <summary>
        /// These queries return false for every instance, whatever its settings.
        /// </summary>
        public bool IsMeasurementModeHaze()
        {
            return false;
        }

        public bool IsMeasurementTypeTransmittance()
        {
            return false;
        }

        public bool IsSpecularComponentSCE()
        {
            return this.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCE;
        }

        /// <summary>
        /// SCI_SCE is checked first, so a condition with SCI_SCE and OPACITY reports
        /// SpecularComponents. A single-mode opacity condition reports Opacity, and everything else
        /// falls back to SpecularComponents.
        /// </summary>
        public GroupTraitType GetActiveGroupTraitType()
        {
            if (this.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
            {
                return GroupTraitType.SpecularComponents;
            }

            if (this.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
            {
                return GroupTraitType.Opacity;
            }

            return GroupTraitType.SpecularComponents;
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
