/*
 * Holds one group-trait list entry as a plain data object for Json.NET. Five private fields back
 * read-write properties that are written under fixed JSON names. Version is kept out of JSON and
 * always returns 1 for this class, and nothing here checks or changes the stored values.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// グループ傾向（PP-6000再生成機能対応前。GroupTraitListItemDTOにConvert可能）
    /// </summary>
    [JsonObject("GroupTraitListItem")]
    public class GroupTraitListItemDTO_V1 : IGroupTraitListItemDTO
    {
        private int _id;
        private ListItemScope _scope;
        private bool _isJudgeable;
        private string _dispstr;
        private string _dispstrSelected;
        /// <summary>
        /// Fixed at 1 for every instance, because it is readonly and no constructor assigns it; the
        /// getter-only Version property exposes it and Json.NET never writes it.
        /// </summary>
        private readonly int _Version = 1;

        /// <summary>
        /// Private, so only code inside this class can call it; each argument goes through its
        /// setter and is stored unchanged.
        /// </summary>
        private GroupTraitListItemDTO_V1(int id, ListItemScope scope, bool isJudgeable, string dispstr, string dispstrSelected)
        {
            this.Id = id;
            this.Scope = scope;
            this.IsJudgeable = isJudgeable;
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
        }

        [JsonProperty("Id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }

        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        public ListItemScope Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }

        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable
        {
            get { return _isJudgeable; }
            set { _isJudgeable = value; }
        }

        [JsonProperty("Dispstr")]
        public string Dispstr
        {
            get { return _dispstr; }
            set { _dispstr = value; }
        }

        [JsonProperty("DispstrSelected")]
        public string DispstrSelected
        {
            get { return _dispstrSelected; }
            set { _dispstrSelected = value; }
        }

        [JsonIgnore]
        public int Version
        {
            get { return _Version; }
        }
    }
}
