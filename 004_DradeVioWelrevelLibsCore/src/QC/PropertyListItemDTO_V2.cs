/*
 * Holds the second layout of a property list entry: code, id, scope, judgeable flag, two display
 * strings and the added DispstrSerialPrint. Properties wrap private fields with no checks, the
 * constructor copies its seven arguments, and Version is fixed at 2 and left out of the JSON.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    [JsonObject("PropertyListItem")]
    public class PropertyListItemDTO_V2 : IPropertyListItemDTO
    {
        private int _id;
        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        private int _code;
        [JsonProperty("Code")]
        public int Code { get => _code; set => _code = value; }

        private ListItemScope _scope;

        /// <summary>
        /// The converter is constructed with Data here, where PropertyListItemDTO_V1 uses EachBank.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.Data)]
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

        /// <summary>
        /// This is the sole field added relative to PropertyListItemDTO_V1.
        /// </summary>
        private string _dispstrSerialPrint;
        [JsonProperty("DispstrSerialPrint")]
        public string DispstrSerialPrint { get => _dispstrSerialPrint; set => _dispstrSerialPrint = value; }

        private readonly int m_Version = 2;
        [JsonIgnore]
        public int Version => m_Version;

        /// <summary>
        /// As in version 1, code precedes id; the serial-print string is the final argument and
        /// lands in DispstrSerialPrint.
        /// </summary>
        public PropertyListItemDTO_V2(int code, int id, ListItemScope scope, bool isJudgeable, string dispstr, string dispstrSelected, string dispstr_serialprint)
        {
            this.Code = code;
            this.Id = id;
            this.Scope = scope;
            this.IsJudgeable = isJudgeable;
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
            this.DispstrSerialPrint = dispstr_serialprint;
        }
    }
}
