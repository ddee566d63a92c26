/*
 * Converts an XYZ value to CIE L*a*b* or Hunter Lab by asking CalcColor for each of the three
 * components separately. Each request uses an observation condition built from the XYZ's own
 * observer and illuminant, plus an optional user illuminant. Results go to the out parameters,
 * which despite their names receive L, a and b in that order.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Sensor
{
  /// <summary>
  /// 測色値の変換クラスです。
  /// </summary>
  public class ColorimetricConverter
  {
    /// <summary>
    /// XYZ座標からCIE L*a*b*に変換します。
    /// </summary>
    /// <param name="xyz">XYZ測色値。</param>
    /// <param name="valueX">X値 取得先。</param>
    /// <param name="valueY">Y値 取得先。</param>
    /// <param name="valueZ">Z値 取得先。</param>
    /// <param name="userIlluminantData">ユーザー分光分布データ。</param>
    public static void ConvertXyzToLab(ColorXYZ xyz, out double valueX, out double valueY, out double valueZ, UserIlluminantDocumentData userIlluminantData=null)
    {
      // A fresh condition is built on each call, so the XYZ's own observer and illuminant decide
      // the result.
      ObservationConditionItem obsCondition = new ObservationConditionItem();
      obsCondition.Observer = xyz.Observer;
      obsCondition.Illuminant = xyz.Illuminant;
      // This is null when the caller passes no user illuminant data.
      obsCondition.UserIlluminant = userIlluminantData;
      // The same list code selects the component and builds its CalcParam. A result of any type
      // other than NumericalEvaluationResult becomes null through the as cast.
      NumericalEvaluationResult lResult      = CalcColor.Calculate(xyz, (int)ListItemCode.Lab_L, obsCondition, new CalcParam((int)ListItemCode.Lab_L)) as NumericalEvaluationResult;
      NumericalEvaluationResult aResult      = CalcColor.Calculate(xyz, (int)ListItemCode.Lab_a, obsCondition, new CalcParam((int)ListItemCode.Lab_a)) as NumericalEvaluationResult;
      NumericalEvaluationResult bResult      = CalcColor.Calculate(xyz, (int)ListItemCode.Lab_b, obsCondition, new CalcParam((int)ListItemCode.Lab_b)) as NumericalEvaluationResult;
      // A missing component result is written as 0.0 instead of being thrown.
      valueX = (lResult != null) ? lResult.Value : 0.0;
      valueY = (aResult != null) ? aResult.Value : 0.0;
      valueZ = (bResult != null) ? bResult.Value : 0.0;
    }
    /// <summary>
    /// XYZ座標からハンターLabに変換します。
    /// </summary>
    /// <param name="xyz">XYZ測色値。</param>
    /// <param name="valueX">X値 取得先。</param>
    /// <param name="valueY">Y値 取得先。</param>
    /// <param name="valueZ">Z値 取得先。</param>
    /// <param name="userIlluminantData">ユーザー分光分布データ。</param>
    public static void ConvertXyzToHunterLab(ColorXYZ xyz, out double valueX, out double valueY, out double valueZ, UserIlluminantDocumentData userIlluminantData = null)
    {
      ObservationConditionItem obsCondition = new ObservationConditionItem();
      obsCondition.Observer = xyz.Observer;
      obsCondition.Illuminant = xyz.Illuminant;
      obsCondition.UserIlluminant = userIlluminantData;
      // These are the same steps as in ConvertXyzToLab, differing only in the Hunter list codes.
      NumericalEvaluationResult lResult = CalcColor.Calculate(xyz, (int)ListItemCode.LabHunter_L, obsCondition, new CalcParam((int)ListItemCode.LabHunter_L)) as NumericalEvaluationResult;
      NumericalEvaluationResult aResult = CalcColor.Calculate(xyz, (int)ListItemCode.LabHunter_a, obsCondition, new CalcParam((int)ListItemCode.LabHunter_a)) as NumericalEvaluationResult;
      NumericalEvaluationResult bResult = CalcColor.Calculate(xyz, (int)ListItemCode.LabHunter_b, obsCondition, new CalcParam((int)ListItemCode.LabHunter_b)) as NumericalEvaluationResult;
      // valueX gets Hunter L, valueY gets a and valueZ gets b, each 0.0 when its result is
      // missing.
      valueX = (lResult != null) ? lResult.Value : 0.0;
      valueY = (aResult != null) ? aResult.Value : 0.0;
      valueZ = (bResult != null) ? bResult.Value : 0.0;
    }
  }
}
