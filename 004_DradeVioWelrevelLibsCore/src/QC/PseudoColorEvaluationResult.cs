/*
 * Carries a display colour as its value. Its judgement is always NotApplicable, and Accept passes
 * it to the visitor.
 */
using System.Drawing;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class PseudoColorEvaluationResult : EvaluationResultBase<System.Drawing.Color>, IEvaluationResult
    {
        public PseudoColorEvaluationResult(System.Drawing.Color c)
            : base(c)
        {
        }

        public Judgement Judgement
        {
            get
            {
                return Judgement.NotApplicable;
            }
        }

        public void Accept(IEvaluationResultVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
