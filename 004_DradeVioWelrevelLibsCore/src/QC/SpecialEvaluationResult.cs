/*
 * Abstract base for results that carry an arbitrary object value. Judgement defaults to
 * NotApplicable but is virtual, so subclasses may override it. Accept passes this with its static
 * type SpecialEvaluationResult, so the visitor receives the same overload for every subclass.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 特殊評価
    /// </summary>
    public abstract class SpecialEvaluationResult : IEvaluationResult
    {
        private object _value;
        public SpecialEvaluationResult(object v)
        {
            // The value is stored as given, and null is accepted.
            _value = v;
        }

        /// <summary>
        /// This is the value the virtual Judgement returns unless a subclass overrides it.
        /// </summary>
        readonly Judgement _judgement = Judgement.NotApplicable;
        /// <summary>
        /// 判定
        /// </summary>
        public virtual Judgement Judgement
        {
            get
            {
                return _judgement;
            }
        }

        /// <summary>
        /// 値
        /// </summary>
        public object Value
        {
            get
            {
                return _value;
            }
        }

        /// <summary>
        /// ビジター受け入れ
        /// </summary>
        /// <param name="visitor"></param>
        public void Accept(IEvaluationResultVisitor visitor)
        {
            // The overload is chosen at compile time from SpecialEvaluationResult, not from the
            // runtime subclass.
            visitor.Visit(this);
        }
    }
}
