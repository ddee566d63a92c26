/*
 * Judges a free ellipsoid against an ellipse tolerance once, at construction, and caches both the
 * judgement and its display text. Value and Judgement then return those cached results without
 * evaluating again.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 楕円判定結果
    /// </summary>
    public class EllipseEvaluationResult : IEvaluationResult
    {
        #region フィールド

        private EllipseTolerance _tolerance;

        private Judgement _judgement;

        #endregion

        #region コンストラクタ

        public EllipseEvaluationResult(FreeEllipsoidParameter freeEllipsoid, EllipseTolerance tolerance)
        {
            _tolerance = tolerance;
            // When the tolerance's ellipse item is disabled, Evaluate is never called and the
            // result is NotApplicable.
            if (tolerance.EllipseItem.Enabled)
            {
                _judgement = _tolerance.Evaluate(freeEllipsoid);
            }
            else
            {
                _judgement = Judgement.NotApplicable;
            }
            // Value is derived from the judgement rather than from the ellipsoid, so it always
            // matches Judgement.
            _evaluationValue = _judgement.DispString();
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// 判定
        /// </summary>
        public Judgement Judgement
        {
            get
            {
                return _judgement;
            }
        }

        readonly string _evaluationValue;
        /// <summary>
        /// 値
        /// </summary>
        public string Value
        {
            get
            {
                return _evaluationValue;
            }
        }

        #endregion

        #region メソッド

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
