/*
 * Defines two JSON-serializable versions of an auto-adjust list entry behind
 * IAutoAdjustListItemDTO. Both hold an id, an observation condition, a scope, a judgeable flag and
 * ellipsoid parameters. V2 adds an evaluated group trait. Each class reports its own fixed
 * Version, which is marked JsonIgnore, so the version comes from the concrete type chosen on
 * reading rather than from the JSON.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
	using DradeVio.Welrevel.Libs.Core.DTO;
	using DradeVio.Welrevel.Libs.Infrastructure;
	using Newtonsoft.Json;

    /// <summary>
    /// Uses the same JSON object id as V2, so that id alone does not tell the two versions apart.
    /// </summary>
    [JsonObject("AutoAdjustListItem")]
    public class AutoAdjustListItemDTO_V1 : IAutoAdjustListItemDTO
    {
        /// <summary>
        /// Defaults are Id 8900, no observation condition, EachBank scope, not judgeable and no
        /// ellipsoid parameter. EachBank is also the value handed to the Scope converter.
        /// </summary>
        public AutoAdjustListItemDTO_V1() : this(8900, null, ListItemScope.EachBank, false, null)
        {
        }

        /// <summary>
        /// Assigns each argument to the property of the same role without validation, so null
        /// condition or ellipsoid values pass straight through.
        /// </summary>
        public AutoAdjustListItemDTO_V1(int id, IObservationConditionItemDTO observationConditionItem, ListItemScope scope, bool isJudgeable, IFreeEllipsoidParameterDTO ellipsoidParameter)
        {
            this.Id = id;
            this.ObservationConditionItem = observationConditionItem;
            this.Scope = scope;
            this.IsJudgeable = isJudgeable;
            this.EllipsoidParameter = ellipsoidParameter;
        }


		#region プロパティ

		/// <summary>
		/// Id
		/// </summary>
		[JsonProperty("Id")]
		public int Id { get; set; }

		/// <summary>
		/// Scope
		/// </summary>
		[JsonProperty("Scope"),
		JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
		public ListItemScope Scope { get; set; }

		/// <summary>
		/// IsJudgeable
		/// </summary>
		[JsonProperty("IsJudgeable")]
		public bool IsJudgeable { get; set; }

		/// <summary>
		/// ObservationConditionItem
		/// </summary>
		[JsonProperty("ObservationConditionItem")]
		public IObservationConditionItemDTO ObservationConditionItem { get; set; }

		/// <summary>
		/// EllipsoidParameter
		/// </summary>
		[JsonProperty("EllipsoidParameter")]
		public IFreeEllipsoidParameterDTO EllipsoidParameter { get; set; }

		/// <summary>
		/// Version
		/// </summary>
		[JsonIgnore]
		public int Version { get; } = 1;

		#endregion
	}

    /// <summary>
    /// Has no parameterless constructor, so every instance is built through the six-argument
    /// constructor.
    /// </summary>
    [JsonObject("AutoAdjustListItem")]
    public class AutoAdjustListItemDTO_V2 : IAutoAdjustListItemDTO
    {
        /// <summary>
        /// In the parameter list groupTrait comes before ellipsoidParameter, which is the reverse
        /// of the assignment order below. Because the two have different interface types, swapping
        /// them positionally fails to compile unless one object implements both.
        /// </summary>
        public AutoAdjustListItemDTO_V2(int id, IObservationConditionItemDTO observationConditionItem, ListItemScope scope, bool isJudgeable, IGroupTraitDTO groupTrait, IFreeEllipsoidParameterDTO ellipsoidParameter)
        {
            this.Id = id;
            this.ObservationConditionItem = observationConditionItem;
            this.Scope = scope;
            this.IsJudgeable = isJudgeable;
            this.EllipsoidParameter = ellipsoidParameter;
            this.EvaluatedGroupTrait = groupTrait;
        }

        #region プロパティ

        /// <summary>
        /// Id
        /// </summary>
        [JsonProperty("Id")]
        public int Id { get; set; }

        /// <summary>
        /// Scope
        /// </summary>
        [JsonProperty("Scope"),
        JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        public ListItemScope Scope { get; set; }

        /// <summary>
        /// IsJudgeable
        /// </summary>
        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable { get; set; }

        /// <summary>
        /// ObservationConditionItem
        /// </summary>
        [JsonProperty("ObservationConditionItem")]
        public IObservationConditionItemDTO ObservationConditionItem { get; set; }

        /// <summary>
        /// EllipsoidParameter
        /// </summary>
        [JsonProperty("EllipsoidParameter")]
        public IFreeEllipsoidParameterDTO EllipsoidParameter { get; set; }

        /// <summary>
        /// 評価グループ特性
        /// </summary>
        [JsonProperty("EvaluatedGroupTrait")]
        public IGroupTraitDTO EvaluatedGroupTrait { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        [JsonIgnore]
        public int Version { get; } = 2;

        #endregion
    }


}
