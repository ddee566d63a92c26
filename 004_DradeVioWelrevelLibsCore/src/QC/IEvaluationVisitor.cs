/*
 * Visits any evaluation through the IEvaluation interface, not by concrete type.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IEvaluationVisitor
    {
        void Visit(IEvaluation v);
    }
}
