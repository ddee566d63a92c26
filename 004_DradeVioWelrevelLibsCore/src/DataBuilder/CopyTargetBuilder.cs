/*
 * Duplicates a Target under a new GUID. The tolerances are deep-copied, the measurement condition
 * is cloned, and the tags and additional information are re-created. The created date is either
 * supplied through CreatedDate or stamped at the first build. BuildTarget applies the copy
 * attribute and records an OriginalDataHistory entry. BuildTargetByOriginal keeps the attribute
 * and leaves the history empty. The exceptBank overload drops the chosen banks from both the data
 * and the tolerances.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Property;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class CopyTargetBuilder : TargetBuilder
    {
        private Target _originalTarget;
        /// <summary>
        /// Null until CreatedDate is called; otherwise the first build stores DateTimeOffset.Now,
        /// and later builds on this instance reuse it.
        /// </summary>
        private DateTimeOffset? _createdDate;

        public CopyTargetBuilder(Target target) : base(null)
        {
            this._originalTarget = target;
        }

        /// <summary>
        /// Only takes effect if called before a build, because the build reads and then keeps this
        /// value.
        /// </summary>
        public CopyTargetBuilder CreatedDate(DateTimeOffset createdDate)
        {
            _createdDate = createdDate;
            return this;
        }

        public Target BuildTarget()
        {
            return BuildTarget(new CopyDataBuilder(_originalTarget.Data, CopyDataBuilder.ConvertDataAttribute(_originalTarget.Data.DataAttribute)), this._originalTarget.Tolerances.DeepCopy(), true);
        }

        public Target BuildTarget(IEnumerable<GroupTrait> exceptBank)
        {
            // Example: tolerances keyed A, B and C with exceptBank {B} copies only A and C,
            // matching the banks left in the data.
            var keys = _originalTarget.Tolerances.Keys.Except(exceptBank);
            return BuildTarget(new CopyDataBuilder(_originalTarget.Data, exceptBank), this._originalTarget.Tolerances.DeepCopy(keys), true);
        }

        /// <summary>
        /// FileSystemViewにペーストする際に、
        /// 「DataAttribute属性は変更しない」・「ターゲット作成の履歴は削除」オブジェクトとして、返却する
        /// </summary>
        /// <returns></returns>
        public Target BuildTargetByOriginal()
        {
            return BuildTarget(new CopyDataBuilder(_originalTarget.Data, _originalTarget.Data.DataAttribute), this._originalTarget.Tolerances.DeepCopy(), false);
        }

        /// <summary>
        /// addHistory is false only when called from BuildTargetByOriginal.
        /// </summary>
        private Target BuildTarget(CopyDataBuilder cdb, BankToleranceCollection tolerance, bool addHistory = true)
        {
            var history = new List<IDataHistory>();
            if (addHistory)
            {
                history.Add(new OriginalDataHistory(_originalTarget.DataID, DateTimeOffset.Now, LoginUser.LoginUserName));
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

            // A DeepClone of the condition is used instead of the source target's own condition
            // object.
            var cond = _originalTarget.SampleMeasurementCondition.DeepClone();

            if (_createdDate.HasValue == false)
            {
                _createdDate = DateTimeOffset.Now;
            }


            // A new GUID and the chosen created date are used, and no creator argument or Name is
            // passed.
            return new Target(DataGUID.Generate(), new CreatedDate(_createdDate.Value), new DataHistoryCollection(history), cdb.Build(), tags, addInfo, tolerance, cond);
        }
    }
}
