/*
 * Tolerance contract: Evaluate judges a double and returns a Judgement, Dispatch accepts an
 * IToleranceVisitor, IsSame compares with another tolerance, and ToDTO converts it.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface ITolerance
  {
    void Dispatch(IToleranceVisitor visitor);

    Judgement Evaluate(double d);

    IToleranceDTO ToDTO();

    bool IsSame(ITolerance other);
  }
}
