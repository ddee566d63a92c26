/*
 * Merges several targets into one averaged target. Targets are queued with Add. BuildTarget then
 * feeds each target's measured data to an AverageDataBuilder using the method chosen at
 * construction. It records the source ids in a single averaged-history entry and carries a
 * measurement condition over only when every source agrees on it. The result's data attribute is
 * chosen from the sources' attributes. The queue is kept after a build, so Clear is needed before
 * reusing the builder for another set.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// The builder class to create averaged target.
    /// </summary>
    public class TargetAverageDataBuilder : TargetBuilder
    {
        private List<Target> _targets;
        private AverageDataBuilder.AverageMethod _averageMethod = AverageDataBuilder.AverageMethod.OnlyAverage;

        /// <summary>
        /// The base data builder is null; the averaged data comes only from the added targets.
        /// </summary>
        public TargetAverageDataBuilder(AverageDataBuilder.AverageMethod averageMethod) : base(null)
        {
            _targets = new List<Target>();
            _averageMethod = averageMethod;
        }

        public void Add(Target target)
        {
            _targets.Add(target);
        }

        public void Add(IEnumerable<Target> targets)
        {
            foreach (var target in targets)
            {
                _targets.Add(target);
            }
        }

        public void Clear()
        {
            _targets.Clear();
        }

        public Target BuildTarget(BankToleranceCollection toleranceSet)
        {
            // An empty queue is logged and rejected before any averaging, so AverageDataBuilder
            // never receives zero inputs.
            if (_targets.Count == 0)
            {
                TheLogger.Error(nameof(TargetAverageDataBuilder), nameof(BuildTarget), "There are no targets to build, can't continue, abort");
                throw new System.InvalidOperationException();
            }
            
            // For example, two ordinary targets plus one Demo_Copy target give DemoAveraged.
            DataAttribute attribute = JudgeAttribute(_targets);

            var averageBuilder = new AverageDataBuilder(_averageMethod, attribute);
            List<DataGUID> sourceDataIds = new List<DataGUID>();

            // Ids and data are collected in the same order, one entry per queued target. A target
            // added twice is averaged twice and listed twice.
            foreach(var target in _targets)
            {
                sourceDataIds.Add(target.DataID);
                averageBuilder.AddData(target.Data);
            }

            MeasuredData averageData = averageBuilder.Build();

            // The id follows the base rule, so a DataId set earlier is kept. Tags and additional
            // information start empty, and the tolerances are the ones passed by the caller.
            return new
                Target(GetOrGenerateDataID(),
                       new CreatedDate(System.DateTime.Now),
                       GetHistory(sourceDataIds),
                       averageData,
                       new DataTagCollection(),
                       new AdditionalInfomation(),
                       toleranceSet,
                       CreateSampleMeasurementCondition());
        }

        private DataAttribute JudgeAttribute(List<Target> samples)
        {
            // Any single source with raw attribute value 0, or with one of the demo averaged or
            // copy attributes, makes the whole result DemoAveraged; otherwise it is Averaged.
            if (samples.Any(x => (int)x.Data.DataAttribute == 0
                                 || x.Data.DataAttribute == DataAttribute.DemoAveraged
                                 || x.Data.DataAttribute == DataAttribute.Demo_Copy
                                 || x.Data.DataAttribute == DataAttribute.DemoAveraged_Copy))
            {
                return DataAttribute.DemoAveraged;
            }
            return DataAttribute.Averaged;
        }

        protected DataHistoryCollection GetHistory(IReadOnlyCollection<DataGUID> dataGUIDs)
        {
            // Returns a history with one entry listing all source ids, the current time and the
            // login user. The history set on the base builder and the sources' own histories are
            // not carried over.
            return new DataHistoryCollection(new List<DataAveragedHistory> { new DataAveragedHistory(dataGUIDs, System.DateTimeOffset.Now, LoginUser.LoginUserName) });
        }

        private SampleMeasurementCondition CreateSampleMeasurementCondition()
        {
            IMeasurementCondition measurementCondition = RetrieveMeasurementCondition();
            MeasurementOptionCondition measurementOptionCondition = RetrieveMeasurementOptionCondition();

            return new SampleMeasurementCondition(measurementCondition, measurementOptionCondition);
        }

        private IMeasurementCondition RetrieveMeasurementCondition()
        {
            // A target with no SampleMeasurementCondition contributes null to this sequence.
            IEnumerable<IMeasurementCondition> sampleMeasurementConditions = _targets.Select(t => t.SampleMeasurementCondition?.MeasurementCondition);
            IMeasurementCondition firstMeasurementCondition = sampleMeasurementConditions.FirstOrDefault();

            // If the first target has no condition, the result is null whatever the other targets
            // hold.
            if (firstMeasurementCondition == null)
                return null;

            // Each condition, the first included, is compared with the first. One mismatch gives
            // null; for example A, A, B gives null. A match is deep-cloned, so the new target does
            // not share the source's object.
            if (sampleMeasurementConditions.All(c => firstMeasurementCondition.IsSame(c)))
                return firstMeasurementCondition.DeepClone();

            return null;
        }

        private MeasurementOptionCondition RetrieveMeasurementOptionCondition()
        {
            IEnumerable<MeasurementOptionCondition> sampleMeasurementOptionConditions = _targets.Select(t => t.SampleMeasurementCondition?.MeasurementOptionCondition);
            MeasurementOptionCondition firstMeasurementOptionCondition = sampleMeasurementOptionConditions.FirstOrDefault();

            if (firstMeasurementOptionCondition == null)
                return null;

            // Applies the same rule as for measurement conditions: return a clone only when every
            // option condition matches the first, otherwise null.
            if (sampleMeasurementOptionConditions.All(c => firstMeasurementOptionCondition.IsSame(c)))
                return firstMeasurementOptionCondition.DeepClone();

            return null;
        }
    }
}
