/*
 * Assembles a Target from a ready measured data object, an optional name, a tolerance collection,
 * tag names and a sample measurement condition. Tag names are held in a set, so duplicates
 * collapse, and Build turns them into a fresh DataTagCollection. The measurement condition is
 * deep-cloned when it is set, so later changes to the caller's object do not reach the target.
 * Build always generates a new id and pairs the condition with a fixed option condition.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// Builder class for SensorTarget
    /// </summary>
    public class SensorTargetBuilder : TargetBuilder
    {
        private MeasuredData _measuredData;
        /// <summary>
        /// Enumerating a HashSet does not guarantee insertion order, so the order of tags in the
        /// built target may differ from the order the names were added.
        /// </summary>
        private HashSet<string> _dataTagNames;
        private AdditionalInfomation _additionalInfomation;
        private string _name;
        private BankToleranceCollection _tolerances;
        private IMeasurementCondition _sampleMeasurementCondition;

        public SensorTargetBuilder() : base(null)
        {
            _dataTagNames = new HashSet<string>();
            _additionalInfomation = new AdditionalInfomation();
            GetHistory();
            _name = string.Empty;
        }

        public SensorTargetBuilder MeasuredData(MeasuredData measuredData)
        {
            _measuredData = measuredData;
            return this;
        }

        public SensorTargetBuilder Name(string name)
        {
            _name = name;
            return this;
        }

        public SensorTargetBuilder Tolerances(BankToleranceCollection tolerances)
        {
            _tolerances = tolerances;
            return this;
        }

        public SensorTargetBuilder SampleMeasurementCondition(IMeasurementCondition condition)
        {
            _sampleMeasurementCondition = condition.DeepClone();
            return this;
        }

        public SensorTargetBuilder DataTagNames(IEnumerable<string> dataTagNames)
        {
            foreach (var dataTagName in dataTagNames) {
                AddDataTagName(dataTagName);
            }
            return this;
        }

        public SensorTargetBuilder AddDataTagName(string dataTagName)
        {
            // HashSet.Add would also ignore a duplicate, so either way a repeated name is stored
            // only once.
            if (!_dataTagNames.Contains(dataTagName)) {
            	_dataTagNames.Add(dataTagName);
            }
            return this;
        }

        public SensorTargetBuilder AdditionalInfomation(AdditionalInfomation additionalInfomation)
        {
            _additionalInfomation = additionalInfomation;
            return this;
        }

        public virtual Target Build()
        {
            // The id is always freshly generated here, so a DataId set through the base builder
            // has no effect. The option condition is a fixed set of values and is not taken from
            // the caller.
            var target = new Target(DataGUID.Generate(), new CreatedDate(DateTime.Now), GetHistory(), _measuredData, CreateDataTagCollection(), _additionalInfomation, _tolerances, new SampleMeasurementCondition(_sampleMeasurementCondition, new MeasurementOptionCondition(1, 2, QC.ManualAverageMethod.None, 0.1, 3, false, false, false, false, false)));

            // _name starts as an empty string, so unless Name(null) was called the target always
            // gets a DataName, and that name may be empty.
            if (_name != null) {
                target.Name = new DataName(_name);
			}    

            return target;
        }

        protected MeasuredData GetMeasuredData()
        {
            return _measuredData;
        }

        /// <summary>
        /// A new collection is built on every call, so two targets built from one builder do not
        /// share a tag collection.
        /// </summary>
        private DataTagCollection CreateDataTagCollection()
        {
            var dataTagCollection = new DataTagCollection();
            foreach (var tagName in _dataTagNames)
            {
                dataTagCollection.AddDataTag(new DataTag(tagName));
            }

            return dataTagCollection;
        }
    }
}
