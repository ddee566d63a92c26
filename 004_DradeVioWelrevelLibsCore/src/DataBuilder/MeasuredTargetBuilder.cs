/*
 * Wraps one measured data set in a new Target, paired with the caller's tolerance collection.
 * Tags, additional information and sample measurement condition all start empty.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// Builder for target
    /// </summary>
    public class MeasuredTargetBuilder : TargetBuilder
    {
        /// <summary>
        /// Passed by reference into each Target built. The constructor does no check on it.
        /// </summary>
        private MeasuredData _measuredData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">measured data</param>
        public MeasuredTargetBuilder(MeasuredData data) : base(null)
        {
            _measuredData = data;
        }

        /// <summary>
        /// Build target
        /// </summary>
        /// <param name="tolerance">Used judgment value</param>
        /// <param name="date">Generation date</param>
        /// <returns>Built target</returns>
        public Target BuildTarget(BankToleranceCollection tolerance, DateTimeOffset? date = null)
        {
            // A null date falls back to the current local time, so calls without a date get
            // different timestamps.
            var createdDate = date != null ? (DateTimeOffset)date : DateTimeOffset.Now;

            // The ID and history come from the base builder. The creator is always the logged-in
            // user and cannot be passed in.
            return new Target(
                        GetOrGenerateDataID(),
                        new CreatedDate(createdDate),
                        GetHistory(),
                        _measuredData,
                        new DataTagCollection(),
                        new Property.AdditionalInfomation(),
                        tolerance,
                        new QC.SampleMeasurementCondition(),
                        new UserName(LoginUser.LoginUserName)
                        );
        }
    }
}
