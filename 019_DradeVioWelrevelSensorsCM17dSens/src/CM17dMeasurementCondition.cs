using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Sensors.CM17dSensor.CM17d.DTO;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
  /// <summary>
  /// Class of Instrument measurement conditions.
  ///  - It hold the configurations of instrument.
  /// </summary>
  public class CM17dMeasurementCondition : IMeasurementCondition
  {
    /// <summary>
    /// Constructor with parameters.
    /// </summary>
    /// <param name="measurementArea">MeasurementArea of sensor</param>
    /// <param name="specularComponent">SpecularComponent (only use for cm17d) of sensor</param>
    /// <param name="measurementMode">Measurement mode of sensor</param>
    /// <param name="isOutputMinus">Decide Minus value, or limit to larger than 0.0 value</param>
    public CM17dMeasurementCondition(CM17dConst.CM17dMeasurementAreaEnum measurementArea, CM17dConst.CM17dSpecularComponentEnum specularComponent, CM17dConst.CM17dMeasurementModeEnum measurementMode, bool isOutputMinus = false)
    {
      // The constructor assigns the four settings as given; no combination is checked or rejected
      // here.
      this.MeasurementArea = measurementArea;
      this.SpecularComponent = specularComponent;
      this.MeasurementMode = measurementMode;
      this.IsOutputMinus = isOutputMinus;
    }
    /// <summary>
    /// Constructor.
    /// </summary>
    public CM17dMeasurementCondition()
    {

    }

    #region Public properties
    /// <summary>Measurement area of sensor (MAV, SAV)</summary>
    public CM17dConst.CM17dMeasurementAreaEnum MeasurementArea { get; set; }
    /// <summary>Specular component of sensor (SCI, SCE, SCI_SCE)</summary>
    public CM17dConst.CM17dSpecularComponentEnum SpecularComponent { get; set; }
    /// <summary>Measurement mode of sensor (Color only, Opacity)</summary>
    public CM17dConst.CM17dMeasurementModeEnum MeasurementMode { get; set; }
    /// <summary>Output minus values(true), or limit to larger than 0.0 value(false).</summary>
    public bool IsOutputMinus { get; set; }
    public string SensorName { get { return "CM-17d".T(); } }
    #endregion

    #region Public methods
    /// <summary>
    /// Create a deep copy of this instance.
    /// </summary>
    public CM17dMeasurementCondition DeepClone()
    {
      // IsOutputMinus is copied along with the three enums, so the clone compares equal under
      // IsSame.
      return new CM17dMeasurementCondition(this.MeasurementArea, this.SpecularComponent, this.MeasurementMode, this.IsOutputMinus);
    }

    /// <summary>
    /// The explicit interface implementation returns the typed clone, so callers holding
    /// IMeasurementCondition get the same copy.
    /// </summary>
    IMeasurementCondition IDeepCloneable<IMeasurementCondition>.DeepClone()
    {
      return this.DeepClone();
    }

    /// <summary>
    /// Create measurement condition from CM17dMeasurementConditionDTO.
    /// </summary>
    /// <param name="dto"></param>
    /// <returns></returns>
    public static CM17dMeasurementCondition FromDTO(IMeasurementConditionDTO dto)
    {
      if (dto == null)
      {
        throw new ArgumentNullException("IMeasurementConditionDTO");
      }

      // Only version 1 records can be read; any other version throws NotImplementedException
      // instead of guessing a layout.
      if (dto.Version == 1)
      {
        return FromDTO_V1(dto);
      }

      throw new NotImplementedException();
    }

    private static CM17dMeasurementCondition FromDTO_V1(IMeasurementConditionDTO dto)
    {
      // A version 1 record of another sensor's type fails the cast and throws
      // InvalidCastException.
      var dtoV1 = dto as CM17dMeasurementConditionDTO_V1;
      if (dtoV1 == null)
      {
        throw new InvalidCastException("DTO is not CM17dMeasurementConditionDTO_V1");
      }

      // IsOutputMinus is restored from the record, as ToDTO passes the current value into it.
      return new CM17dMeasurementCondition(dtoV1.MeasurementArea, dtoV1.SpecularComponent, dtoV1.MeasurementMode, dtoV1.IsOutputMinus);
    }

    /// <summary>
    /// It can check whether measurement conditions are same.
    /// </summary>
    /// <param name="measurementCondition">measurement conditions</param>
    /// <returns>result(true:same, false:not same)</returns>
    public bool IsSame(IMeasurementCondition measurementCondition)
    {
      // A null argument or another sensor's condition is never equal to this one.
      if (!(measurementCondition is CM17dMeasurementCondition)) return false;
      var condition = measurementCondition as CM17dMeasurementCondition;

      // All four settings must match, IsOutputMinus included.
      if ((this.MeasurementArea == condition.MeasurementArea) &&
          (this.SpecularComponent == condition.SpecularComponent) &&
          (this.MeasurementMode == condition.MeasurementMode) &&
          (this.IsOutputMinus == condition.IsOutputMinus)
          )
      {
        return true;
      }
      return false;
    }
    public string GetPropertyString(Type t)
    {
      // Only the measurement area has a string form; any other property type gives an empty
      // string.
      if (t == typeof(Welrevel.Libs.Core.Property.MeasurementArea))
        return this.MeasurementArea.ToString();

      return string.Empty;
    }

    /// <summary>
    /// Get group traits of this settings.
    /// </summary>
    public IEnumerable<Welrevel.Libs.Core.GroupTrait> GetGroupTraits()
    {
      var traits = new List<Welrevel.Libs.Core.GroupTrait>();

      // SCI_SCE is checked first, so an SCI_SCE condition in opacity mode yields the Sci and Sce
      // traits, not the backing traits.
      if (this.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE)
      {
        // SCI_SCE
        traits.Add(Welrevel.Libs.Core.GroupTrait.Sci);
        traits.Add(Welrevel.Libs.Core.GroupTrait.Sce);
        return traits;
      }
      else if (this.MeasurementMode == CM17dConst.CM17dMeasurementModeEnum.OPACITY)
      {
        // Reflectance, WhiteBack
        // Reflectance, BlackBack
        traits.Add(new Welrevel.Libs.Core.GroupTrait(Welrevel.Libs.Core.Property.OpacityBacking.WhiteBack));
        traits.Add(new Welrevel.Libs.Core.GroupTrait(Welrevel.Libs.Core.Property.OpacityBacking.BlackBack));
        return traits;
      }

      // Reached only when neither branch returned, so the list is always empty here and a single
      // NoTrait is the result.
      if (traits.Count == 0)
      {
        traits.Add(Welrevel.Libs.Core.GroupTrait.NoTrait);
      }

      return traits;
    }

    /// <summary>
    /// Get group traits of this settings.
    /// </summary>
    /// <returns> The group traits. </returns>
    public IEnumerable<GroupTraitType> GetGroupTraitTypes()
    {
      // By circumstances
      var groups = new List<GroupTraitType>();
      // This list is fixed and does not depend on the current settings; GetActiveGroupTraitType
      // picks which of the three applies.
      groups.Add(GroupTraitType.None);
      groups.Add(GroupTraitType.SpecularComponents);
      groups.Add(GroupTraitType.Opacity);
      return groups;
    }

    /// <summary>
    /// Gets the data transformation object (DTO) of this condition.
    /// </summary>
    /// <returns> A IMeasurementConditionDTO. </returns>
    public IMeasurementConditionDTO ToDTO()
    {
      return new CM17dMeasurementConditionDTO_V1(this.MeasurementArea, this.SpecularComponent, this.MeasurementMode, this.IsOutputMinus);
    }

    /// <summary>
    /// Determines whether this instance measurement mode is Opacity.
    /// </summary>
    /// <returns> true if measurement mode is Opacity, false if it is not. </returns>
    public bool IsMeasurementModeOpacity()
    {
      return this.MeasurementMode == CM17dConst.CM17dMeasurementModeEnum.OPACITY;
    }

    /// <summary>
    /// Determines whether this instance measurement mode is Haze.
    /// </summary>
    /// <returns> true if measurement mode is Haze, false if it is not. </returns>
    public bool IsMeasurementModeHaze()
    {
      return false;
    }

    /// <summary>
    /// Determines whether this instance measurement type is Transmittance.
    /// </summary>
    /// <returns> true if measurement type is Transmittance, false if it is not. </returns>
    public bool IsMeasurementTypeTransmittance()
    {
      return false;
    }

    /// <summary>
    /// Determines whether this instance specular component is SCE.
    /// </summary>
    /// <returns> true if specular component is SCE, false if it is not. </returns>
    public bool IsSpecularComponentSCE()
    {
      return this.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCE;
    }

    public GroupTraitType GetActiveGroupTraitType()
    {
      // Follows the same precedence as GetGroupTraits: SCI_SCE first, then opacity, otherwise
      // None.
      return this.SpecularComponent == CM17dConst.CM17dSpecularComponentEnum.SCI_SCE
          ? GroupTraitType.SpecularComponents
          : this.MeasurementMode == CM17dConst.CM17dMeasurementModeEnum.OPACITY
          ? GroupTraitType.Opacity
          : GroupTraitType.None;
    }

    /// <summary>
    /// Determines whether this instance has measurement mode gloss.
    /// </summary>
    /// <returns> true if it has measurement mode gloss, false if it is not. </returns>
    public bool HasMeasurementModeGloss()
    {
      return false;
    }

    /// <summary>
    /// Determines whether this instance has UV adjustment condition.
    /// </summary>
    /// <returns> true if it has UV adjustment condition, false if it is not. </returns>
    public bool HasUvAdjustmentCondition()
    {
      return false;
    }

    #endregion
  }
}
