/*
 * Turns a Sample into a Target. The constructor wraps the sample's parts, together with the
 * supplied tolerances and measurement condition, in an intermediate Target that every build reads
 * from. BuildTarget keeps the ID, history, creator and name and appends a ConvertSampleToTarget
 * entry. BuildTargetForCopy uses a new GUID and a history with only a CopySampleToTarget entry.
 * The exceptBank overloads drop the chosen banks from both the copied data and the tolerance
 * collection. The created date is fixed by the first build and reused by later builds on the same
 * instance.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class ConvertTargetBuilder : TargetBuilder
    {
        private Target _originalTarget;
        /// <summary>
        /// This class never sets the field directly; the first build stores DateTimeOffset.Now
        /// here, so repeated builds on one instance share that timestamp.
        /// </summary>
        private DateTimeOffset? _createdDate;
        
        public ConvertTargetBuilder(Sample sample, BankToleranceCollection tolerance, SampleMeasurementCondition cond) : base(null)
        {
            // The intermediate Target holds the sample's own objects; each build creates new tags,
            // additional information and data from it.
            this._originalTarget = new Target(sample.DataID, sample.CreatedDate, sample.History, sample.Data, sample.DataTags, sample.AdditionalInfomation, tolerance, cond, sample.CreateUserID);
            this._originalTarget.Name = sample.Name;
        }

        public Target BuildTarget()
        {
            // The attribute is kept unchanged and every tolerance is deep-copied.
            return BuildTarget(new CopyDataBuilder(_originalTarget.Data, _originalTarget.Data.DataAttribute), this._originalTarget.Tolerances.DeepCopy());
        }

        public Target BuildTarget(IEnumerable<GroupTrait> exceptBank)
        {
            // Except yields the tolerance keys not in exceptBank, with duplicates removed.
            // Example: tolerances keyed A, B and C with exceptBank {B} gives keys A and C, and
            // CopyDataBuilder drops bank B's index from the data.
            var keys = _originalTarget.Tolerances.Keys.Except(exceptBank);
            return BuildTarget(new CopyDataBuilder(_originalTarget.Data, exceptBank), this._originalTarget.Tolerances.DeepCopy(keys));
        }

        public Target BuildTargetForCopy()
        {
            // ConvertDataAttribute maps the attribute to its copy form, for example Measured
            // becomes Measured_Copy.
            return BuildTargetForCopy(new CopyDataBuilder(_originalTarget.Data, CopyDataBuilder.ConvertDataAttribute(_originalTarget.Data.DataAttribute)), this._originalTarget.Tolerances.DeepCopy(), true);
        }

        public Target BuildTargetForCopy(IEnumerable<GroupTrait> exceptBank)
        {
            var keys = _originalTarget.Tolerances.Keys.Except(exceptBank);
            return BuildTargetForCopy(new CopyDataBuilder(_originalTarget.Data, exceptBank), this._originalTarget.Tolerances.DeepCopy(keys), true);
        }

        private Target BuildTarget(CopyDataBuilder cdb, BankToleranceCollection tolerance)
        {
            var history = new List<IDataHistory>(_originalTarget.History);
            history.Add(new ConvertDataHistory(_originalTarget.DataID, DateTimeOffset.Now, LoginUser.LoginUserName, ConvertHistoryType.ConvertSampleToTarget));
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

            // A DeepClone of the condition is passed on instead of the intermediate target's own
            // condition object.
            var cond = _originalTarget.SampleMeasurementCondition.DeepClone();

            // Sets the created date only on the first build; later builds reuse the stored value.
            if (_createdDate.HasValue == false)
            {
                _createdDate = DateTimeOffset.Now;
            }

            // Keeps the sample's DataID and creator and copies Name, so the result stands for the
            // same item as the sample.
            return new Target(_originalTarget.DataID, new CreatedDate(_createdDate.Value), new DataHistoryCollection(history), cdb.Build(), tags, addInfo, tolerance, cond, new UserName((string)_originalTarget.CreateUserID))
                       {
                           Name = _originalTarget.Name
                       };
        }

        /// <summary>
        /// addHistory defaults to true, and both callers pass true.
        /// </summary>
        private Target BuildTargetForCopy(CopyDataBuilder cdb, BankToleranceCollection tolerance, bool addHistory = true)
        {
            var history = new List<IDataHistory>();
            if (addHistory)
            {
                history.Add(new ConvertDataHistory(_originalTarget.DataID, DateTimeOffset.Now, LoginUser.LoginUserName, ConvertHistoryType.CopySampleToTarget));
            }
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

            var cond = _originalTarget.SampleMeasurementCondition.DeepClone();

            if (_createdDate.HasValue == false)
            {
                _createdDate = DateTimeOffset.Now;
            }

            // A new GUID is used, and no creator argument or Name is passed.
            return new Target(DataGUID.Generate(), new CreatedDate(_createdDate.Value), new DataHistoryCollection(history), cdb.Build(), tags, addInfo, tolerance, cond);
        }
    }
}
