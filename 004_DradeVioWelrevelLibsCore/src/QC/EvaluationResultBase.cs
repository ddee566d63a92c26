/*
 * Generic holder for one value, set only through the constructor. The private setter stops derived
 * classes from replacing it later.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class EvaluationResultBase<T>
    {
        #region プロパティ
        T _value;
        public T Value
        {
            get
            {
                return _value;
            }
            private set
            {
                _value = value;
            }
        }
        #endregion
        #region メソッド
        public EvaluationResultBase(T v)
        {
            Value = v;
        }
        #endregion
    }
}
