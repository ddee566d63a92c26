/*
 * Holds the application-wide settings as one JSON object. These are the observation and instrument
 * conditions, the list-item history, the graph and valid-value settings, the last folder and the
 * language. Each JSON key comes from its property name through nameof, so renaming a property also
 * renames its key, and files saved under the old key no longer fill that property.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System;

namespace DradeVio.NewCMSA.Core.DTO {
    /// <summary>
    /// アプリケーション設定のデータ転送オブジェクト 1
    /// </summary>
    [JsonObject("AppSetting")]
    public class AppSettingDTO_V1 : IAppSettingDTO {
        [JsonProperty(nameof(ObservationConditionAppHistory))]
        public IObservationConditionItemDTO ObservationConditionAppHistory { get; set; }

        [JsonProperty(nameof(ActiveListItemCollectionAppHistory))]
        public ISkinListItemCollectionDTO ActiveListItemCollectionAppHistory { get; set; }

        [JsonProperty(nameof(InstrumentConditionSettingCondition))]
        public IInstrumentConditionSettingConditionDTO InstrumentConditionSettingCondition { get; set; }

        [JsonProperty(nameof(GraphSetting))]
        public IGraphSettingDTO GraphSetting { get; set; }

        /// <summary>
        /// documentを開いたディレクトリのパスもしくは最後に開いたdocumentのディレクトリのパス
        /// </summary>
        [JsonProperty(nameof(FolderPath))]
        public string FolderPath { get; set; }

        [JsonProperty(nameof(ValidValuesExtractor))]
        public IValidValuesExtractorDTO ValidValuesExtractor { get; set; }

        /// <summary>
        /// StringEnumConverter writes the enum member's name rather than its number, so renaming a
        /// member stops older files that hold the old name from being read.
        /// </summary>
        [JsonProperty(nameof(LanguageSetting))]
        [JsonConverter(typeof(StringEnumConverter))]
        public LanguageSettingEnum LanguageSetting { get; set; }

        /// <summary>
        /// Excluded from JSON, so the version always comes from the class itself and never from
        /// file contents.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;

        /// <summary>
        /// Every argument is stored as given, with no null checks, and the parameter order does not
        /// follow the property order.
        /// </summary>
        public AppSettingDTO_V1(ISkinListItemCollectionDTO listItemCollectionAppHistory, IObservationConditionItemDTO observationConditionItem, IInstrumentConditionSettingConditionDTO condition, IGraphSettingDTO graphSetting, IValidValuesExtractorDTO validValuesExtractor, string folderPath, LanguageSettingEnum languageSetting) {
            this.ActiveListItemCollectionAppHistory = listItemCollectionAppHistory;
            this.ObservationConditionAppHistory = observationConditionItem;
            this.InstrumentConditionSettingCondition = condition;
            this.GraphSetting = graphSetting;
            this.FolderPath = folderPath;
            this.ValidValuesExtractor = validValuesExtractor;
            this.LanguageSetting = languageSetting;
        }
    }
}
