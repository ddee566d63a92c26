/*
 * Bundles everything saved with one document: list items, observation and instrument conditions,
 * groups, directory, graph and measured-data settings, the auto-save flag and column widths. Each
 * part is its own versioned DTO typed by an interface, so one part can move to a newer class
 * without changing this one. The two column-width classes show this, reporting Version 1 and 2.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.NewCMSA.Core.DTO {
    /// <summary>
    /// ドキュメントのデータ転送オブジェクト 1
    /// </summary>
    [JsonObject("Document")]
    public class DocumentDTO_V1 : IDocumentDTO {

        [JsonProperty(nameof(DocumentObservationCondition))]
        public IObservationConditionItemDTO DocumentObservationCondition { get; set; }

        [JsonProperty(nameof(DocumentInstrumentCondition))]
        public IInstrumentConditionSettingConditionDTO DocumentInstrumentCondition { get; set; }

        [JsonProperty(nameof(DocumentSkinListItemCollection))]
        public ISkinListItemCollectionDTO DocumentSkinListItemCollection { get; set; }

        [JsonProperty(nameof(DocumentGroupCollection))]
        public IGroupCollectionDTO DocumentGroupCollection { get; set; }

        [JsonProperty(nameof(CurrentDocumentDirectory))]
        public ICurrentDocumentDirectoryDTO CurrentDocumentDirectory { get; set; }

        [JsonProperty(nameof(DocumentGraphSetting))]
        public IGraphSettingDTO DocumentGraphSetting { get; set; }

        [JsonProperty(nameof(DocumentMeasuredDataSetting))]
        public IMeasuredDataSettingDTO DocumentMeasuredDataSetting { get; set; }

        [JsonProperty(nameof(AutoSaveCondition))]
        public IAutoSaveSettingConditionDTO AutoSaveCondition { get; set; }

        /// <summary>
        /// May hold ColumnsWidthDictionaryDTO_V1 or ColumnsWidthDictionaryDTO_V2. Their Version
        /// values, 1 and 2, tell them apart.
        /// </summary>
        [JsonProperty(nameof(ColumnsWidthDictionary))]
        public IColumnsWidthDictionaryDTO ColumnsWidthDictionary { get; set; }

        /// <summary>
        /// Ignored in JSON and fixed at 1, so the document's version is set by the class used and
        /// never read from the file.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;

        /// <summary>
        /// DocumentDTO_V1を作成する
        /// </summary>
        /// <param name="listItemCollection">リストアイテム</param>
        /// <param name="observationConditionItem">観察光源条件</param>
        /// <param name="condition">機器の条件</param>
        /// <param name="groupCollection">グループコレクション</param>
        /// <param name="directory">ドキュメントのディレクトリ</param>
        /// <param name="documentGraphSetting">グラフの設定</param>
        /// <param name="measuredDataSetting">測定データの設定</param>
        /// <param name="autoSavedCondition">自動保存の設定</param>
        /// <param name="columnsWidthDictionary">列幅の設定</param>
        public DocumentDTO_V1(ISkinListItemCollectionDTO listItemCollection,
                                    IObservationConditionItemDTO observationConditionItem,
                                    IInstrumentConditionSettingConditionDTO condition,
                                    IGroupCollectionDTO groupCollection,
                                    ICurrentDocumentDirectoryDTO directory,
                                    IGraphSettingDTO documentGraphSetting,
                                    IMeasuredDataSettingDTO measuredDataSetting,
                                    IAutoSaveSettingConditionDTO autoSavedCondition,
                                    IColumnsWidthDictionaryDTO  columnsWidthDictionary) {
            
            // All nine parts are stored as given without null checks, so a document can be built
            // with some parts left null.
            DocumentSkinListItemCollection = listItemCollection;
            DocumentObservationCondition = observationConditionItem;
            DocumentInstrumentCondition = condition;
            DocumentGroupCollection = groupCollection;
            CurrentDocumentDirectory = directory;
            DocumentGraphSetting = documentGraphSetting;
            DocumentMeasuredDataSetting = measuredDataSetting;
            AutoSaveCondition = autoSavedCondition;
            // On reading, Json.NET matches constructor parameters to JSON keys by name, and only
            // columnsWidthDictionary matches its key. The other properties therefore get null from
            // the constructor and are then filled through their public setters.
            ColumnsWidthDictionary = columnsWidthDictionary;

        }
    }
}
