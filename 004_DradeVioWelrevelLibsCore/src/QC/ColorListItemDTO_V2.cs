/*
 * Holds one color list entry with the same members as ColorListItemDTO_V1 plus a
 * DispstrSerialPrint string, and serializes it through Json.NET under the same ColorListItem
 * object name. Each property is a get/set pass-through to its private field, so every value stays
 * mutable after construction. The constructor fills all properties through those setters and fixes
 * Version at 2, which is left out of the JSON.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// カラーListの単一アイテム
    /// </summary>
    [JsonObject("ColorListItem")]
    public class ColorListItemDTO_V2 : IColorListItemDTO, IWelrevelSerializable, IListItemDTO
    {
        private int internalId;
        private int internalColor;
        private IObservationConditionItemDTO internalObservationConditionItem;
        private ListItemScope internalScope;
        private bool internalIsJudgeable;
        private string internalDispstr;
        private string internalDispstrSelected;
        /// <summary>
        /// This extra display string is the only field this class has beyond those of
        /// ColorListItemDTO_V1.
        /// </summary>
        private string internalDispstrSerialPrint;
        private int internalDecimalDigit;
        private ICalcColorParameterCollectionDTO internalCalcColorParameterCollection;
        private readonly int internalVersion;

        [JsonProperty("Id")]
        public int Id
        {
            get => internalId;
            set => internalId = value;
        }

        [JsonProperty("Color")]
        public int Color
        {
            get => internalColor;
            set => internalColor = value;
        }

        [JsonProperty("ObservationConditionItem")]
        public IObservationConditionItemDTO ObservationConditionItem
        {
            get => internalObservationConditionItem;
            set => internalObservationConditionItem = value;
        }

        /// <summary>
        /// Scope is read and written by StringEnumConverterWithDefault, which Json.NET constructs
        /// with ListItemScope.EachBank as its argument.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        [JsonProperty("Scope")]
        public ListItemScope Scope
        {
            get => internalScope;
            set => internalScope = value;
        }

        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable
        {
            get => internalIsJudgeable;
            set => internalIsJudgeable = value;
        }

        [JsonProperty("Dispstr")]
        public string Dispstr
        {
            get => internalDispstr;
            set => internalDispstr = value;
        }

        [JsonProperty("DispstrSelected")]
        public string DispstrSelected
        {
            get => internalDispstrSelected;

            set => internalDispstrSelected = value;
        }

        /// <summary>
        /// Added as a new JSON key; every other key matches ColorListItemDTO_V1 name for name.
        /// </summary>
        [JsonProperty("DispstrSerialPrint")]
        public string DispstrSerialPrint
        {
            get => internalDispstrSerialPrint;
            set => internalDispstrSerialPrint = value;
        }

        [JsonProperty("DecimalDigit")]
        public int DecimalDigit
        {
            get => internalDecimalDigit;
            set => internalDecimalDigit = value;
        }

        [JsonProperty("CalcColorParameterCollection")]
        public ICalcColorParameterCollectionDTO CalcColorParameterCollection
        {
            get => internalCalcColorParameterCollection;
            set => internalCalcColorParameterCollection = value;
        }

        #region Constructor

        /// <summary>
        /// 引数付コンストラクタ
        /// </summary>
        /// <param name="observationConditionItem">観察条件アイテム</param>
        /// <param name="color">カラー値（ARGB値）</param>
        /// <param name="id">リストID</param>
        /// <param name="listItemScope">リストアイテムスコープ</param>
        /// <param name="isJudgeable">判定可能フラグ</param>
        /// <param name="dispstr">表示名</param>
        /// <param name="dispstrSelected">表示名 選択時</param>
        /// <param name="decimalDigit">小数点以下桁数</param>
        /// <param name="calcColorParameterCollection">演算色パラメータコレクション</param>
        /// <param name="dispstrSerialPrint">表示名 連続印刷</param>
        public ColorListItemDTO_V2(
            IObservationConditionItemDTO observationConditionItem,
            int color,
            int id,
            ListItemScope listItemScope,
            bool isJudgeable,
            string dispstr,
            string dispstrSelected,
            int decimalDigit,
            ICalcColorParameterCollectionDTO calcColorParameterCollection,
            string dispstrSerialPrint)
        {
            // dispstrSerialPrint is the last parameter, after calcColorParameterCollection, so a
            // V1 argument list carries over with one value appended. Color and id are both int and
            // adjacent, so swapping them still compiles.
            ObservationConditionItem = observationConditionItem;
            Color = color;
            Id = id;
            Scope = listItemScope;
            IsJudgeable = isJudgeable;
            Dispstr = dispstr;
            DispstrSelected = dispstrSelected;
            DispstrSerialPrint = dispstrSerialPrint;
            DecimalDigit = decimalDigit;
            CalcColorParameterCollection = calcColorParameterCollection;
            // This is the only assignment of the readonly version field, so every instance reports
            // 2 regardless of the JSON it came from.
            internalVersion = 2;
        }
        #endregion

        /// <summary>
        /// JsonIgnore keeps Version out of the serialized object, so it reflects the class rather
        /// than stored data.
        /// </summary>
        [JsonIgnore]
        public int Version => internalVersion;
    }
}
