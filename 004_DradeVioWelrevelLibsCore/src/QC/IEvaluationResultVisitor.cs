/*
 * Declares one Visit overload for each evaluation result kind, so a result's Accept can route to
 * type-specific handling; a new result kind needs an overload here, which every implementing
 * visitor must then provide.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    public interface IEvaluationResultVisitor
    {
        void Visit(NotAvailableEvaluationResult item);
        void Visit(ErrorEvaluationResult item);
        void Visit(NoLicenseEvaluationResult item);
        void Visit(NumericalEvaluationResult item);
        void Visit(EllipseEvaluationResult item);
        void Visit(StringEvaluationResult item);
        void Visit(JudgeEvaluationResult item);
        void Visit(SpecialEvaluationResult item);
        void Visit(PseudoColorEvaluationResult item);
        void Visit(ColorimetricEvaluationResult item);
        void Visit(ColorAssessmentEvaluationResult item);
    }
}
