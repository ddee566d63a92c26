/*
 * Holds the id and history shared by the sample and target builders. Each setter returns the same
 * builder so calls can chain. At build time a subclass gets either the id the caller set or a
 * freshly generated one. BuildSample joins this state with the wrapped measured-data builder's
 * output, the current time, the login user name and fixed defaults.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Property;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class SampleBuilder
    {
        private MeasuredDataBuilder _dataBuilder;
        private DataGUID _dataId;
        private DataHistoryCollection _history;

        protected SampleBuilder(MeasuredDataBuilder builder)
        {
            _dataBuilder = builder;
            // Invalid means no id has been set, so GetOrGenerateDataID makes a new one when the
            // object is built.
            _dataId = DataGUID.Invalid;
            _history = new DataHistoryCollection();
        }

        public MeasuredDataBuilder DataBuilder
        {
            get { return _dataBuilder; }
        }

        public SampleBuilder DataHistory(DataHistoryCollection history)
        {
            _history = history;
            return this;
        }

        public SampleBuilder DataId(DataGUID dataId)
        {
            _dataId = dataId;
            return this;
        }

        public Sample BuildSample()
        {
            return new Sample(GetOrGenerateDataID(), new CreatedDate(DateTime.Now), _history, _dataBuilder.Build(), new DataTagCollection(), new AdditionalInfomation(), VisualJudgement.NotApplicable, new Property.UserName(LoginUser.LoginUserName), -1);
        }

        protected DataGUID GetOrGenerateDataID()
        {
            // If no valid id was set, each call generates a new one, so building twice from one
            // builder gives two different ids.
            return _dataId.IsValid ? _dataId : DataGUID.Generate();
        }

        protected DataHistoryCollection GetHistory()
        {
            return _history;
        }
    }
}
