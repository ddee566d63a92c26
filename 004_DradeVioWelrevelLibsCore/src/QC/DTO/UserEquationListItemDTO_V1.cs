/*
 * Represents one row of a user equation list: an Id, a scope, a judgeable flag, the equation
 * itself, a table of calculation results and a decimal-digit count. The constructor assigns each
 * argument to its property and fixes the read-only Version at 1. No argument is checked, so nulls,
 * an empty dictionary and any digit count, including negative ones, are kept as given. Every
 * property except Version is written to JSON under its attribute name.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using System.Collections.Generic;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// ユーザ定義数式リストアイテム V1 の実装クラスです。
    /// </summary>
    /// <remarks>ユーザ定義数式ファイル(.xml)の保持用に利用していたクラス。</remarks>
    [JsonObject("UserEquationListItem")]
    public class UserEquationListItemDTO_V1 : IUserEquationListItemDTO
    {
        private readonly int _version;
        private int _id;
        private ListItemScope _scope;
        private bool _isJudgeable;
        /// <summary>
        /// Keyed by string; Json.NET writes the dictionary as a JSON object with one member per
        /// key.
        /// </summary>
        private Dictionary<string, double> _calcResultList;
        private IUserEquationDTO _equationData;
        private int _decimalDigit;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="id">対象物ID </param>
        /// <param name="scope">リスト表示用</param>
        /// <param name="isJudgeable">リスト表示用</param>
        /// <param name="calcResultList">リスト表示用</param>
        public UserEquationListItemDTO_V1(int id, ListItemScope scope, bool isJudgeable, IUserEquationDTO equation, Dictionary<string, double> calcResultList, int decimalDigit)
        {
            Id = id;
            Scope = scope;
            IsJudgeable = isJudgeable;
            CalcResultList = calcResultList;
            // The parameter is named equation while the JSON key is EquationData, so when Json.NET
            // builds the object through this constructor it cannot match them by name and assigns
            // the equation afterwards through the EquationData setter.
            EquationData = equation;
            DecimalDigit = decimalDigit;
            _version = 1;
        }

        /// <summary>
        /// 対象物ID
        /// </summary>
        [JsonProperty("Id")]
        public int Id
        {
            get { return _id; }
            set { _id = value; }
        }
        /// <summary>
        /// 対象スコープ
        /// </summary>
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        public ListItemScope Scope
        {
            get { return _scope; }
            set { _scope = value; }
        }
        /// <summary>
        /// 判定対象のデータを含むかどうか
        /// </summary>
        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable
        {
            get { return _isJudgeable; }
            set { _isJudgeable = value; }
        }
        [JsonProperty("CalcResultList")]
        public Dictionary<string, double> CalcResultList
        {
            get { return _calcResultList; }
            set { _calcResultList = value; }
        }
        [JsonProperty("EquationData")]
        public IUserEquationDTO EquationData
        {
            get { return _equationData; }
            set { _equationData = value; }
        }
        /// <summary>
        /// 小数点以下桁数
        /// </summary>
        [JsonProperty("DecimalDigit")]
        public int DecimalDigit
        {
            get { return _decimalDigit; }
            set { _decimalDigit = value; }
        }
        /// <summary>
        /// (実装クラスへのキャスト回避用シリアライズはしない)バージョン情報。V1実装クラスでは固定値1。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }
    }
}
