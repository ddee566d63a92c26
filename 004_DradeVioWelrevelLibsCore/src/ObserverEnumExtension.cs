/*
 * Extension methods on ObserverEnum: one converts a value to the short code passed to the colour
 * calculation, and the other returns display text, translated through TheGlobalization for the two
 * degree values.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// ObserverEnum に関するユーティリティメソッドを提供するクラス。
    /// </summary>
    public static class ObserverEnumExtension
    {
        /// <summary>
        /// <seealso cref="ObserverEnum"/>の値を指定すると
        /// CalcColor.BasicProperty.Observer_Type の値を返す。<br />
        /// <br />
        /// 本クラスの ObserverEnum と CalcColor.BasicProperty.Observer_Type は数値が等しいので、
        /// short にキャストして返す実装を持つ。
        /// </summary>
        public static short MapToCalcColor(this ObserverEnum e)
        {
            // Any change to ObserverEnum's numeric values changes the code passed on.
            return (short)e;
        }

        public static string DispString(this ObserverEnum e)
        {
            string strDisp = string.Empty;
            switch (e)
            {
                case ObserverEnum.Unknown:
                    // The Unknown text is returned without translation, unlike the two degree
                    // labels below.
                    strDisp = IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14304);
                    break;

                case ObserverEnum.Deg2:
                    strDisp = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14322));
                    break;

                case ObserverEnum.Deg10:
                    strDisp = TheGlobalization.Default.T(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14362));
                    break;

                default:
                    // An unlisted value raises an assertion, and the method then returns an empty
                    // string.
                    WelrevelAssert.Assert(false, IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14404), IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(14450));
                    break;
            }

            return strDisp;
        }
    }
}
