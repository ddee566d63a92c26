/*
 * Holds one judgement list entry for Json.NET, using the same JSON object id and five member names
 * as the version 2 judge entry but without DispstrSerialPrint. Version is fixed at 1 and kept out
 * of JSON. The public constructor copies its arguments through setters that do no checks, so null
 * strings and any Scope value are kept as given.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 判定（PP-6000再生成機能対応前。JudgeListItemDTOにConvert可能）
    /// </summary>
    [JsonObject("JudgeListItem")]
    public class JudgeListItemDTO_V1 : IJudgeListItemDTO
    {

        private int _id;
        private ListItemScope _scope;
        private bool _isJudgeable;
        private string _dispstr;
        private string _dispstrSelected;
        private readonly int _Version = 1;

        public JudgeListItemDTO_V1(int id, ListItemScope scope, bool isJudgeable, string dispstr, string dispstrSelected)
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

        /// <summary>
        /// The converter attribute passes ListItemScope.EachBank to StringEnumConverterWithDefault
        /// as a constructor argument; what it does with that value is decided inside that
        /// converter.
        /// </summary>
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
