/*
 * Reads a CM-700d measurement condition out of measured data and checks sample names, passing all
 * generic data access to a shared GeneralMeasuredDataAnalyzer. One lazily created instance is
 * handed out through Instance; SetSensor stores a sensor on it and returns that same instance for
 * chaining. Both condition readers take the measurement mode and the distinct specular components
 * from the data and map them to CM-700d enums through ConvertMeasurementType and
 * ConvertMeasurementMode. They differ in the area they set and in the fallback used when no
 * specular component is recognised.
 */
namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d
{
  using System.Collections.Generic;
  using System.Linq;
  using System.Linq.Expressions;
  using DradeVio.Welrevel.Libs.Core;
  using DradeVio.Welrevel.Libs.Core.Property;
  using DradeVio.Welrevel.Libs.Infrastructure;
  using DradeVio.Welrevel.Libs.Sensor;
  using DradeVio.Welrevel.Libs.Sensor.Analyzer;
  using Prism.Logging;

  public class CM700dUSensorAnalyzer : ISensorAnalyzer
  {
    /// <summary>
    /// Backing field for the single instance, created on the first access of Instance.
    /// </summary>
    private static CM700dUSensorAnalyzer _this;

    /// <summary>
    /// Shared by every caller of Instance, because there is only one analyzer object.
    /// </summary>
    private ISensor _sensor;

    /// <summary>
    /// 共通測色データアナライザー
    /// すべての測色機での測色データで必要となるメソッドを提供する
    /// </summary>
    private GeneralMeasuredDataAnalyzer _generalAnalyzer;

    /// <summary>
    /// 唯一のインスタンスを取得する
    /// </summary>
    public static CM700dUSensorAnalyzer Instance => GetInstance();

    /// <summary>
    /// 唯一のインスタンスを取得する
    /// </summary>
    /// <returns>唯一のインスタンス</returns>
    private static CM700dUSensorAnalyzer GetInstance()
    {
      if (_this == null)
      {
        _this = new CM700dUSensorAnalyzer();
      }

      return _this;
    }

    /// <summary>
    /// CM-700d用の測色データアナライザ
    /// </summary>
    private CM700dUSensorAnalyzer()
    {
      this._generalAnalyzer = new GeneralMeasuredDataAnalyzer();
    }

    /// <summary>
    /// Case-insensitive, and the whole text must match: only letters A to Z, digits, underscore,
    /// hyphen, plus and whitespace are allowed. An empty string also matches.
    /// </summary>
    public string UsableCharactorsPattern => "(?i)^[A-Z0-9_\\-+\\s]*$";

    /// <summary>
    /// 測色機を指定し、そのインスタンスを取得する
    /// </summary>
    /// <param name="realSensor">測色機</param>
    /// <returns>指定された測色機のアナライザー</returns>
    public ISensorAnalyzer SetSensor(ISensor realSensor)
    {
      // Because the analyzer is a single shared instance, each call replaces the sensor for all
      // users.
      this._sensor = realSensor;
      return this;
    }

    /// <summary>
    /// 測色機の測色データから、取り出したいプロパティを指定して取り出すコード
    /// </summary>
    /// <typeparam name="T">測色データ</typeparam>
    public IEnumerable<T> GetProperties<T>(MeasuredData measuredData, PropertyCode pCode)
    {
      return this._generalAnalyzer.GetProperties<T>(measuredData, pCode);
    }

    /// <summary>
    /// 測色機から測定条件を取り出す
    /// </summary>
    /// <param name="measuredData">測色機の測色データ</param>
    public IMeasurementCondition GetMeasurementCondition(MeasuredData measuredData)
    {
      //// 分析先のデータにある測定モードを取得する
      var mode = this._generalAnalyzer.GetMeasurementMode(measuredData);

      //// 分析先のデータから測定領域モードを取得する
      this._generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();

      //// 分析先のデータから測定方式モードを取得する
      var specularComponents = this._generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();

      // The area is fixed to USAV regardless of the data. The specular mode falls back to SCI when
      // no recognised component is found.
      return new CM700dUMeasurementCondition(
        CM700dConst.CM700dMeasurementAreaEnum.USAV,
        this.ConvertMeasurementMode(specularComponents, CM700dConst.CM700dMeasurementModeEnum.SCI),
        this.ConvertMeasurementType(mode));
    }

    /// <summary>
    /// 測色機から測定条件を変更用に取り出す
    /// </summary>
    /// <param name="measuredData">測色機の測色データ</param>
    public IMeasurementCondition GetMeasurementConditionForEdit(MeasuredData measuredData)
    {
      //// 分析先のデータにある測定モードを取得する
      var mode = this._generalAnalyzer.GetMeasurementMode(measuredData);

      //// 分析先のデータから測定領域モードを取得する
      var area = this._generalAnalyzer.GetProperties<MeasurementArea>(measuredData, PropertyCode.MeasurementArea).FirstOrDefault();

      //// 分析先のデータから測定方式モードを取得する
      var specularComponents = this._generalAnalyzer.GetProperties<SpecularComponent>(measuredData, PropertyCode.SpecularComponent).Distinct();

      // Unlike GetMeasurementCondition, unrecognised values become the analyzer's common none
      // value, so the result can show them as unset. Any area other than USAV_24mm also becomes
      // that none value.
      var cond = new CM700dUMeasurementCondition
      {
        MeasurementMode = this.ConvertMeasurementMode(specularComponents, (CM700dConst.CM700dMeasurementModeEnum)this._generalAnalyzer.CommonNoneValue),
        MeasurementArea = (CM700dConst.CM700dMeasurementAreaEnum)(area == MeasurementArea.USAV_24mm ? 3 : this._generalAnalyzer.CommonNoneValue),
        MeasCondMode = this.ConvertMeasurementType(mode)
      };

      return cond;
    }

    /// <summary>
    /// 測色機から最大スペクトル値を取得する
    /// </summary>
    /// <param name="measuredData">測色機の測色データ</param>
    public double? GetMaxSpectralValue(MeasuredData measuredData)
    {
      return this._generalAnalyzer.GetMaxSpectralValue(measuredData);
    }

    /// <summary>
    /// 試料名が有効かどうか調べる
    /// </summary>
    /// <param name="text">チェックする文字列</param>
    public bool IsValidText(string text)
    {
      // Sample names are limited to 11 characters and to UsableCharactorsPattern; both limits are
      // handed to the general analyzer, which does the check.
      var validator = new TextValidator
      {
        MaxLength = 11,
        UsableCharactorsPattern = this.UsableCharactorsPattern,
      };

      return this._generalAnalyzer.IsValidText(validator, text);
    }

    private CM700dConst.CM700dMeasurementTypeEnum ConvertMeasurementType(MeasurementMode measurementMode)
    {
      // Only OPACITY is carried over; every other mode becomes Reflectance.
      if (measurementMode.Value == MeasurementModeEnum.OPACITY)
      {
        return CM700dConst.CM700dMeasurementTypeEnum.OPACITY;
      }

      return CM700dConst.CM700dMeasurementTypeEnum.Reflectance;
    }

    private CM700dConst.CM700dMeasurementModeEnum ConvertMeasurementMode(IEnumerable<SpecularComponent> specularComponents, CM700dConst.CM700dMeasurementModeEnum defaultValue)
    {
      // Two or more distinct components mean both were measured; for example, SCI plus SCE gives
      // SCI_SCE.
      if (specularComponents.Count() > 1)
      {
        return CM700dConst.CM700dMeasurementModeEnum.SCI_SCE;
      }

      // With one component or none, the first element decides. An empty sequence gives
      // FirstOrDefault's default value, which reaches defaultValue only if it matches neither SCI
      // nor SCE.
      if (specularComponents.FirstOrDefault() == SpecularComponent.SCI)
      {
        return CM700dConst.CM700dMeasurementModeEnum.SCI;
      }

      if (specularComponents.FirstOrDefault() == SpecularComponent.SCE)
      {
        return CM700dConst.CM700dMeasurementModeEnum.SCE;
      }

      return defaultValue;
    }
  }
}
