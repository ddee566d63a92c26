/*
 * Holds the second layout of a physical list entry: the version 1 fields plus DispstrSerialPrint.
 * Each property wraps a private field with no checks, and the constructor copies its seven
 * arguments, storing null strings as given. Version is fixed at 2 and kept out of the JSON.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    [JsonObject("PhysicalListItem")]
    public class PhysicalListItemDTO_V2 : IPhysicalListItemDTO
    {
        private int _id;
        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        private ListItemScope _scope;

        /// <summary>
        /// Unlike PhysicalListItemDTO_V1, the converter is constructed with Data rather than
        /// EachBank.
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

        private int _decimalDigit;
        [JsonProperty("DecimalDigit")]
        public int DecimalDigit { get => _decimalDigit; set => _decimalDigit = value; }

        private string _dispstrSerialPrint;
        [JsonProperty("DispstrSerialPrint")]
        public string DispstrSerialPrint { get => _dispstrSerialPrint; set => _dispstrSerialPrint = value; }

        /// <summary>
        /// The value is fixed at 2 for every instance and is not written to JSON.
        /// </summary>
        private readonly int m_Version = 2;
        [JsonIgnore]
        public int Version => m_Version;

        /// <summary>
        /// The new dispstrSerialPrint argument is appended at the end, so a V1-style argument list
        /// carries over by adding one trailing value.
        /// </summary>
        public PhysicalListItemDTO_V2(int id, ListItemScope scope, bool isJudgeable, string dispstr, string dispstrSelected, int decimalDigit, string dispstrSerialPrint)
        {
            this.Id = id;
            this.Scope = scope;
            this.IsJudgeable = isJudgeable;
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
            this.DispstrSerialPrint = dispstrSerialPrint;
            this.DecimalDigit = decimalDigit;
        }
    }
}
