/*
 * Groups three measurement-data settings for Newtonsoft.Json: the automatic group-changing
 * parameters, valid-value extraction and automatic naming. The constructor stores each by
 * reference. Unlike most sibling classes here, Version has no JsonIgnore.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// 測定データに関する設定クラスのDTO。
    /// </summary>
    [JsonObject("MeasuredDataSetting")]
    public class MeasuredDataSettingDTO_V1 : IMeasuredDataSettingDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="autoGroupChangingParameters">自動グループ切替え条件。</param>
        /// <param name="validValuesExtractor">バリッドバリューの抽出。</param>
        /// <param name="autoNamingSettings">自動命名設定。</param>
        public MeasuredDataSettingDTO_V1(
            IAutoGroupChangingParametersDTO autoGroupChangingParameters,
            IValidValuesExtractorDTO validValuesExtractor,
            IAutoNamingSettingsDTO autoNamingSettings)
        {
            // Settings objects are kept by reference; later changes to them show through this
            // object.
            this.AutoGroupChangingParameters = autoGroupChangingParameters;
            // No null check; a missing extractor is stored as null.
            this.ValidValuesExtractor = validValuesExtractor;
            // Stored by reference under the JSON key AutoNamingSettings.
            this.AutoNamingSettings = autoNamingSettings;
        }

        #endregion

        /// <summary>
        /// 自動グループ切替え条件。
        /// </summary>
        [JsonProperty("AutoGroupChangingParameters")]
        public IAutoGroupChangingParametersDTO AutoGroupChangingParameters { get; set; }

        /// <summary>
        /// バリッドバリューの抽出。
        /// </summary>
        [JsonProperty("ValidValuesExtractor")]
        public IValidValuesExtractorDTO ValidValuesExtractor { get; set; }

        /// <summary>
        /// 自動命名設定。
        /// </summary>
        [JsonProperty("AutoNamingSettings")]
        public IAutoNamingSettingsDTO AutoNamingSettings { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        public int Version
        {
            // Without JsonIgnore, Newtonsoft.Json writes this get-only value as a Version key with
            // value 1. Because the property has no setter, reading the JSON back never assigns it,
            // and the getter still returns 1.
            get
            {
                return 1;
            }
        }
    }
}
