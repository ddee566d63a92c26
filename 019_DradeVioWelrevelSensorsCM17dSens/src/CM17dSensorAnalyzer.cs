using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Analyzer;
using DradeVio.Welrevel.Libs.Sensor.Cmmisdk;

namespace DradeVio.Welrevel.Sensors.CM17dSensor.CM17d
{
  /// <summary>
  /// Class for CM17d Sensor Analysis
  /// </summary>
  public class CM17dSensorAnalyzer : ISensorAnalyzer
  {
    /// <summary>
    /// Instace of this class.
    /// </summary>
    private static CM17dSensorAnalyzer _this;

    /// <summary>
    /// Instance of Sensor object.
    /// </summary>
    private ISensor _sensor;
    /// <summary>
    /// Instance of general analyzer.
    /// </summary>
    private GeneralMeasuredDataAnalyzer _generalAnalyzer;

    /// <summary>
    /// Get a method for CM17dSensor Analysis
    /// </summary>
    /// <returns></returns>
    public static CM17dSensorAnalyzer Instance
    {
      get
      {
        return GetInstance();
      }
    }

    /// <summary>
    /// Lazy creation with no lock; two threads calling at the same moment can each build an
    /// instance.
    /// </summary>
    private static CM17dSensorAnalyzer GetInstance()
    {
      if (_this == null)
      {
        _this = new CM17dSensorAnalyzer();
      }
      return _this;
    }

    private CM17dSensorAnalyzer()
    {
      _generalAnalyzer = new GeneralMeasuredDataAnalyzer();
    }

    /// <summary>
    /// Get a string of text validation pattern.
    /// </summary>
    public string UsableCharactorsPattern { get { return CmmisdkAdaptor.USABLE_TEXT_CHARACTORS_PATTERN; } }
    /// <summary>
    /// Set Sensor object to this instance.
    /// </summary>
    /// <param name="realSensor"></param>
    /// <returns></returns>
    public ISensorAnalyzer SetSensor(ISensor realSensor)
    {
      // The sensor is stored on the shared instance, so the last caller's sensor applies to all
      // users; this returns the same instance so calls can be chained.
      this._sensor = realSensor;
      return this;
    }

    /// <summary>
    /// Get properties of selected Type, with selected PropertyCode, in measurement data
    /// </summary>
    /// <typeparam name="T">Type</typeparam>
    /// <param name="measuredData">Measured data</param>
    /// <param name="pCode">PropertyCode</param>
    /// <returns>Matched properties</returns>
    public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
    {
      return this._generalAnalyzer.GetProperties<T>(measuredData, pCode);
    }

    /// <summary>
    /// Get a Measurement Condition of this instance measured data.
    /// </summary>
    /// <param name="measuredData"> measurement result data </param>
    /// <return> A new instance of IMeasurementCondition. </return>
    public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
    {
      var measurementMode = this._generalAnalyzer.GetMeasurementMode(measuredData);
      // Only the first area found is used; a missing area gives the type's default value.
      var measurementArea = this._generalAnalyzer.GetProperties<Welrevel.Libs.Core.Property.MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();
      // Duplicates are removed so that the count in ConvertSpecularComponent reflects distinct
      // components; two distinct values mean SCI_SCE.
      var specularComponents = this._generalAnalyzer.GetProperties<Welrevel.Libs.Core.Property.SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();//重複を削除
      var uvCondition = this._generalAnalyzer.GetProperties<Welrevel.Libs.Core.Property.UvCondition>(measuredData, PropertyCode.UVCondition).Distinct();
      var cond = new CM17dMeasurementCondition
      {
        MeasurementMode = ConvertMeasurementMode(measurementMode, CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY),
        MeasurementArea = measurementArea == Welrevel.Libs.Core.Property.MeasurementArea.MAV_8mm ? CM17dConst.CM17dMeasurementAreaEnum.MAV : CM17dConst.CM17dMeasurementAreaEnum.SAV,
        SpecularComponent = ConvertSpecularComponent(specularComponents, CM17dConst.CM17dSpecularComponentEnum.SCI),
      };
      return cond;
    }

