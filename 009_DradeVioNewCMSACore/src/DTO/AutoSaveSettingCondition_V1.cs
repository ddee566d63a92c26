/*
 * Wraps a single flag, whether automatic saving is enabled, as a versioned JSON object.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.NewCMSA.Core.DTO {
    /// <summary>
    /// 自動保存設定のデータ転送オブジェクト 1
    /// </summary>
    [JsonObject("AutoSaveSettingCondition")]
    public class AutoSaveSettingCondition_V1 : IAutoSaveSettingConditionDTO {
        /// <summary>
        /// 自動保存設定を有効にするかどうか
        /// </summary>
        [JsonProperty(nameof(IsAutoSavedChecked))]
        public bool IsAutoSavedChecked { get; set; }

        /// <summary>
        /// このデータ転送オブジェクトのバージョン
        /// </summary>
        [JsonIgnore]
        public int Version => 1;

        /// <summary>
        /// AutoSaveSettingCondition_V1を作成する
        /// </summary>
        /// <param name="isAutoSavedChecked">自動保存設定が有効かどうか</param>
        public AutoSaveSettingCondition_V1(bool isAutoSavedChecked) {
            // This flag is the only serialized state, since Version is ignored in JSON and fixed
            // at 1.
            IsAutoSavedChecked = isAutoSavedChecked;
        }
    }
}
