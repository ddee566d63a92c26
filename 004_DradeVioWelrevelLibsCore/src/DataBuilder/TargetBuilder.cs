/*
 * Turns the wrapped measured-data builder's output into Target objects. BuildTarget is the checked
 * path: the supplied tolerance collection must cover exactly the measured data's traits, and with
 * no user name given it uses the login user. The ForTest variants skip that check and derive
 * tolerances from the data's traits through DefaultToleranceBuilder, producing plain, master or
 * working targets. Each build calls DataBuilder.Build again and takes its id from the base rule.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// The fluent interface, the builder class to create target.
    /// </summary>
    public class TargetBuilder : SampleBuilder
    {
        private ToleranceSetCollectionBuilder _toleranceBuilder;

        public TargetBuilder(MeasuredDataBuilder builder) : base(builder)
        {
            _toleranceBuilder = new ToleranceSetCollectionBuilder();
        }

        public Target BuildTarget(BankToleranceCollection toleranceSet, UserName userName = null)
        {
            MeasuredData data = DataBuilder.Build();

            List<GroupTrait> toleranceKeyList = new List<GroupTrait>(toleranceSet.Keys);

            // The count check and the containment loop work together. For example, traits [A, B]
            // against keys {A, C} pass the count check but fail at B.
            if (toleranceKeyList.Count != data.Traits.Count)
            {
                throw new WelrevelLogicException("Tolerance and Measured data traits don't match");
            }

            for (int i = 0; i < data.Traits.Count; i++)
            {
                if (!toleranceKeyList.Contains(data.Traits[i]))
                {
                    throw new WelrevelLogicException("Tolerance and Measured data traits don't match");
                }
            }
            // A null argument means the current login user is recorded.
            userName = userName == null ? new UserName(LoginUser.LoginUserName) : userName;

            return new Target(GetOrGenerateDataID(),
                       new CreatedDate(DateTime.Now),
                       GetHistory(),
                       data,
                       new DataTagCollection(),
                       new AdditionalInfomation(),
                       toleranceSet,
                       new SampleMeasurementCondition(),
                        userName);
        }

        public Target BuildTargetForTest()
        {
            var data = DataBuilder.Build();
            // Tolerances are generated from the data's own traits, so no match check is needed in
            // the test builds.
            var s = new DefaultToleranceBuilder();

            return new Target(GetOrGenerateDataID(),
                       new CreatedDate(DateTime.Now),
                       GetHistory(),
                       data,
                       new DataTagCollection(),
                       new AdditionalInfomation(),
                       s.BuildForTest(data.Traits), new SampleMeasurementCondition());
        }

        /// <summary>
        /// For Master target build
        /// </summary>
        /// <returns></returns>
        public MasterTarget BuildMasterTargetForTest()
        {
            var data = DataBuilder.Build();
            var s = new DefaultToleranceBuilder();

            return new MasterTarget(GetOrGenerateDataID(),
                       new CreatedDate(DateTime.Now),
                       GetHistory(),
                       data,
                       new DataTagCollection(),
                       new AdditionalInfomation(),
                       s.BuildForTest(data.Traits),
                       new SampleMeasurementCondition());
        }

        /// <summary>
        /// For Working target build
        /// </summary>
        /// <param name="master"></param>
        /// <returns></returns>
        public WorkingTarget BuildWorkingTargetForTest(MasterTarget master)
        {
            var data = DataBuilder.Build();
            var s = new DefaultToleranceBuilder();

            var condition = new MeasurementConditionForTest();
            // The last argument links the working target to the given master's id. A null master
            // throws here.
            return new WorkingTarget(GetOrGenerateDataID(),
                       new CreatedDate(DateTime.Now),
                       GetHistory(),
                       data,
                       new DataTagCollection(),
                       new AdditionalInfomation(),
                       s.BuildForTest(data.Traits),
                       new SampleMeasurementCondition(),
                       master.DataID);
        }
    }
}
