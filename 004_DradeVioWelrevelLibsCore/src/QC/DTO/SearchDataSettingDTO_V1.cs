/*
 * Serializable form, version 1, of a whole saved search setting: a name, a search range, an
 * optional date window, filter lists over judgements, specular components, measurement modes,
 * measurement areas, UV conditions, directions and data tags, plus evaluation and user-defined
 * item filters. The evaluation and user-defined items are held through the same DTO interfaces
 * that ISearchEvaluationFromDTOModeler and ISearchUserDefinedInfoItemFromDTOModeler accept.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Core.Property;
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;

    [JsonObject("SearchDataSetting")]
    public class SearchDataSettingDTO_V1 : ISearchDataSettingDTO
    {
        /// <summary>
        /// Each argument lands in one property; displayMode becomes SearchRange and judgements
        /// becomes Judgement. Lists are stored by reference, not copied, so later changes by the
        /// caller show in this object, and null lists stay null.
        /// </summary>
        public SearchDataSettingDTO_V1(ISearchRangeItemDTO displayMode, string name, DateTime? startDateTime, DateTime? endDateTime, bool hasStartTime, bool hasEndTime, List<Judgement> judgements, List<SpecularComponentEnum> specularComponents, List<IPropertyDTO> measurementModes, List<MeasurementAreaEnum> measAreas, List<UvConditionEnum> uvConditions, List<GeometryEnum> directions, List<IDataTagDTO> datatags, DataTagSearchCondition condition, List<ISearchEvaluationItemDTO> evaluations, List<ISearchUserDefinedInfoItemDTO> userdefinedInfo)
        {
            this.SearchRange = displayMode;
            this.Name = name;
            this.StartDateTime = startDateTime;
            this.EndDateTime = endDateTime;
            this.HasStartTime = hasStartTime;
            this.HasEndTime = hasEndTime;
            this.Judgement = judgements;
            this.SpecularComponents = specularComponents;
            this.MeasurementModes = measurementModes;
            this.MeasurementAreas = measAreas;
            this.UvConditions = uvConditions;
            this.Directions = directions;
            this.DataTags = datatags;
            this.DataTagCondition = condition;
            this.EvaluationItems = evaluations;
            this.UserDefinedItems = userdefinedInfo;
        }

        [JsonProperty("SearchRange")]
        public ISearchRangeItemDTO SearchRange { get; set; }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("StartDateTime")]
        public DateTime? StartDateTime { get; set; }

        [JsonProperty("EndDateTime")]
        public DateTime? EndDateTime { get; set; }

        /// <summary>
        /// The start and end times are nullable and paired with HasStartTime and HasEndTime; the
        /// constructor stores both sides independently and does not make them agree.
        /// </summary>
        [JsonProperty("HasStartTime")]
        public bool HasStartTime { get; set; }

        [JsonProperty("HasEndTime")]
        public bool HasEndTime { get; set; }

        [JsonProperty("Judgement")]
        public List<Judgement> Judgement { get; set; }

        [JsonProperty("SpecularComponents")]
        public List<SpecularComponentEnum> SpecularComponents { get; set; }

        [JsonProperty("MeasurementModes")]
        public List<IPropertyDTO> MeasurementModes { get; set; }

        [JsonProperty("MeasurementAreas")]
        public List<MeasurementAreaEnum> MeasurementAreas { get; set; }

        [JsonProperty("UvConditions")]
        public List<UvConditionEnum> UvConditions { get; set; }

        [JsonProperty("Directions")]
        public List<GeometryEnum> Directions { get; set; }

        [JsonProperty("DataTags")]
        public List<IDataTagDTO> DataTags { get; set; }

        /// <summary>
        /// Of the properties typed as a single enum, only this one is given
        /// StringEnumConverterWithDefault, constructed with DataTagSearchCondition.AND as its
        /// argument.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), DataTagSearchCondition.AND)]
        [JsonProperty("DataTagCondition")]
        public DataTagSearchCondition DataTagCondition { get; set; }

        [JsonProperty("EvaluationItems")]
        public List<ISearchEvaluationItemDTO> EvaluationItems { get; set; }

        [JsonProperty("UserDefinedItems")]
        public List<ISearchUserDefinedInfoItemDTO> UserDefinedItems { get; set; }

        /// <summary>
        /// Kept out of the JSON; the value comes from a field fixed at 1.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                return serialization_version;
            }
        }

        private readonly int serialization_version = 1;
    }
}