    /// <summary>
    /// Get a Measurement Condition of this instance measured data.
    /// </summary>
    /// <param name="measuredData"> measurement result data </param>
    /// <return> A new instance of IMeasurementCondition. </return>
    public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
    {
      // Unlike GetMeasurementCondition, unknown or missing values fall back to CommonNoneValue
      // instead of a usable default, so an editor can see which settings were absent.
      var measurementMode = this._generalAnalyzer.GetMeasurementMode(measuredData);
      var measurementArea = this._generalAnalyzer.GetProperties<Welrevel.Libs.Core.Property.MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();
      var specularComponents = this._generalAnalyzer.GetProperties<Welrevel.Libs.Core.Property.SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();//重複を削除
      var uvCondition = this._generalAnalyzer.GetProperties<Welrevel.Libs.Core.Property.UvCondition>(measuredData, PropertyCode.UVCondition).Distinct();
      //タイミングによりデータが持たれているとは限らない
      var cond = new CM17dMeasurementCondition
      {
        MeasurementMode = ConvertMeasurementMode(measurementMode, (CM17dConst.CM17dMeasurementModeEnum)this._generalAnalyzer.CommonNoneValue),
        SpecularComponent = ConvertSpecularComponent(specularComponents, (CM17dConst.CM17dSpecularComponentEnum)this._generalAnalyzer.CommonNoneValue),
      };
      if (measurementArea == Welrevel.Libs.Core.Property.MeasurementArea.SAV_3mm)
      {
        cond.MeasurementArea = CM17dConst.CM17dMeasurementAreaEnum.SAV;
      }
      else if (measurementArea == Welrevel.Libs.Core.Property.MeasurementArea.MAV_8mm)
      {
        cond.MeasurementArea = CM17dConst.CM17dMeasurementAreaEnum.MAV;
      }
      else
      {
        // CommonNoneValue is cast into the enum even though it may match no named member.
        cond.MeasurementArea = (CM17dConst.CM17dMeasurementAreaEnum)this._generalAnalyzer.CommonNoneValue;
      }

      return cond;
    }

    /// <summary>
    /// Get max spectral value from measured data.
    /// </summary>
    /// <param name="measuredData"> measurement result data </param>
    /// <returns> max spectral value </returns>
    public double? GetMaxSpectralValue(MeasuredData measuredData)
    {
      return this._generalAnalyzer.GetMaxSpectralValue(measuredData);
    }

    /// <summary>
    /// Valid text is.
    /// </summary>
    /// <param name="text"> The MaxLength is 30. Usable characters match UsableCharactorsPattern. </param>
    /// <returns> true if valid text, false if not. </returns>
    public bool IsValidText(string text)
    {
      // Names are limited to 30 characters and to the pattern from UsableCharactorsPattern.
      var validator = new TextValidator
      {
        MaxLength = 30,
        UsableCharactorsPattern = this.UsableCharactorsPattern,
      };

      return this._generalAnalyzer.IsValidText(validator, text);
    }

    private CM17dConst.CM17dMeasurementModeEnum ConvertMeasurementMode(MeasurementMode measurementMode, CM17dConst.CM17dMeasurementModeEnum defaultValue) {
      // Only Reflectance and Opacity are mapped; every other mode returns the caller's default.
      switch (measurementMode.Value)
      {
        case MeasurementModeEnum.COLOR_ONLY:
          return CM17dConst.CM17dMeasurementModeEnum.COLOR_ONLY;

        case MeasurementModeEnum.OPACITY:
          return CM17dConst.CM17dMeasurementModeEnum.OPACITY;

        default:
          return defaultValue;
      }
    }

    private CM17dConst.CM17dSpecularComponentEnum ConvertSpecularComponent(IEnumerable<Welrevel.Libs.Core.Property.SpecularComponent> specularComponents, CM17dConst.CM17dSpecularComponentEnum defaultValue)
    {
      // Any second distinct component counts as SCI_SCE, whatever the two values are.
      if (specularComponents.Count() > 1)
      {
        return CM17dConst.CM17dSpecularComponentEnum.SCI_SCE;
      }

      // An empty sequence yields the default value of the property type, which decides whether
      // this test or the SCE test matches.
      if (specularComponents.FirstOrDefault() == Welrevel.Libs.Core.Property.SpecularComponent.SCI)
      {
        return CM17dConst.CM17dSpecularComponentEnum.SCI;
      }

      if (specularComponents.FirstOrDefault() == Welrevel.Libs.Core.Property.SpecularComponent.SCE)
      {
        return CM17dConst.CM17dSpecularComponentEnum.SCE;
      }

      return defaultValue;
    }

  }
}
