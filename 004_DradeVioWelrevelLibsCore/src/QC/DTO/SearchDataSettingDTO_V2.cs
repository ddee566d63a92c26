/*
 * Holds one set of data-search settings as a plain object that Newtonsoft.Json writes under fixed
 * property names: search range, name, date bounds, judgement and measurement filters, tags with
 * their AND/OR rule, evaluation and user-defined items, and tree display mode. The constructor
 * puts each argument into its matching public property, and every property keeps a public setter,
 * so values can also be replaced after construction. The two enum properties name
 * StringEnumConverterWithDefault as their converter and pass it a default value. A version number
 * of 2 is exposed through Version but kept out of the JSON. No member checks or normalizes input,
 * so callers decide what a null or empty list means.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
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
    public class SearchDataSettingDTO_V2 : ISearchDataSettingDTO, IWelrevelSerializable
    {
        #region struct

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="displayMode">SearchRange</param>
        /// <param name="name">SearchName</param>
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
        public SearchDataSettingDTO_V2(
            ISearchRangeItemDTO displayMode,
            string name,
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
            // Assignments run with no null checks or validation. The displayMode argument ends up
            // in SearchRange, so the parameter name differs from the property it fills.
            SearchRange = displayMode;
            Name = name;
            StartDateTime = startDateTime;
            EndDateTime = endDateTime;
            // The HasStartTime and HasEndTime flags are stored independently of the nullable
            // dates, and nothing here keeps them consistent. For example, HasStartTime can be true
            // while StartDateTime is null, and code reading this object sees both values exactly
            // as given.
            HasStartTime = hasStartTime;
            HasEndTime = hasEndTime;
            // Lists are reference types, so each list is stored as the same instance the caller
            // passed, not a copy. Later changes the caller makes to that list appear here too. A
            // null argument leaves the property null rather than empty.
            this.Judgement = judgements;
            this.SpecularComponents = specularComponents;
            this.MeasurementModes = measurementModes;
            this.MeasurementAreas = measAreas;
            this.UvConditions = uvConditions;
            this.Directions = directions;
            this.DataTags = datatags;
            // The condition argument becomes DataTagCondition, the rule applied across DataTags.
            // Its JSON form goes through StringEnumConverterWithDefault, which receives AND as its
            // default argument.
            this.DataTagCondition = condition;
            this.EvaluationItems = evaluations;
            this.UserDefinedItems = userdefinedInfo;
            // TreeDisplayMode is also serialized through StringEnumConverterWithDefault, with
            // AllData passed as its default argument.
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
        /// The version number is fixed at 2 by the field initializer. Being readonly with no
        /// setter, it cannot be changed once the object exists.
        /// </summary>
        private readonly int _version = 2;
        /// <summary>
        /// Version is marked JsonIgnore, so serialized output carries no version number. The number
        /// is available only from an in-memory instance of this type.
        /// </summary>
        [JsonIgnore]
        public int Version => _version;
        #endregion 

    }
}
