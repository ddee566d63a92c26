/*
 * Wraps the auto-save checkbox flag as a bindable property that is off by default, with conversion
 * to and from a version-1 DTO whose field is IsAutoSavedChecked.
 */
using DradeVio.NewCMSA.Core.DTO;
using Prism.Mvvm;
using System;

namespace DradeVio.NewCMSA.Core
{
    public class AutoSaveSettingCondition : BindableBase
    {
        private bool _isAutoSaved;

        public AutoSaveSettingCondition() : this(false) { }

        public AutoSaveSettingCondition(bool isAutoSaved)
        {
            IsAutoSaved = isAutoSaved;
        }

        /// <summary>
        /// 自動保存するがチェックされているか。
        /// </summary>
        public bool IsAutoSaved
        {
            get => _isAutoSaved;
            set
            {
                SetProperty(ref _isAutoSaved, value);
            }
        }

        public IAutoSaveSettingConditionDTO ToDTO()
        {
            return new AutoSaveSettingCondition_V1(IsAutoSaved);
        }

        /// <summary>
        /// Only version 1 is read. Other versions, or a version-1 DTO that is not
        /// AutoSaveSettingCondition_V1, throw NotSupportedException. A null argument fails when
        /// Version is read.
        /// </summary>
        public static AutoSaveSettingCondition FromDTO(IAutoSaveSettingConditionDTO condition)
        {
            if (condition.Version == 1)
            {
                return FromDTO_V1(condition);
            }
            throw new NotSupportedException();
        }

        private static AutoSaveSettingCondition FromDTO_V1(IAutoSaveSettingConditionDTO condition)
        {
            if (condition is AutoSaveSettingCondition_V1 condition_V1)
            {
                return new AutoSaveSettingCondition(condition_V1.IsAutoSavedChecked);
            }
            throw new NotSupportedException();
        }
    }
}
