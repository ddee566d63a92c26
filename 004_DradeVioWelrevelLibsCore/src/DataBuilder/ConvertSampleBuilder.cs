/*
 * Turns an existing Target into a Sample. Each public method first copies the measured data
 * through CopyDataBuilder, either with the original attribute, with the copy attribute, or without
 * chosen banks. One of two private assemblers then carries over tags, additional information and
 * visual judgement. BuildSample keeps the target's ID, history, creator and name and appends a
 * ConvertTargetToSample entry. BuildSampleForCopy gives a new GUID, starts the history with a
 * single CopyTargetToSample entry, and records the logged-in user as creator.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class ConvertSampleBuilder : SampleBuilder
    {
        private Target _originalTarget;

        /// <summary>
        /// The SampleBuilder base gets null; every build here reads its input from _originalTarget
        /// instead.
        /// </summary>
        public ConvertSampleBuilder(Target target) : base(null)
        {
            this._originalTarget = target;
        }

        public Sample BuildSample()
        {
            // A conversion keeps the data's attribute as it is, unlike the copy paths, which map
            // it to its _Copy form.
            var cdb = new CopyDataBuilder(_originalTarget.Data, _originalTarget.Data.DataAttribute);
            return BuildSample(cdb.Build());
        }

        public Sample BuildSampleForCopy()
        {
            var cdb = new CopyDataBuilder(_originalTarget.Data, CopyDataBuilder.ConvertDataAttribute(_originalTarget.Data.DataAttribute));
            return BuildSampleForCopy(cdb.Build());
        }

        /// <summary>
        /// The trait-based CopyDataBuilder constructor always applies the copy attribute; traits
        /// that match no bank in the data are ignored.
        /// </summary>
        public Sample BuildSampleForCopy(IEnumerable<GroupTrait> exceptBank)
        {
            var cdb = new CopyDataBuilder(_originalTarget.Data, exceptBank);
            return BuildSampleForCopy(cdb.Build());
        }

        private Sample BuildSample(MeasuredData data)
        {
            // Starts from a new list of the target's history entries, so appending the convert
            // entry leaves the target's own collection untouched.
            var history = new List<IDataHistory>(_originalTarget.History);
            history.Add(new ConvertDataHistory(_originalTarget.DataID, DateTimeOffset.Now, LoginUser.LoginUserName, ConvertHistoryType.ConvertTargetToSample));
            // Tags are rebuilt from their names, so the sample gets new DataTag objects and only
            // each name carries over.
            var tags = new DataTagCollection();
            foreach (var tag in _originalTarget.DataTags.DataTags)
            {
                tags.AddDataTag(new DataTag(tag.Name));
            }

            // A new AdditionalInfomation receives Image, Marker and Comment by assignment, and
            // each user-defined entry is added by its Value.
            var addInfo = new Core.Property.AdditionalInfomation();
            addInfo.Image = _originalTarget.AdditionalInfomation.Image;
            addInfo.Marker = _originalTarget.AdditionalInfomation.Marker;
            addInfo.Comment = _originalTarget.AdditionalInfomation.Comment;
            foreach (var uui in _originalTarget.AdditionalInfomation.UserDefinedInformations.Values)
            {
                addInfo.UserDefinedInformations.Add(uui.Value);
            }

            var vj = _originalTarget.VisualJudgement;
            // Keeps the target's DataID and creator (cast to string for UserName), stamps the
            // current time as the created date, and copies Name through the initializer.
            return new Sample(_originalTarget.DataID, new CreatedDate(DateTimeOffset.Now), new DataHistoryCollection(history), data, tags, addInfo, vj, new UserName((string)_originalTarget.CreateUserID))
                       {
                           Name = _originalTarget.Name
                       };
        }

        private Sample BuildSampleForCopy(MeasuredData data)
        {
            var history = new List<IDataHistory>();
            history.Add(new ConvertDataHistory(_originalTarget.DataID, DateTimeOffset.Now, LoginUser.LoginUserName, ConvertHistoryType.CopyTargetToSample));
            var tags = new DataTagCollection();
            foreach (var tag in _originalTarget.DataTags.DataTags)
            {
                tags.AddDataTag(new DataTag(tag.Name));
            }

            var addInfo = new Core.Property.AdditionalInfomation();
            addInfo.Image = _originalTarget.AdditionalInfomation.Image;
            addInfo.Marker = _originalTarget.AdditionalInfomation.Marker;
            addInfo.Comment = _originalTarget.AdditionalInfomation.Comment;
            foreach (var uui in _originalTarget.AdditionalInfomation.UserDefinedInformations.Values)
            {
                addInfo.UserDefinedInformations.Add(uui.Value);
            }

            var vj = _originalTarget.VisualJudgement;
            // Gets a fresh GUID, the current time and the logged-in user; unlike BuildSample, Name
            // is not assigned here.
            return new Sample(DataGUID.Generate(), new CreatedDate(DateTimeOffset.Now), new DataHistoryCollection(history), data, tags, addInfo, vj, new UserName(LoginUser.LoginUserName));
        }
    }
}
