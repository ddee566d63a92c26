/*
 * Builds a Sample from a measured data object that already exists, not from a measured-data
 * builder. The base class is given null and only its id and history state are reused. Name, tags
 * and extra information are optional fluent settings that start empty. Build reads them together
 * with the base id and history.
 */
using System;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
	/// <summary>
	/// Builder class for SensorSample
	/// </summary>
	/// <remarks>
	/// SensorSampleBuilder.Build returns new instance of SensorSample.
	/// </remarks>
	public class SensorSampleBuilder : SampleBuilder
    {
        private MeasuredData _measuredData;
        private DataTagCollection _dataTagCollection;
        private AdditionalInfomation _additionalInfomation;
        private string _name;

        /// <summary>
        /// Build reads _measuredData directly and never touches the base data builder, which is
        /// null here.
        /// </summary>
        public SensorSampleBuilder(MeasuredData measuredData) : base(null)
        {
            _measuredData = measuredData;
            _dataTagCollection = new DataTagCollection();
            _additionalInfomation = new AdditionalInfomation();
            _name = string.Empty;
        }

        public SensorSampleBuilder Name(string name)
        {
            _name = name;
            return this;
        }

        public SensorSampleBuilder DataTagCollection(DataTagCollection dataTagCollection)
        {
            _dataTagCollection = dataTagCollection;
            return this;
        }

        public SensorSampleBuilder AdditionalInfomation(AdditionalInfomation additionalInfomation)
        {
            _additionalInfomation = additionalInfomation;
            return this;
        }

        public Sample Build()
        {
            // The id follows the base rule: a DataId set through the base is kept, otherwise a new
            // one is generated on each Build call.
            var sample = new Sample(GetOrGenerateDataID(), new CreatedDate(DateTime.Now), GetHistory(), _measuredData, _dataTagCollection, _additionalInfomation, VisualJudgement.NotApplicable, new UserName(LoginUser.LoginUserName), -1);

            // With an empty name the sample keeps whatever Name its constructor gave it. Any other
            // value is wrapped in a DataName.
            if (_name != string.Empty) {
            	sample.Name = new DataName(_name);
            }

            return sample;
        }
    }
}
