/*
 * A visitor with one overload for parent steps and one for child steps.
 */
namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public interface IInspectionStepVisitor
  {
    void Visit(IParentInspectionStep parentStep);

    void Visit(IChildInspectionStep parentStep);
  }
}
