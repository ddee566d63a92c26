/*
 * Describes one measurement condition that can be deep-cloned. It names its sensor, answers
 * yes-or-no questions about mode, type, UV adjustment and specular component, compares itself with
 * another condition, lists its group traits and their types, reports the active trait type, and
 * converts itself into an IMeasurementConditionDTO.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IMeasurementCondition : IDeepCloneable<IMeasurementCondition>
  {
    string SensorName { get; }

    bool IsMeasurementModeOpacity();

    bool IsMeasurementModeHaze();

    bool HasMeasurementModeGloss();

    bool HasUvAdjustmentCondition();

    bool IsSame(IMeasurementCondition measurementCondition);

    bool IsMeasurementTypeTransmittance();

    bool IsSpecularComponentSCE();

    string GetPropertyString(Type t);

    IEnumerable<GroupTrait> GetGroupTraits();

    IEnumerable<GroupTraitType> GetGroupTraitTypes();

    GroupTraitType GetActiveGroupTraitType();

    /// <summary>
    /// The DTO carries a SensorId, while this interface exposes SensorName.
    /// </summary>
    IMeasurementConditionDTO ToDTO();
  }
}
