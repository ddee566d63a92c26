using DradeVio.Welrevel.Libs.Core.Property;
using System;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// Builder for sample structure.
    /// </summary>
    public class MeasuredSampleBuilder : SampleBuilder
    {
        private MeasuredData _measuredData;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="data">Measured data.</param>
        public MeasuredSampleBuilder(MeasuredData data) : base(null)
        {
            // The reading is stored by reference and passed unchanged into every Sample built by
            // this instance.
            _measuredData = data;
        }

        /// <summary>
        /// Method of building sample structure
        /// </summary>
        /// <param name="sampleCounter">Sample counter: For retention number number object to be measured</param>
        /// <returns>Built sample structure</returns>
        public Sample BuildSample(int sampleCounter = -1)
        {
            // A counter of -1 is the default when no measured-object number is given.
            return BuildSampleImpl(new UserName(LoginUser.LoginUserName), sampleCounter, DateTimeOffset.Now);
        }

        /// <summary>
        /// Sample structure builder method
        /// </summary>
        /// <param name="createDate">Created Date</param>
        /// <returns>Built sample structure</returns>
        public Sample BuildSample(DateTimeOffset? createDate)
        {
            // A null date falls back to the current time, and the counter is always -1 on this
            // overload.
            if (createDate == null)
            {
                return BuildSampleImpl(new UserName(LoginUser.LoginUserName), -1, DateTimeOffset.Now);
            }
            else
            {
                return BuildSampleImpl(new UserName(LoginUser.LoginUserName), -1, (DateTimeOffset)createDate);
            }
        }
        /// <summary>
        /// Sample structure builder method
        /// </summary>
        /// <param name="userName">Creating user</param>
        /// <param name="sampleCounter">Sample counter: For retention number number object to be measured</param>
        /// <returns>Built sample structure</returns>
        public Sample BuildSample(UserName userName, int sampleCounter = -1)
        {
            return BuildSampleImpl(userName, sampleCounter, DateTimeOffset.Now);
        }

        /// <summary>
        /// Sample structure builder method
        /// </summary>
        /// <param name="userName">Creating user</param>
        /// <param name="sampleCounter">Sample counter: For retention number number object to be measured</param>
        /// <param name="datetime">Created date and time</param>
        /// <returns>Built sample structure</returns>
        private Sample BuildSampleImpl(UserName userName, int sampleCounter, DateTimeOffset datetime)
        {
            // Every build calls GetOrGenerateDataID and GetHistory on the base builder, so
            // repeated calls on one instance may yield the same ID. Tags, additional information
            // and visual judgement always start empty or not applicable.
            return new Sample(
                        GetOrGenerateDataID(),
                        new CreatedDate(datetime),
                        GetHistory(),
                        _measuredData,
                        new DataTagCollection(),
                        new AdditionalInfomation(),
                        VisualJudgement.NotApplicable,
                        userName,
                        sampleCounter
                        );
        }
    }
}
