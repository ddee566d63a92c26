/*
 * Holds one CM2500d measurement setup as three enum values (mode, area, specular component) and
 * translates it for the rest of the application. Instances are built directly, by the analyzer, or
 * from a stored DTO through FromDTO. They are written back through ToDTO, which always produces
 * the version 2 DTO. The grouping methods derive which trait groups measurements fall into from
 * the specular component and the opacity mode. The remaining query methods give fixed answers for
 * features this condition has no field for.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d
{
    public class CM2500dMeasurementCondition : IMeasurementCondition,IDeepCloneable<IMeasurementCondition>
    {
        public CM2500dMeasurementCondition(CM2600dConst.CM2600dMeasurementAreaEnum measurementArea, CM2600dConst.CM2600dSpecularComponentEnum specularComponent, CM2600dConst.CM2600dMeasCondModeEnum measCondMode)
        {
            this.MeasurementArea = measurementArea;
            this.SpecularComponent = specularComponent;
            this.MeasCondMode = measCondMode;
        }

        /// <summary>
        /// Leaves all three properties at their enum defaults; object initializers, such as the
        /// analyzer's, set them afterwards.
        /// </summary>
        public CM2500dMeasurementCondition()
        {
        }
        public CM2600dConst.CM2600dMeasCondModeEnum MeasCondMode
        {
            get;
            set;
        }

        public CM2600dConst.CM2600dMeasurementAreaEnum MeasurementArea
        {
            get;
            set;
        }

        public CM2600dConst.CM2600dSpecularComponentEnum SpecularComponent
        {
            get;
            set;
        }

        /// <summary>
        /// Not stored: the name is produced from a fixed ID string each time the property is read.
        /// </summary>
        public string SensorName
        {
            get
            {
                IDString sensorName = (IDString)SDC.CM2500dSensor;
                return TheGlobalization.Default.T(sensorName);
            }
        }
        /// <summary>
        /// The three enum properties are the whole state, so copying them gives a fully independent
        /// copy.
        /// </summary>
        public CM2500dMeasurementCondition DeepClone()
        {
            return new CM2500dMeasurementCondition(this.MeasurementArea, this.SpecularComponent, this.MeasCondMode);
        }
        IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
        {
            return DeepClone();
        }

        /// <summary>
        /// Dispatches on dto.Version. Versions 1 and 2 are supported, any other version throws
        /// NotImplementedException, and a null dto throws ArgumentNullException.
        /// </summary>
        public static CM2500dMeasurementCondition FromDTO(IMeasurementConditionDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException("dto");
            }
            switch (dto.Version)
            {
                case 1:
                    return CM2500dMeasurementCondition.FromDTO_V1(dto);
                case 2:
                    return CM2500dMeasurementCondition.FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Version 1 DTOs carry no mode, so the result is always Reflectance. A DTO of another type
        /// that reports version 1 throws InvalidCastException.
        /// </summary>
        private static CM2500dMeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
        {
            CM2500dMeasurementConditionDTO_V1 dtoV1 = dto as CM2500dMeasurementConditionDTO_V1;
            if (dtoV1 == null)
            {
                throw new InvalidCastException("CM2500dMeasurementConditionDTO_V1");
            }
            return new CM2500dMeasurementCondition(dtoV1.MeasurementArea, dtoV1.SpecularComponent, CM2600dConst.CM2600dMeasCondModeEnum.Reflectance);
        }
        /// <summary>
        /// Version 2 carries all three fields, so a condition written by ToDTO comes back with the
        /// same area, specular component and mode.
        /// </summary>
        private static CM2500dMeasurementCondition FromDTO_V2(IMeasurementConditionDTO dto)
        {
            CM2500dMeasurementConditionDTO_V2 dtoV2 = dto as CM2500dMeasurementConditionDTO_V2;
            if (dtoV2 == null)
            {
                throw new InvalidCastException("CM2500dMeasurementConditionDTO_V1");
            }
            return new CM2500dMeasurementCondition(dtoV2.MeasurementArea, dtoV2.SpecularComponent, dtoV2.MeasCondMode);
        }

        /// <summary>
        /// Returns true only when the other object is a CM2500dMeasurementCondition with the same
        /// area, specular component and mode. Null or another condition type gives false.
        /// </summary>
        public bool IsSame(IMeasurementCondition measurementCondition)
        {
            if (measurementCondition is CM2500dMeasurementCondition)
            {
                CM2500dMeasurementCondition other = measurementCondition as CM2500dMeasurementCondition;
                if (this.MeasurementArea == other.MeasurementArea && this.SpecularComponent == other.SpecularComponent && this.MeasCondMode == other.MeasCondMode)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Only a MeasurementArea request gets a value, the enum name such as "MAV"; any other type
        /// yields an empty string.
        /// </summary>
        public string GetPropertyString(Type t)
        {
            string result;
            if (t == typeof(MeasurementArea))
            {
                result = this.MeasurementArea.ToString();
            }
            else
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Example: SCI_SCE with OPACITY gives Sci, Sce, WhiteBack, BlackBack. SCI_SCE with
        /// Reflectance gives Sci, Sce. SCI with OPACITY gives WhiteBack, BlackBack. SCI or SCE with
        /// a non-opacity mode gives only NoTrait, so the list is never empty.
        /// </summary>
        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            List<GroupTrait> list = new List<GroupTrait>();
            if (this.SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
            {
                list.Add(GroupTrait.Sci);
                list.Add(GroupTrait.Sce);
            }
            if (this.MeasCondMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
            {
                list.Add(new GroupTrait(OpacityBacking.WhiteBack));
                list.Add(new GroupTrait(OpacityBacking.BlackBack));
            }
            else if (list.Count == 0)
            {
                list.Add(GroupTrait.NoTrait);
            }
            return list;
        }
            
        /// <summary>
        /// Lists every trait type this condition can report, whatever the current settings are.
        /// </summary>
        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            return new List<GroupTraitType>
            {
                GroupTraitType.None,
                GroupTraitType.SpecularComponents,
                GroupTraitType.Opacity
            };
        }

        /// <summary>
        /// Always writes version 2, so the mode survives a round trip through FromDTO.
        /// </summary>
        public IMeasurementConditionDTO ToDTO()
        {
            return new CM2500dMeasurementConditionDTO_V2(this.MeasurementArea, this.SpecularComponent, this.MeasCondMode);
        }

        public bool IsMeasurementModeOpacity()
        {
            bool result;
            if (this.MeasCondMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Haze, transmittance, gloss and UV adjustment have no field in this condition, so these
        /// queries return false whatever the settings.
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
            bool result;
            if (this.SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCE)
            {
                result = true;
            }
            else
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// SCI_SCE takes precedence over OPACITY: with both set, this returns SpecularComponents
        /// even though GetGroupTraits also adds the opacity backings.
        /// </summary>
        public GroupTraitType GetActiveGroupTraitType()
        {
            GroupTraitType result;
            if (this.SpecularComponent == CM2600dConst.CM2600dSpecularComponentEnum.SCI_SCE)
            {
                result = GroupTraitType.SpecularComponents;
            }
            else
            {
                if (this.MeasCondMode == CM2600dConst.CM2600dMeasCondModeEnum.OPACITY)
                {
                    result = GroupTraitType.Opacity;
                }
                else
                {
                    result = GroupTraitType.None;
                }
            }
            return result;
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
