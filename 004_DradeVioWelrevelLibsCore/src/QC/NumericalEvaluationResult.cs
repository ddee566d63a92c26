/*
 * Holds a numeric measurement, the number of decimal places to show it with, and the tolerance it
 * was judged against. The judgement is computed once, in the constructor. Without a tolerance, the
 * result gets the NullTolerance instance and NotApplicable, and no evaluation runs.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class NumericalEvaluationResult : EvaluationResultBase<double>, IEvaluationResult
    {
        #region フィールド
        private ITolerance _tolerance;
        private Judgement _judgement;
        private int _decimalDigit;
        #endregion
        #region プロパティ
        /// <summary>
        /// 合否判定
        /// </summary>
        public Judgement Judgement
        {
            get
            {
                return _judgement;
            }
        }

        public ITolerance Tolerance
        {
            get
            {
                return _tolerance;
            }
        }

        /// <summary>
        /// 表記小数点桁数
        /// </summary>
        public int DecimalDigit
        {
            get
            {
                return _decimalDigit;
            }
        }
        #endregion
        #region メソッド
        public NumericalEvaluationResult(double d, int decimaldigit)
            : base(d)
        {
            // This path never calls Evaluate; the judgement is set to NotApplicable directly on
            // the next line.
            _tolerance = NullTolerance.TheInstance;
            _judgement = Judgement.NotApplicable;
            _decimalDigit = decimaldigit;
        }
        public NumericalEvaluationResult(double d, int decimaldigit, ITolerance tolerance)
            : base(d)
        {
            _tolerance = tolerance;
            _decimalDigit = decimaldigit;
            // The base constructor has already stored d, so this.Value is ready here. The
            // tolerance must be assigned first, and a null tolerance throws.
            _judgement = _tolerance.Evaluate(this.Value);
        }

        public void Accept(IEvaluationResultVisitor visitor)
        {
            visitor.Visit(this);
        }
        #endregion
    }


}
