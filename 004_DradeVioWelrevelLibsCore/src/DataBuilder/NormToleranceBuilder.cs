/*
 * Builds a NormTolerance from a distance item and a warning item. Both start disabled, so Build
 * works without any setup.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class NormToleranceBuilder : IToleranceBuilder
    {
        private ToleranceItem _distance;
        private ToleranceWarningItem _warning;
        public NormToleranceBuilder()
        {
            Distance = ToleranceItem.Disabled();
            Warning = ToleranceWarningItem.Disabled();
        }
        public ToleranceItem Distance { get => _distance; set => _distance = value; }
        public ToleranceWarningItem Warning { get => _warning; set => _warning = value; }
        /// <summary>
        /// Returns the same object as BuildTolerance, typed as the interface for generic tolerance
        /// builders.
        /// </summary>
        public ITolerance Build()
        {
            return BuildTolerance();
        }
        public NormTolerance BuildTolerance()
        {
            // The setters accept null, so these checks catch a cleared item before the
            // NormTolerance is created.
            WelrevelAssert.Assert(Distance != null, "MeasuredBankData.Name", "MeasuredBankData.Name is required.", 23);
            WelrevelAssert.Assert(Warning != null, "MeasuredBankData.Name", "MeasuredBankData.Name is required.", 24);

            return new NormTolerance(Distance, Warning);
        }
    }
}
