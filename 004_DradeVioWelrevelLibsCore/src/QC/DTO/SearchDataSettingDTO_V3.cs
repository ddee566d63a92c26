/*
 * Holds the same data-search settings as SearchDataSettingDTO_V2 plus one extra item, DataName, a
 * string-search evaluation item that the constructor takes right after the name. Both classes use
 * the same JSON object id, property names and enum converters. The JSON written from this class
 * therefore differs from the V2 form only by the added DataName key. As in V2, the constructor
 * stores each argument in its public property without checks, the setters stay open for later
 * changes, and a version number of 3 is exposed through Version but kept out of the JSON.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// DTO of Search data settings 
    /// </summary>
    
    [JsonObject("SearchDataSetting")]
    public class SearchDataSettingDTO_V3 : ISearchDataSettingDTO, IWelrevelSerializable
    {
        #region struct

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayMode">SearchRange</param>
        /// <param name="name">SearchName</param>
        /// <param name="dataName">DataName</param>
        /// <param name="startDateTime">StartDateTime</param>
        /// <param name="endDateTime">EndDateTime</param>
        /// <param name="judgements">Judgement</param>
        /// <param name="specularComponents">specularComponents</param>
        /// <param name="measurementModes">measurementModes</param>
        /// <param name="measAreas">measAreas</param>
        /// <param name="uvConditions">uvConditions</param>
        /// <param name="directions">Directions</param>
        /// <param name="datatags">Datatags</param>
        /// <param name="condition">Data condition</param>
        /// <param name="evaluations">evaluations</param>
        /// <param name="hasStartTime">hasStartTime</param>
        /// <param name="hasEndTime"> hasEndTime</param>
        /// <param name="userdefinedInfo">userdefinedInfo</param>
        /// <param name="treeDisplayMode">treeDisplayMode</param>
        public SearchDataSettingDTO_V3(
            ISearchRangeItemDTO displayMode,
            string name,
            IStringSearchEvaluationItemDTO dataName,
            DateTime? startDateTime,
            DateTime? endDateTime,
            bool hasStartTime,
            bool hasEndTime,
            List<Judgement> judgements,
            List<SpecularComponentEnum> specularComponents,
            List<IPropertyDTO> measurementModes,
            List<MeasurementAreaEnum> measAreas,
            List<UvConditionEnum> uvConditions,
            List<GeometryEnum> directions,
            List<IDataTagDTO> datatags,
            DataTagSearchCondition condition,
            List<ISearchEvaluationItemDTO> evaluations,
            List<ISearchUserDefinedInfoItemDTO> userdefinedInfo,
            DataTreeDisplayMode treeDisplayMode
            )
        {
            // Arguments are stored unchanged and unchecked. The displayMode argument fills
            // SearchRange, so the parameter and property names differ here as in V2.
            SearchRange = displayMode;
            Name = name;
            // DataName is the only member this class has beyond the V2 form. A null argument
            // leaves it null, and nothing here ties it to Name.
            DataName = dataName;
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
            // The HasStartTime and HasEndTime flags are kept separately from the nullable dates,
            // and no step here reconciles them. For example, HasEndTime may be false while
            // EndDateTime holds a value, and both are stored as given.
            HasStartTime = hasStartTime;
            HasEndTime = hasEndTime;
            // Each list argument is stored as the same instance the caller passed, not a copy, so
            // later changes by the caller are visible through this object. A null argument stays
            // null instead of becoming an empty list.
            this.Judgement = judgements;
            this.SpecularComponents = specularComponents;
            this.MeasurementModes = measurementModes;
            this.MeasurementAreas = measAreas;
            this.UvConditions = uvConditions;
            this.Directions = directions;
            this.DataTags = datatags;
            // DataTagCondition holds the rule applied across DataTags.
            // StringEnumConverterWithDefault handles its JSON form and receives AND as its default
            // argument, the same setup V2 uses.
            this.DataTagCondition = condition;
            this.EvaluationItems = evaluations;
            this.UserDefinedItems = userdefinedInfo;
            // TreeDisplayMode uses StringEnumConverterWithDefault with AllData as the default
            // argument, matching V2.
            this.TreeDisplayMode = treeDisplayMode;
        }

        #endregion
        
        #region property
        /// <summary>
        /// SearchRange
        /// </summary>
        [JsonProperty("SearchRange")]
        public ISearchRangeItemDTO SearchRange { get; set; }
        /// <summary>
        /// SearchName
        /// </summary>
        [JsonProperty("Name")]
        public string Name { get; set; }
        /// <summary>
        /// DataName
        /// </summary>
        [JsonProperty("DataName")]
        public IStringSearchEvaluationItemDTO DataName { get; set; }

        /// <summary>
        /// StartDateTime
        /// </summary>
        [JsonProperty("StartDateTime")]
        public System.DateTime? StartDateTime { get; set; }

        /// <summary>
        /// EndDateTime
        /// </summary>
        [JsonProperty("EndDateTime")]
        public System.DateTime? EndDateTime { get; set; }

        /// <summary>
        /// HasStartTime
        /// </summary>
        [JsonProperty("HasStartTime")]
        public bool HasStartTime { get; set; }

        /// <summary>
        /// HasEndTime
        /// </summary>
        [JsonProperty("HasEndTime")]
        public bool HasEndTime { get; set; }

        /// <summary>
        /// Judgement
        /// </summary>
        [JsonProperty("Judgement")]
        public List<Judgement> Judgement { get; set; }

        /// <summary>
        /// SpecularComponents
        /// </summary>
        [JsonProperty("SpecularComponents")]
        public List<SpecularComponentEnum> SpecularComponents { get; set; }

        /// <summary>
        /// MeasurementModes
        /// </summary>
        [JsonProperty("MeasurementModes")]
        public List<IPropertyDTO> MeasurementModes { get; set; }

        /// <summary>
        /// MeasurementAreas
        /// </summary>
        [JsonProperty("MeasurementAreas")]
        public List<MeasurementAreaEnum> MeasurementAreas { get; set; }

        /// <summary>
        /// UvConditions
        /// </summary>
        [JsonProperty("UvConditions")]
        public List<UvConditionEnum> UvConditions { get; set; }

        /// <summary>
        /// Directions
        /// </summary>
        [JsonProperty("Directions")]
        public List<GeometryEnum> Directions { get; set; }

        /// <summary>
        ///     タグ
        /// </summary>
        [JsonProperty("DataTags")]
        public List<IDataTagDTO> DataTags { get; set; }

        /// <summary>
        ///     検索条件（AND/OR）
        /// </summary>
        [JsonProperty("DataTagCondition")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DataTagSearchCondition.AND)]
        public DataTagSearchCondition DataTagCondition { get; set; }

        /// <summary>
        /// 検査データ評価値
        /// </summary>
        [JsonProperty("EvaluationItems")]
        public List<ISearchEvaluationItemDTO> EvaluationItems { get; set; }

        /// <summary>
        /// Definied user information items
        /// </summary>
        [JsonProperty("UserDefinedItems")]
        public List<ISearchUserDefinedInfoItemDTO> UserDefinedItems { get; set; }

        /// <summary>
        /// Data tree display mode
        /// </summary>
        [JsonProperty("TreeDisplayMode")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), DataTreeDisplayMode.AllData)]
        public DataTreeDisplayMode TreeDisplayMode { get; set; }

        /// <summary>
        /// The version number is fixed at 3 by the initializer. The readonly field has no setter,
        /// so it cannot change for the life of the object.
        /// </summary>
        private readonly int _version = 3;
        /// <summary>
        /// Version is excluded from JSON by JsonIgnore. Because V2 and V3 share their object id and
        /// property names, a serialized setting records no version number of its own.
        /// </summary>
        [JsonIgnore]
        public int Version => _version;
        #endregion 

    }
}
