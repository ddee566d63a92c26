using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Unknown measurement condition for serialize/deserialize test
    /// </summary>
    public class MeasurementConditionForTest : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
    {
        #region Property

        /// <summary>
        /// Gets the name of connected spectroscopic sensor.
        /// </summary>
        public string SensorName => string.Empty;

        #endregion Property

        #region Function

        /// <summary>
        /// Create a instance from DTO
        /// </summary>
        public static MeasurementConditionForTest FromDTO(IMeasurementConditionDTO dto)
        {
            // The DTO content is ignored; every read produces the same empty condition.
            return new MeasurementConditionForTest();
        }

        /// <summary>
        /// Create deepcopy instance
        /// </summary>
        public IMeasurementCondition DeepClone()
        {
            // The type carries no state, so a fresh instance is a complete copy.
            return new MeasurementConditionForTest();
        }

        /// <summary>
        /// Gets string that summarizes specific parameter
        /// </summary>
        public string GetPropertyString(Type t)
        {
            return string.Empty;
        }

        public string GetMeasurementAreaString()
        {
            return string.Empty;
        }

        /// <summary>
        /// Gets the group traits
        /// </summary>
        public IEnumerable<GroupTrait> GetGroupTraits()
        {
            // Always one NoTrait entry, never an empty sequence, so callers iterating traits see a
            // single neutral value.
            return new List<GroupTrait>() { GroupTrait.NoTrait };
        }

        /// <summary>
        /// Gets the group trait types
        /// </summary>
        public IEnumerable<GroupTraitType> GetGroupTraitTypes()
        {
            // Always one None entry, matching GetActiveGroupTraitType.
            return new List<GroupTraitType>() { GroupTraitType.None };
        }

        /// <summary>
        /// Returns true if the measurement mode is opacity.
        /// </summary>
        public bool IsMeasurementModeOpacity()
        {
            return false;
        }

        /// <summary>
        /// Returns true if the measurement mode is haze.
        /// </summary>
        public bool IsMeasurementModeHaze()
        {
            return false;
        }

        /// <summary>
        /// Check the value has changed or not
        /// </summary>
        public bool IsSame(IMeasurementCondition measurementCondition)
        {
            // Any two instances of this type compare equal because none holds data; every other
            // condition type is different.
            if (measurementCondition is MeasurementConditionForTest)
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Create a DTO
        /// </summary>
        public IMeasurementConditionDTO ToDTO()
        {
            // Writes the matching test DTO so a save-then-load round trip returns this type again.
            return new MeasurementConditionDTOForTest();
        }

        /// <summary>
        /// Gets the active group trait type
        /// </summary>
        public GroupTraitType GetActiveGroupTraitType()
        {
            return GroupTraitType.None;
        }

        /// <inheritdoc />
        public bool IsMeasurementTypeTransmittance()
        {
            return false;
        }

        public bool IsSpecularComponentSCE()
        {
            return false;
        }

        public bool HasMeasurementModeGloss()
        {
            return false;
        }

        public bool HasUvAdjustmentCondition()
        {
            return false;
        }

        #endregion Function
    }
    
}
