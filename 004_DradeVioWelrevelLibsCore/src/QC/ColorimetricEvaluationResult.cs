/*
 * Carries a colorimetric value as text, together with the number of decimal places to show it
 * with. Judgement is always NotApplicable, and Accept passes the object to the visitor's matching
 * Visit overload.
 */
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class ColorimetricEvaluationResult : EvaluationResultBase<string>, IEvaluationResult
    {
        #region フィールド
        private int _decimalDigit;
        #endregion
        public ColorimetricEvaluationResult(string d, int decimaldigit)
            : base(d)
        {
            // Stored as given; no range check is made, so callers decide what zero or a negative
            // count means.
            _decimalDigit = decimaldigit;
        }

        public Judgement Judgement
        {
            get
            {
                return Judgement.NotApplicable;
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


        public void Accept(IEvaluationResultVisitor visitor)
        {
            visitor.Visit(this);
        }
    }
}
