/*
 * Turns a hand-entered MeasuredData into a Target or a Sample, stamped with DateTime.Now at the
 * time of building. Targets need a tolerance collection and a measurement condition, with optional
 * tags and additional information; samples need neither.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class ManualInputTargetBuilder : TargetBuilder
    {
        private MeasuredData _inputMeasuredData;

        public ManualInputTargetBuilder(MeasuredData data) : base(null)
        {
            _inputMeasuredData = data;
        }

        public Target BuildTarget(BankToleranceCollection tolerance, Libs.Core.QC.SampleMeasurementCondition condition)
        {
            // DateTime.Now is read on each call, so two targets built from one builder can carry
            // different dates.
            return new Target(GetOrGenerateDataID(), new CreatedDate(DateTime.Now), GetHistory(), _inputMeasuredData, new DataTagCollection(), new AdditionalInfomation(), tolerance, condition);
        }

        /// <summary>
        /// Same as the short overload, but stores the caller's tags and additional information
        /// instead of empty ones.
        /// </summary>
        public Target BuildTarget(BankToleranceCollection tolerance, Libs.Core.QC.SampleMeasurementCondition condition, DataTagCollection tags, AdditionalInfomation additional)
        {
            return new Target(GetOrGenerateDataID(), new CreatedDate(DateTime.Now), GetHistory(), _inputMeasuredData, tags, additional, tolerance, condition);
        }

        /// <summary>
        /// Tolerances come from DefaultToleranceBuilder.BuildForTest over the data's own group
        /// traits, so the total and each trait get the four fixed Lab items; the condition is a new
        /// default one.
        /// </summary>
        public Target BuildTargetForTest()
        {
            var defaut = new DefaultToleranceBuilder();
            return new Target(GetOrGenerateDataID(), new CreatedDate(DateTime.Now), GetHistory(), _inputMeasuredData, new DataTagCollection(), new AdditionalInfomation(), defaut.BuildForTest(_inputMeasuredData.Traits), new Libs.Core.QC.SampleMeasurementCondition());
        }

        public Sample BuildSample()
        {
            // The sample starts as VisualJudgement.NotApplicable and takes the logged-in user's
            // name at build time.
            return new Sample(GetOrGenerateDataID(), new CreatedDate(DateTime.Now), GetHistory(), _inputMeasuredData, new DataTagCollection(), new AdditionalInfomation(), VisualJudgement.NotApplicable, new UserName(LoginUser.LoginUserName), -1);
        }
    }
}
