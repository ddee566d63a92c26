/*
 * Duplicates a Sample as a new Sample. The data goes through CopyDataBuilder with the copy
 * attribute, optionally leaving out given banks. The result gets a new GUID, the current time, the
 * logged-in user as creator, and a history with only an OriginalDataHistory entry pointing to the
 * source's ID. Tags, additional information and visual judgement carry over, but the name does
 * not.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class CopySampleBuilder : SampleBuilder
    {
        private Sample _originalSample;

        public CopySampleBuilder(Sample sample) : base(null)
        {
            this._originalSample = sample;
        }

        public Sample BuildSample()
        {
            var cdb = new CopyDataBuilder(_originalSample.Data, CopyDataBuilder.ConvertDataAttribute(_originalSample.Data.DataAttribute));
            return BuildSample(cdb.Build());
        }

        public Sample BuildSample(IEnumerable<GroupTrait> exceptBank)
        {
            // The trait-based CopyDataBuilder constructor also applies the copy attribute, so both
            // overloads mark the data as a copy.
            var cdb = new CopyDataBuilder(_originalSample.Data, exceptBank);
            return BuildSample(cdb.Build());
        }

        private Sample BuildSample(MeasuredData data)
        {
            var history = new List<IDataHistory>();
            // The history starts empty rather than copying the source's, and its single entry
            // records the source's DataID.
            history.Add(new OriginalDataHistory(_originalSample.DataID, DateTimeOffset.Now, LoginUser.LoginUserName));

            var tags = new DataTagCollection();
            foreach (var tag in _originalSample.DataTags.DataTags)
            {
                tags.AddDataTag(new DataTag(tag.Name));
            }

            var addInfo = new Core.Property.AdditionalInfomation();
            addInfo.Image = _originalSample.AdditionalInfomation.Image;
            addInfo.Marker = _originalSample.AdditionalInfomation.Marker;
            addInfo.Comment = _originalSample.AdditionalInfomation.Comment;
            foreach (var uui in _originalSample.AdditionalInfomation.UserDefinedInformations.Values)
            {
                addInfo.UserDefinedInformations.Add(uui.Value);
            }

            var vj = _originalSample.VisualJudgement;
            // Name is not assigned, so the copy has no name from the source.
            return new Sample(DataGUID.Generate(), new CreatedDate(DateTimeOffset.Now), new DataHistoryCollection(history), data, tags, addInfo, vj, new UserName(LoginUser.LoginUserName));
        }
    }
}
