/*
 * Marks an evaluation that was skipped for lack of a licence. It carries no value, its judgement
 * is always NotApplicable, and one shared instance serves all callers.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// ライセンス無し評価結果
    /// </summary>
    public class NoLicenseEvaluationResult : IEvaluationResult
    {
        /// <summary>
        /// The class has no fields, so this single instance can be reused everywhere. The implicit
        /// public constructor still allows others.
        /// </summary>
        public static readonly NoLicenseEvaluationResult TheInstance = new NoLicenseEvaluationResult();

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
