/*
 * Declares one Visit overload for each of five tolerance classes and is paired with
 * ITolerance.Dispatch, which takes this visitor.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public interface IToleranceVisitor
  {
    void Visit(BankTolerance toleranceSet);
    void Visit(NullTolerance tolerance);
    void Visit(NormTolerance tolerance);
    void Visit(UpperLowerTolerance tolerance);
    void Visit(EllipseTolerance tolerance);
  }
}
