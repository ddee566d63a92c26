/*
 * Gives a result's judgement and accepts a visitor for type-specific handling.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IEvaluationResult
    {
        Judgement Judgement { get; }
        void Accept(IEvaluationResultVisitor visitor);
    }
}
