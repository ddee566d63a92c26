/*
 * Takes equation text and named double parameters through setters. Evaluate returns a double, and
 * GetOriginalEquation returns a string.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public interface IUserEquationCalculator
  {
    double Evaluate();

    void SetEquation(string equation);

    void SetParamterValue(string key, double value);

    string GetOriginalEquation();
  }
}
