/*
 * Holds a physical list entry with an id, a scope, a judgeable flag, two display strings and a
 * decimal digit count, for JSON through Newtonsoft.Json. The properties wrap private fields
 * without logic, and the constructor copies its six arguments in order. Version is fixed at 1 and
 * not serialized.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    [JsonObject("PhysicalListItem")]
    public class PhysicalListItemDTO_V1 : IPhysicalListItemDTO
    {
        private int _id;
        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        private ListItemScope _scope;

        /// <summary>
        /// EachBank is handed to the converter here; PhysicalListItemDTO_V2 hands it Data instead.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault),ListItemScope.EachBank)]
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

        private int _decimalDigit;
        [JsonProperty("DecimalDigit")]
        public int DecimalDigit { get => _decimalDigit; set => _decimalDigit = value; }

        /// <summary>
        /// This readonly field is set at declaration, so no caller can change the reported version.
        /// </summary>
        private readonly int m_Version = 1;
        [JsonIgnore]
        public int Version => m_Version;

        public PhysicalListItemDTO_V1(int id, ListItemScope scope, bool isJudgeable, string dispstr, string dispstrSelected, int decimalDigit)
        {
            this.Id = id;
            this.Scope = scope;
            this.IsJudgeable = isJudgeable;
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
            this.DecimalDigit = decimalDigit;
        }
    }
}
