/*
 * Marks an evaluation that failed. It holds no value, its judgement is always NotApplicable, and
 * callers can share one instance through TheInstance.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// エラー評価結果
    /// </summary>
    public class ErrorEvaluationResult : IEvaluationResult
    {
        /// <summary>
        /// The class has no fields, so this single shared instance can serve every caller. The
        /// implicit public constructor still allows new instances.
        /// </summary>
        public static readonly ErrorEvaluationResult TheInstance = new ErrorEvaluationResult();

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
