/*
 * Holds one judgement list entry for Json.NET, extending the version 1 shape with a sixth string,
 * DispstrSerialPrint, under the same JSON object id and member names. The constructor copies all
 * six arguments through setters that store them unchanged. Version is fixed at 2 and excluded from
 * JSON, so the JSON text itself carries no version field to tell the two classes apart.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;


namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 判定（PP-6000再生成機能対応前。JudgeListItemDTOにConvert可能）
    /// </summary>
    [JsonObject("JudgeListItem")]
    public class JudgeListItemDTO_V2 : IJudgeListItemDTO
    {
        private int _id;
        private ListItemScope _scope;
        private bool _isJudgeable;
        private string _dispstr;
        private string _dispstrSelected;
        private string _dispstrSerialPrint;
        /// <summary>
        /// Readonly and set to 2 here; Version only reads it.
        /// </summary>
        private readonly int _Version = 2;

        /// <summary>
        /// Takes six parameters with dispstrSerialPrint last, so a call written for the
        /// five-parameter version 1 constructor needs one more trailing argument to compile against
        /// this class.
        /// </summary>
        public JudgeListItemDTO_V2(int id, ListItemScope scope, bool isJudgeable, string dispstr, string dispstrSelected, string dispstrSerialPrint)
        {
            this.Id = id;
            this.Scope = scope;
            this.IsJudgeable = isJudgeable;
            this.Dispstr = dispstr;
            this.DispstrSelected = dispstrSelected;
            this.DispstrSerialPrint = dispstrSerialPrint;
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

        [JsonProperty("DispstrSerialPrint")]
        public string DispstrSerialPrint
        {
            get { return _dispstrSerialPrint; }
            set { _dispstrSerialPrint = value; }
        }

        [JsonIgnore]
        public int Version
        {
            get { return _Version; }
        }
    }
}
