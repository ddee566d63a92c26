/*
 * Marks a value that could not be measured. It carries no data, its judgement is always
 * NotApplicable, and one shared instance serves all callers.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 測定不能評価結果
    /// </summary>
    public class NotAvailableEvaluationResult : IEvaluationResult
    {
        /// <summary>
        /// The class has no fields, so this single instance can be reused everywhere. The implicit
        /// public constructor still allows others.
        /// </summary>
        public static readonly NotAvailableEvaluationResult TheInstance = new NotAvailableEvaluationResult();

        #region IEvaluationResult メンバ

        /// <summary>
        /// 判定
        /// </summary>
        public Judgement Judgement
        {
            get
            {
                return Judgement.NotApplicable;
            }
        }

        /// <summary>
        /// ビジター受け入れ
        /// </summary>
        /// <param name="visitor"></param>
        public void Accept(IEvaluationResultVisitor visitor)
        {
            visitor.Visit(this);
        }

        #endregion
    }
}
