/*
 * Turns an already-built MeasuredData into a Target or a Sample, stamped with the date given
 * through CreatedDate. Both results get a fresh empty tag collection and additional information.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class ImportTargetBuilder : TargetBuilder
    {
        private MeasuredData _measuredData;
        /// <summary>
        /// If CreatedDate is never called this stays default(DateTime), which is DateTime.MinValue,
        /// and that is the date stamped.
        /// </summary>
        private DateTime _createdDate;

        public ImportTargetBuilder(MeasuredData data) : base(null)
        {
            _measuredData = data;
        }

        public ImportTargetBuilder CreatedDate(DateTime date)
        {
            this._createdDate = date;
            return this;
        }

        public Target BuildTarget(BankToleranceCollection tolerance)
        {
            // The tolerance comes from the caller; the measurement condition is always a new
            // default one.
            return new Target(GetOrGenerateDataID(), new CreatedDate(this._createdDate), GetHistory(), _measuredData, new DataTagCollection(), new AdditionalInfomation(), tolerance, new Libs.Core.QC.SampleMeasurementCondition());
        }

        public Sample BuildSample()
        {
            // Samples start as VisualJudgement.NotApplicable, with the login user's name read at
            // the moment of the call.
            return new Sample(GetOrGenerateDataID(), new CreatedDate(this._createdDate), GetHistory(), _measuredData, new DataTagCollection(), new AdditionalInfomation(), VisualJudgement.NotApplicable, new UserName(LoginUser.LoginUserName), -1);
        }
    }
}
