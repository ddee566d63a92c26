/*
 * Carries a plain text result. Its judgement is always NotApplicable, and Accept passes it to the
 * visitor.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class StringEvaluationResult : EvaluationResultBase<string>, IEvaluationResult
    {
        #region プロパティ
        public Judgement Judgement
        {
            get
            {
                return Judgement.NotApplicable;
            }
        }
        #endregion
        #region メソッド
        /// <summary>
        /// The text is stored through the base constructor, and Value returns it unchanged.
        /// </summary>
        public StringEvaluationResult(string s)
            : base(s)
        {
        }

        public void Accept(IEvaluationResultVisitor visitor)
        {
            visitor.Visit(this);
        }
        #endregion
    }


}
