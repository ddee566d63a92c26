/*
 * Holds the upper, lower, warning and target tolerance items for one tolerance and turns them into
 * an UpperLowerTolerance through the IToleranceBuilder Build method. The constructor starts every
 * item disabled, and callers replace the ones they need through the properties. Build checks that
 * upper, lower and warning are not null, then passes all four current items to the new tolerance.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// 上限・下限用のトレランスビルダー。
    /// Upper、Lower、Warningプロパティにそれぞれトレランスアイテムをセットして、Buildメソッドを呼ぶこと。
    ///
    /// </summary>
    public class UpperLowerToleranceBuilder : IToleranceBuilder
    {
        #region public methods

        /// <summary>
        /// ビルダークラスのコンストラクタ
        ///
        /// <remarks>
        /// デフォルトでは上限・下限・警告規格ともに無効状態になるので
        /// 使用したい規格は適宜セットすること。
        /// 基準規格は任意設定項目。
        /// </remarks>
        /// </summary>
        public UpperLowerToleranceBuilder()
        {
            // Starting from disabled items instead of null keeps the non-null checks in
            // BuildTolerance satisfied when a caller sets only some of the limits.
            Upper = ToleranceItem.Disabled();
            Lower = ToleranceItem.Disabled();
            Warning = ToleranceWarningItem.Disabled();
            Target = ToleranceTargetItem.Disabled();
        }
        #endregion public methods

        #region properties

        /// <summary> 
        /// 上限値 
        /// </summary>
        public ToleranceItem Upper { get; set; }

        /// <summary> 
        /// 下限値 
        /// </summary>
        public ToleranceItem Lower { get; set; }

        /// <summary> 
        /// 警告値 
        /// </summary>
        public ToleranceWarningItem Warning { get; set; }

        /// <summary> 
        /// 基準値 
        /// </summary>
        public ToleranceTargetItem Target { get; set; }

        #endregion properties

        #region IToleranceBuilder interface methods

        public ITolerance Build()
        {
            return BuildTolerance();
        }

        #endregion IToleranceBuilder interface methods

        #region private methods

        private UpperLowerTolerance BuildTolerance()
        {
            // Target is not checked, so it may reach UpperLowerTolerance as null if a caller
            // assigns null to it.
            WelrevelAssert.Assert(Upper != null);
            WelrevelAssert.Assert(Lower != null);
            WelrevelAssert.Assert(Warning != null);
            return new UpperLowerTolerance(Upper, Lower, Warning, Target);
        }

        #endregion private methods
    }
}
