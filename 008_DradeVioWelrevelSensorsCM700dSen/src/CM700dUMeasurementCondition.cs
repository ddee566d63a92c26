/*
 * Holds a CM-700d measurement condition as three enum settings (area, specular mode and
 * measurement type) and converts it to and from versioned DTOs. FromDTO picks a per-version
 * converter from the DTO's Version. ToDTO always writes the version-2 shape, so a version-1 DTO
 * that is read and written back becomes version 2, with the measurement type it was given by
 * default. IsSame compares all three settings. GetGroupTraits and GetActiveGroupTraitType derive
 * grouping information from the specular mode and the measurement type.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
  using System;
  using System.Collections.Generic;
  using DTO;
  using DradeVio.Welrevel.Libs.Core;
  using DradeVio.Welrevel.Libs.Core.Property;
  using DradeVio.Welrevel.Libs.Infrastructure;
  using DradeVio.Welrevel.Sensors.CM700dSensor.CM700d;
  using Resx = DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.Resources;

  /// <summary>
  /// The settings are mutable through public setters, so DeepClone is the way to hand out an
  /// independent copy.
  /// </summary>
  public class CM700dUMeasurementCondition : IMeasurementCondition, IDeepCloneable<IMeasurementCondition>
  {
    public CM700dUMeasurementCondition(CM700dConst.CM700dMeasurementAreaEnum measurementArea, CM700dConst.CM700dMeasurementModeEnum measurementMode, CM700dConst.CM700dMeasurementTypeEnum measCondMode)
    {
      MeasurementArea = measurementArea;
      MeasurementMode = measurementMode;
      MeasCondMode = measCondMode;
    }

    /// <summary>
    /// Leaves all three settings at their enum defaults; the analyzer uses it with an object
    /// initializer to build a condition for editing.
    /// </summary>
    public CM700dUMeasurementCondition()
    {
    }

    public CM700dConst.CM700dMeasurementTypeEnum MeasCondMode { get; set; }

    public CM700dConst.CM700dMeasurementAreaEnum MeasurementArea { get; set; }

    public CM700dConst.CM700dMeasurementModeEnum MeasurementMode { get; set; }

    public string SensorName
    {
      get
      {
        // The name is passed through the globalization translator on every read.
        return TheGlobalization.Default.T((IDString)"CM-700d/600d");
      }
    }

    /// <summary>
    /// Copying the three enum values gives a complete copy, because the class holds no
    /// reference-typed state.
    /// </summary>
    public CM700dUMeasurementCondition DeepClone()
    {
      return new CM700dUMeasurementCondition(this.MeasurementArea, this.MeasurementMode, this.MeasCondMode);
    }

    /// <summary>
    /// Callers holding IDeepCloneable&lt;IMeasurementCondition&gt; get the same copy, while the
    /// public method keeps the concrete return type.
    /// </summary>
    IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone() { return this.DeepClone(); }

    public static CM700dUMeasurementCondition FromDTO(IMeasurementConditionDTO dto)
    {
      if (dto == null)
      {
        throw new ArgumentNullException(Resx.CommonDTONullExceptionMessage);
      }

      // Any version other than 1 or 2 throws NotImplementedException.
      switch (dto.Version)
      {
        case 1: return FromDTO_V1(dto);
        case 2: return FromDTO_V2(dto);
        default: throw new NotImplementedException();
      }
    }

    private static CM700dUMeasurementCondition FromDTO_V2(IMeasurementConditionDTO dto)
    {
      // A DTO that reports version 2 but is not the V2 class fails here with InvalidCastException,
      // rather than causing a null reference later.
      var tdto = dto as CM700dUMeasurementConditionDTO_V2;
      if (tdto == null)
      {
        throw new InvalidCastException(Resx.CommonDTOInvalidCastExceptionMessage);
      }

      return new CM700dUMeasurementCondition(tdto.MeasurementArea, tdto.MeasurementMode, tdto.MeasurementType);
    }

    private static CM700dUMeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
    {
      var tdto = dto as CM700dUMeasurementConditionDTO_V1;
      if (tdto == null)
      {
        throw new InvalidCastException(Resx.CommonDTOInvalidCastExceptionMessage);
      }

      // Version 1 carries no measurement type, so it is filled in as Reflectance; for example, a
      // V1 DTO with SCI_SCE yields SCI_SCE with Reflectance.
      return new CM700dUMeasurementCondition(tdto.MeasurementArea, tdto.MeasurementMode, CM700dConst.CM700dMeasurementTypeEnum.Reflectance);
    }

    public bool IsSame(IMeasurementCondition measurementCondition)
    {
      // Any other implementation, and also null, counts as not the same.
      if (!(measurementCondition is CM700dUMeasurementCondition))
      {
        return false;
      }

      var condition = measurementCondition as CM700dUMeasurementCondition;
      if (this.MeasurementArea == condition.MeasurementArea &&
        this.MeasurementMode == condition.MeasurementMode &&
        this.MeasCondMode == condition.MeasCondMode)
      {
        return true;
      }

      return false;
    }

    public string GetPropertyString(Type t)
    {
      // Only the MeasurementArea type is answered; any other type yields an empty string.
      if (t == typeof(MeasurementArea)) { return this.MeasurementArea.ToString(); }

      return string.Empty;
    }

    public string GetMeasurementAreaString()
    {
      return MeasurementArea.ToString();
    }

    public IEnumerable<GroupTrait> GetGroupTraits()
    {
      var list = new List<GroupTrait>();

      // Examples: SCI_SCE with Reflectance gives Sci and Sce; SCE with OPACITY gives WhiteBack and
      // BlackBack; SCI_SCE with OPACITY gives all four.
      if (MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
      {
        list.Add(GroupTrait.Sci);
        list.Add(GroupTrait.Sce);
      }

      // Opacity returns early, so the NoTrait fallback below is never added next to the backing
      // traits.
      if (MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
      {
        list.Add(new GroupTrait(OpacityBacking.WhiteBack));
        list.Add(new GroupTrait(OpacityBacking.BlackBack));
        return list;
      }

      // Only a condition that produced no trait at all, such as SCI with Reflectance, gets the
      // single NoTrait entry, so the result is never empty.
      if (list.Count == 0)
      {
        list.Add(GroupTrait.NoTrait);
      }

      return list;
    }

    public IEnumerable<GroupTraitType> GetGroupTraitTypes()
    {
      return new List<GroupTraitType>
            {
                GroupTraitType.SpecularComponents,
                GroupTraitType.SpecularComponents,
                GroupTraitType.Opacity
            };
    }

    public IMeasurementConditionDTO ToDTO()
    {
      // Always version 2, so the measurement type survives serialization.
      return new CM700dUMeasurementConditionDTO_V2(this.MeasurementArea, this.MeasurementMode, this.MeasCondMode);
    }

    public bool IsMeasurementModeOpacity()
    {
      return this.MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY;
    }

    /// <summary>
    /// Haze, transmittance, gloss and UV adjustment are never reported by this condition; these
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
      return this.MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCE;
    }

    public GroupTraitType GetActiveGroupTraitType()
    {
      // SCI_SCE is checked first. With both SCI_SCE and OPACITY set, specular components are
      // reported as active, even though GetGroupTraits also adds the opacity backings.
      if (MeasurementMode == CM700dConst.CM700dMeasurementModeEnum.SCI_SCE)
      {
        return GroupTraitType.SpecularComponents;
      }

      if(MeasCondMode == CM700dConst.CM700dMeasurementTypeEnum.OPACITY)
      {
        return GroupTraitType.Opacity;
      }

      // A single-component reflectance condition falls back to SpecularComponents.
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
