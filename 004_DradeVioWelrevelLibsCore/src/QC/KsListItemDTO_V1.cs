/*
 * Holds the settings of one measurement-data list item as a JSON object titled KsListItem: its id,
 * display scope, judge flag, optional wavelength, display strings and decimal digit count. The
 * constructor fills every property through its setter and fixes Version at 1. All other properties
 * stay publicly settable afterwards, so a serializer or a caller can overwrite them. Version is
 * get-only and carries JsonIgnore, so it is never written to or read from JSON and only reports
 * this class's layout.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 測定データアイテム情報DTOクラス
    /// </summary>
    [JsonObject("KsListItem")]
    public class KsListItemDTO_V1 : IKsListItemDTO, IWelrevelSerializable, IListItemDTO
    {
        /// <summary>
        /// 固有Id
        /// </summary>
        private int _id;

        /// <summary>
        /// 表示スコープ
        /// </summary>
        private ListItemScope _listItemScope;

        /// <summary>
        /// 判定有無
        /// </summary>
        private bool _isJudgeable;

        /// <summary>
        /// 単一データ項目の波長情報
        /// </summary>
        private IWavelengthDTO _optionalWavelength;

        /// <summary>
        /// アイテム表記（文字列、数値どちらもstr出力）
        /// </summary>
        private string _dispstr;

        /// <summary>
        /// 選択時表記
        /// </summary>
        private string _dispstrSelected;

        /// <summary>
        /// 小数点桁数
        /// </summary>
        private int _decimalDigit;

        /// <summary>
        /// 配列項目の文字列から配列項目インスタンスを作成する
        /// </summary>
        /// <param name="id">固有Id</param>
        /// <param name="listItemScope">表示スコープ</param>
        /// <param name="isJudgeable">判定有無</param>
        /// <param name="optionalWavelength">単一データ項目の波長情報</param>
        /// <param name="dispstr">アイテム表記（文字列、数値どちらもstr出力）</param>
        /// <param name="dispstrSelected">選択時表記</param>
        /// <param name="decimalDigit">小数点桁数</param>
        public KsListItemDTO_V1(int id, ListItemScope listItemScope, bool isJudgeable, IWavelengthDTO optionalWavelength, string dispstr, string dispstrSelected, int decimalDigit)
        {
            // Only id, scope and the judge flag go through Assertion. optionalWavelength, both
            // display strings and decimalDigit are stored as given, so they may arrive null or,
            // for decimalDigit, negative.
            Assertion.NotNull(id);
            Assertion.NotNull(listItemScope);
            Assertion.NotNull(isJudgeable);
            // Each value is assigned through its property rather than its field, so there is one
            // write path, and the setters add no checks of their own.
            Id = id;
            Scope = listItemScope;
            IsJudgeable = isJudgeable;
            // OptionalWavelength is typed as an interface, so rebuilding this object from JSON
            // needs the serializer settings to name a concrete type for it.
            OptionalWavelength = optionalWavelength;
            Dispstr = dispstr;
            DispstrSelected = dispstrSelected;
            DecimalDigit = decimalDigit;
            // Version has no setter, so this constructor is the only place it is assigned, and it
            // stays 1 whatever the JSON held.
            Version = 1;
        }

        /// <summary>
        /// 固有Id
        /// </summary>
        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        /// <summary>
        /// 表示スコープ
        /// </summary>
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        public ListItemScope Scope { get => _listItemScope; set => _listItemScope = value; }

        /// <summary>
        /// 判定有無
        /// </summary>
        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable { get => _isJudgeable; set => _isJudgeable = value; }

        /// <summary>
        /// 単一データ項目の波長情報
        /// </summary>
        [JsonProperty("OptionalWavelength")]
        public IWavelengthDTO OptionalWavelength { get => _optionalWavelength; set => _optionalWavelength = value; }

        /// <summary>
        /// アイテム表記（文字列、数値どちらもstr出力）
        /// </summary>
        [JsonProperty("Dispstr")]
        public string Dispstr { get => _dispstr; set => _dispstr = value; }

        /// <summary>
        /// 選択時表記
        /// </summary>
        [JsonProperty("DispstrSelected")]
        public string DispstrSelected { get => _dispstrSelected; set => _dispstrSelected = value; }

        /// <summary>
        /// 小数点桁数
        /// </summary>
        [JsonProperty("DecimalDigit")]
        public int DecimalDigit { get => _decimalDigit; set => _decimalDigit = value; }

        /// <summary>
        /// シリアライズバージョン
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }
}
