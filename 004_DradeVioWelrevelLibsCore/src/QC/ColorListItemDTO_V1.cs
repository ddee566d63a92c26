/*
 * Holds one color list entry as a Json.NET-serializable object: an id, an integer color value, an
 * observation condition item, a scope, a judgeable flag, two display strings, a decimal digit
 * count and a collection of calculation-color parameters. Every property is a plain get/set over a
 * private field, so callers can change any value after construction. The constructor only routes
 * its arguments through those setters. Version is fixed at 1 by the constructor and kept out of
 * the JSON.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// カラーListの単一アイテム。
    /// </summary>
    [JsonObject("ColorListItem")]
    public class ColorListItemDTO_V1 : IColorListItemDTO, IWelrevelSerializable, IListItemDTO
    {
        private int internalId;
        private int internalColor;
        private IObservationConditionItemDTO internalObservationConditionItem;
        private ListItemScope internalScope;
        private bool internalIsJudgeable;
        private string internalDispstr;
        private string internalDispstrSelected;
        private int internalDecimalDigit;
        private ICalcColorParameterCollectionDTO internalCalcColorParameterCollection;
        /// <summary>
        /// Readonly and assigned only in the constructor, so it cannot change for the life of the
        /// object, and its value never comes from JSON.
        /// </summary>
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
        /// Json.NET builds StringEnumConverterWithDefault with ListItemScope.EachBank as a
        /// constructor argument and uses it for this property instead of its default enum handling.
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
        public ColorListItemDTO_V1
        (
            IObservationConditionItemDTO observationConditionItem,
            int color,
            int id,
            ListItemScope listItemScope,
            bool isJudgeable,
            string dispstr,
            string dispstrSelected,
            int decimalDigit,
            ICalcColorParameterCollectionDTO calcColorParameterCollection
        )
        {
            // Arguments are stored through the property setters; color and id are adjacent int
            // parameters, so passing them in swapped order still compiles and only shows up as
            // wrong data.
            ObservationConditionItem = observationConditionItem;
            Color = color;
            Id = id;
            Scope = listItemScope;
            IsJudgeable = isJudgeable;
            Dispstr = dispstr;
            DispstrSelected = dispstrSelected;
            DecimalDigit = decimalDigit;
            CalcColorParameterCollection = calcColorParameterCollection;
            // This is the only assignment of the readonly field, so every instance reports Version
            // 1, including one Json.NET creates through this constructor.
            internalVersion = 1;
        }
        #endregion

        /// <summary>
        /// JsonIgnore keeps the number out of the serialized object, so it depends only on the
        /// class and not on stored data.
        /// </summary>
        [JsonIgnore]
        public int Version => internalVersion;
    }
}
