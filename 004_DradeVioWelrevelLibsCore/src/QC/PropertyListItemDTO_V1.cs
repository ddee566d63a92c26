/*
 * Holds a property list entry made of an integer code, an id, a scope, a judgeable flag and two
 * display strings, for JSON through Newtonsoft.Json. Unlike the physical and colour items, it has
 * no decimal digit count. Properties wrap private fields without logic, and Version is fixed at 1
 * and not serialized.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    [JsonObject("PropertyListItem")]
    public class PropertyListItemDTO_V1 : IPropertyListItemDTO
    {

        private int _id;
        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        private int _code;
        [JsonProperty("Code")]
        public int Code { get => _code; set => _code = value; }

        private ListItemScope _scope;
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        [JsonProperty("Scope")]
        public ListItemScope Scope { get => _scope; set => _scope = value; }

        private bool _isJudgeable;
        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable { get => _isJudgeable; set => _isJudgeable = value; }

        private string _dispstr;
        [JsonProperty("Dispstr")]
        public string Dispstr { get => _dispstr; set => _dispstr = value; }

        private string _dispstrSelected;
        [JsonProperty("DispstrSelected")]
        public string DispstrSelected { get => _dispstrSelected; set => _dispstrSelected = value; }

        private readonly int m_Version = 1;
        [JsonIgnore]
        public int Version => m_Version;

        /// <summary>
        /// Code comes before id in the parameter list, the reverse of the property order, so
        /// positional callers must pass the code first.
        /// </summary>
        public PropertyListItemDTO_V1(int code, int id, ListItemScope scope, bool isJudgeable, string dispstr, string dispstrSelected)
        {
            this.Code = code;
            this.Id = id;
            this.Scope = scope;
            this.IsJudgeable = isJudgeable;
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
        }
    }
}
