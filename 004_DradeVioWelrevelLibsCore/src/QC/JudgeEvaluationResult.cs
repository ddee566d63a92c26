/*
 * Wraps a Judgement as its stored value. Unlike its sibling results, its Judgement is whatever the
 * caller passed in, not a fixed NotApplicable.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 合否判定一致結果
    /// </summary>
    public class JudgeEvaluationResult : EvaluationResultBase<Judgement>, IEvaluationResult
    {
        #region プロパティ

        /// <summary>
        /// 判定
        /// </summary>
        public Judgement Judgement
        {
            get
            {
                // Judgement and Value return the same stored judgement.
                return base.Value;
            }
        }


        #endregion
        #region メソッド

        public JudgeEvaluationResult(Judgement j)
            : base(j)
        {
        }

        public void Accept(IEvaluationResultVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
