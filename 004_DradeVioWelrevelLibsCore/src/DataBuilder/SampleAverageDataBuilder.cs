using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// Builder for sample averaging
    /// </summary>
    public class SampleAverageDataBuilder : SampleBuilder
    {
        /// <summary>
        /// List of samples of averaging target
        /// </summary>
        private List<Sample> _samples;

        /// <summary>
        /// Average calculation method
        /// </summary>
        private AverageDataBuilder.AverageMethod _averageMethod;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="averageMethod">averaging method</param>
        public SampleAverageDataBuilder(AverageDataBuilder.AverageMethod averageMethod) : base(null)
        {
            _samples = new List<Sample>();
            // The default method is overwritten by the argument on the next line, so the argument
            // always wins.
            _averageMethod = AverageDataBuilder.AverageMethod.OnlyAverage;
            _averageMethod = averageMethod;
        }

        /// <summary>
        /// Add sample to average
        /// </summary>
        /// <param name="sample">averaged sample</param>
        public void Add(Sample sample)
        {
            _samples.Add(sample);
        }

        /// <summary>
        /// Add sample to average
        /// </summary>
        /// <param name="samples">List of samples to average</param>
        public void Add(IEnumerable<Sample> samples)
        {
            foreach (var sample in samples)
            {
                _samples.Add(sample);
            }
        }

        /// <summary>
        /// Clear samples
        /// </summary>
        public void Clear()
        {
            _samples.Clear();
        }

        /// <summary>
        /// Build sample
        /// </summary>
        /// <param name="sampleCounter">Sample number: For retention number number object to be measured</param>
        /// <returns>Built sample</returns>
        public Sample BuildSample(int sampleCounter = -1)
        {
            // Averaging an empty set is refused: the error is logged, then the method throws.
            if (_samples.Count == 0)
            {
                TheLogger.Error(Resources.SameMessage, Resources.DataBuilder, Resources.Number46, 46);
                throw new System.InvalidOperationException();
            }

            // create measured data
            // データをビルドする
            DataAttribute dataAttribute = JudgeAttribute(_samples);
            // If any input is demo data of any kind, the result is marked DemoAveraged; otherwise
            // it is Averaged.
            AverageDataBuilder dataBuilder = new AverageDataBuilder(_averageMethod, dataAttribute);
            List<DataGUID> dataGUIDs = new List<DataGUID>();
            // Source IDs are collected in insertion order and stored in the averaged history. A
            // sample added twice appears twice and is weighted twice.
            foreach (var smpl in _samples)
            {
                dataGUIDs.Add(smpl.DataID);
                dataBuilder.AddData(smpl.Data);
            }

            MeasuredData measuredData = dataBuilder.Build();

            // This uses DateTime.Now, which converts implicitly to DateTimeOffset with the local
            // offset.
            return new Sample(GetOrGenerateDataID(), new CreatedDate(DateTime.Now), GetHistory(dataGUIDs),
                measuredData, new DataTagCollection(), new AdditionalInfomation(),
                VisualJudgement.NotApplicable, new UserName(LoginUser.LoginUserName), sampleCounter);
        }

        /// <summary>
        /// Decide attribute
        /// </summary>
        /// <param name="samples">Sample list to be averaged</param>
        /// <returns>MeasuredData attribute</returns>
        private DataAttribute JudgeAttribute(List<Sample> samples)
        {
            if (samples.Any(x =>
                x.Data.DataAttribute == DataAttribute.DemoAveraged
                || x.Data.DataAttribute == DataAttribute.Demo
                || x.Data.DataAttribute == DataAttribute.Demo_Copy
                || x.Data.DataAttribute == DataAttribute.DemoAveraged_Copy
                ))
            {
                return DataAttribute.DemoAveraged;
            }
            else
            {
                return DataAttribute.Averaged;
            }
        }

        /// <summary>
        /// Build measurement data DataHistory
        /// </summary>
        /// <returns>Measured data DataHistory</returns>
        protected DataHistoryCollection GetHistory(IReadOnlyCollection<DataGUID> dataGUIDs)
        {
            return new DataHistoryCollection(new List<DataAveragedHistory>
            {
                new DataAveragedHistory(dataGUIDs, DateTimeOffset.Now, LoginUser.LoginUserName)
            });
        }
    }
}
