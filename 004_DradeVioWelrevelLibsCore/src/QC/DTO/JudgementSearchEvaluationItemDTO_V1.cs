/*
 * Serializable form, version 1, of a search evaluation item that matches on a Judgement value,
 * keeping the item's name and the list item it was built from.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using System;

    [JsonObject("JudgementSearchEvaluationItem")]
    public class JudgementSearchEvaluationItemDTO_V1 : IJudgementSearchEvaluationItemDTO
    {
        /// <summary>
        /// Parameterless construction gives a null name and original item and a condition of
        /// Judgement.OK.
        /// </summary>
        public JudgementSearchEvaluationItemDTO_V1() : this(null, QC.Judgement.OK, null) { }   

        public JudgementSearchEvaluationItemDTO_V1(string name, Judgement condition, IListItemDTO listItemDTO)
        {
            this.Name = name;
            this.JudgementSearchCondition = condition;
            this.OriginalItem = listItemDTO;
        }

        [JsonProperty("Name")]
        public string Name { get; set; }

        [JsonProperty("JudgementSearchCondition")]
        public Judgement JudgementSearchCondition { get; set; }

        [JsonProperty("OriginalItem")]
        public IListItemDTO OriginalItem { get; set; }

        /// <summary>
        /// Version is left out of the JSON and read from a field fixed at 1.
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
