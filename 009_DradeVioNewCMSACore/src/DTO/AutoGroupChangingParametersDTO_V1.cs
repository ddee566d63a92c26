/*
 * Carries the group auto-increment setting: whether it is switched on, and after how many
 * measurements the group advances.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.NewCMSA.Core.DTO {
    /// <summary>
    /// グループ自動インクリメントの設定情報のデータ転送オブジェクト 1
    /// </summary>
    [JsonObject("AutoGroupChangingParameters")]
    public class AutoGroupChangingParametersDTO_V1 : IAutoGroupChangingParametersDTO {

        /// <summary>
        /// 設定が有効であるかどうか
        /// </summary>
        [JsonProperty(nameof(IsActive))]
        public bool IsActive { get; set; }

        /// <summary>
        /// グループが自動インクリメントされる測定回数
        /// </summary>
        [JsonProperty(nameof(AutoGroupChangingCount))]
        public int AutoGroupChangingCount { get; set; }

        /// <summary>
        /// このデータ転送オブジェクトのバージョン
        /// </summary>
        [JsonIgnore]
        public int Version => 1;

        /// <summary>
        /// AutoGroupChangingParametersDTO_V1を新しく作成する
        /// </summary>
        /// <param name="isActive">設定が有効かどうか </param>
        /// <param name="autoGroupChangingCount">グループが自動インクリメントされる測定回数</param>
        public AutoGroupChangingParametersDTO_V1(bool isActive, int autoGroupChangingCount) {
            // The count is stored as given; zero or negative values are not rejected here.
            this.AutoGroupChangingCount = autoGroupChangingCount;
            // The flag and the count are independent, so the count is kept on the object even
            // while IsActive is false.
            this.IsActive = isActive;
        }
    }
}
