/*
 * Holds one rule for showing a signal color index result as JSON-serializable settings. It stores
 * a display-color list, a foreground color, background color and text for the pass case and for
 * the fail case, a flag for the judge result, and ten independent flags that choose which signal
 * color indices 1 through 10 are evaluated. Json.NET writes each setting under the name in its
 * JsonProperty attribute, inside an object named "SignalColorIndexRule", and never writes the
 * version number. The class does no evaluation itself. Its only constructor copies every argument
 * into a public settable property, so callers can still change any setting after construction.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// 信号色インデックスの判定条件DTOクラス
    /// </summary>
    [JsonObject("SignalColorIndexRule")]
    public class SignalColorIndexRuleDTO_V1 : ISignalColorIndexRuleDTO, IWelrevelSerializable
    {
        /// <summary>
        /// 表示色リスト
        /// </summary>
        [JsonProperty("SignalColorListItems")]
        public IListItemCollectionDTO SignalColorListItems { get; set; }

        /// <summary>
        /// 合格とみなす場合の文字色
        /// </summary>
        [JsonProperty("ColorCode_WithinRange_ForeGround")]
        public string ColorCode_WithinRange_ForeGround { get; set; }

        /// <summary>
        /// 合格とみなす場合の背景色
        /// </summary>
        [JsonProperty("ColorCode_WithinRange_BackGround")]
        public string ColorCode_WithinRange_BackGround { get; set; }

        /// <summary>
        /// 合格とみなす場合の表示テキスト
        /// </summary>
        [JsonProperty("DisplayText_WithinRange")]
        public string DisplayText_WithinRange { get; set; }

        /// <summary>
        /// 不合格とみなす場合の文字色
        /// </summary>
        [JsonProperty("ColorCode_OutofRange_ForeGround")]
        public string ColorCode_OutofRange_ForeGround { get; set; }

        /// <summary>
        /// 不合格とみなす場合の背景色
        /// </summary>
        [JsonProperty("ColorCode_OutofRange_BackGround")]
        public string ColorCode_OutofRange_BackGround { get; set; }

        /// <summary>
        /// 不合格とみなす場合の表示テキスト
        /// </summary>
        [JsonProperty("DisplayText_OutofRange")]
        public string DisplayText_OutofRange { get; set; }

        /// <summary>
        /// 判定結果を評価の対象に加える
        /// </summary>
        [JsonProperty("IsIncludeJudgeResult")]
        public bool IsIncludeJudgeResult { get; set; }

        /// <summary>
        /// 信号色インデックス1を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex1")]
        public bool IncludeJudgeSignalColorIndex1 { get; set; }

        /// <summary>
        /// 信号色インデックス2を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex2")]
        public bool IncludeJudgeSignalColorIndex2 { get; set; }

        /// <summary>
        /// 信号色インデックス3を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex3")]
        public bool IncludeJudgeSignalColorIndex3 { get; set; }

        /// <summary>
        /// 信号色インデックス4を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex4")]
        public bool IncludeJudgeSignalColorIndex4 { get; set; }

        /// <summary>
        /// 信号色インデックス5を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex5")]
        public bool IncludeJudgeSignalColorIndex5 { get; set; }

        /// <summary>
        /// 信号色インデックス6を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex6")]
        public bool IncludeJudgeSignalColorIndex6 { get; set; }

        /// <summary>
        /// 信号色インデックス7を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex7")]
        public bool IncludeJudgeSignalColorIndex7 { get; set; }

        /// <summary>
        /// 信号色インデックス8を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex8")]
        public bool IncludeJudgeSignalColorIndex8 { get; set; }

        /// <summary>
        /// 信号色インデックス9を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex9")]
        public bool IncludeJudgeSignalColorIndex9 { get; set; }

        /// <summary>
        /// 信号色インデックス10を評価の対象に加える
        /// </summary>
        [JsonProperty("IncludeJudgeSignalColorIndex10")]
        public bool IncludeJudgeSignalColorIndex10 { get; set; }

        /// <inheritdoc cref="IWelrevelSerializable"/>
        [JsonIgnore]
        public int Version
        {
            // The version is not stored in the instance or read from JSON, because the property
            // has no setter and is marked JsonIgnore. It is fixed by the class type, so a
            // serializer checking IWelrevelSerializable sees 1 for every
            // SignalColorIndexRuleDTO_V1, whatever settings it holds.
            get
            {
                // Returning a literal keeps this value constant across instances and after any
                // setter call, so it cannot drift from the _V1 shape of the properties above.
                return 1;
            }
        }

        /// <summary>
        /// 信号色インデックスの判定条件DTOクラスの新しいインスタンスを生成する．
        /// </summary>
        /// <param name="signalColorListItems">表示色リスト</param>
        /// <param name="colorCodeWithinRangeForeGround">合格とみなす場合の文字色</param>
        /// <param name="colorCodeWithinRangeBackGround">合格とみなす場合の背景色</param>
        /// <param name="displayTextWithinRange">合格とみなす場合の表示テキスト</param>
        /// <param name="colorCodeOutofRangeForeGround">不合格とみなす場合の文字色</param>
        /// <param name="colorCodeOutofRangeBackGround">不合格とみなす場合の背景色</param>
        /// <param name="displayTextOutofRange">不合格とみなす場合の表示テキスト</param>
        /// <param name="isIncludeJudgeResult">判定結果を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex1">信号色インデックス1を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex2">信号色インデックス2を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex3">信号色インデックス3を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex4">信号色インデックス4を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex5">信号色インデックス5を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex6">信号色インデックス6を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex7">信号色インデックス7を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex8">信号色インデックス8を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex9">信号色インデックス9を評価の対象に加える</param>
        /// <param name="includeJudgeSignalColorIndex10">信号色インデックス10を評価の対象に加える</param>
        public SignalColorIndexRuleDTO_V1(IListItemCollectionDTO signalColorListItems,
            string colorCodeWithinRangeForeGround,
            string colorCodeWithinRangeBackGround,
            string displayTextWithinRange,
            string colorCodeOutofRangeForeGround,
            string colorCodeOutofRangeBackGround,
            string displayTextOutofRange,
            bool isIncludeJudgeResult,
            bool includeJudgeSignalColorIndex1,
            bool includeJudgeSignalColorIndex2,
            bool includeJudgeSignalColorIndex3,
            bool includeJudgeSignalColorIndex4,
            bool includeJudgeSignalColorIndex5,
            bool includeJudgeSignalColorIndex6,
            bool includeJudgeSignalColorIndex7,
            bool includeJudgeSignalColorIndex8,
            bool includeJudgeSignalColorIndex9,
            bool includeJudgeSignalColorIndex10)
        {
            // Each argument is assigned as given, with no null check and no validation. A null
            // list, a null or empty color code, or an empty display text is kept unchanged. The
            // list is an interface-typed reference, so this object and the caller share the same
            // collection instance, and later changes made through the caller's reference show up
            // here.
            SignalColorListItems = signalColorListItems;
            ColorCode_WithinRange_ForeGround = colorCodeWithinRangeForeGround;
            ColorCode_WithinRange_BackGround = colorCodeWithinRangeBackGround;
            // The pass-case text is stored apart from the fail-case text below. Passing the same
            // string for both is allowed and makes the two cases display the same text.
            DisplayText_WithinRange = displayTextWithinRange;
            ColorCode_OutofRange_ForeGround = colorCodeOutofRangeForeGround;
            ColorCode_OutofRange_BackGround = colorCodeOutofRangeBackGround;
            DisplayText_OutofRange = displayTextOutofRange;
            // The judge-result flag is separate from the ten index flags that follow, and none of
            // the eleven booleans depend on each other. All of them false is accepted and stored
            // without complaint.
            IsIncludeJudgeResult = isIncludeJudgeResult;
            // The ten index flags map one to one by number: parameter n sets
            // IncludeJudgeSignalColorIndexn. For example, passing true only in the third index
            // position sets IncludeJudgeSignalColorIndex3 and leaves the other nine false. All ten
            // parameters are bool and sit next to each other, so swapping two arguments at a call
            // site still compiles and silently turns on the wrong index. Named arguments at call
            // sites prevent this.
            IncludeJudgeSignalColorIndex1 = includeJudgeSignalColorIndex1;
            IncludeJudgeSignalColorIndex2 = includeJudgeSignalColorIndex2;
            IncludeJudgeSignalColorIndex3 = includeJudgeSignalColorIndex3;
            IncludeJudgeSignalColorIndex4 = includeJudgeSignalColorIndex4;
            IncludeJudgeSignalColorIndex5 = includeJudgeSignalColorIndex5;
            IncludeJudgeSignalColorIndex6 = includeJudgeSignalColorIndex6;
            IncludeJudgeSignalColorIndex7 = includeJudgeSignalColorIndex7;
            IncludeJudgeSignalColorIndex8 = includeJudgeSignalColorIndex8;
            IncludeJudgeSignalColorIndex9 = includeJudgeSignalColorIndex9;
            // Index 10 is the last flag, so only indices 1 through 10 can be selected. Adding an
            // eleventh would need a new property, a new parameter and a new assignment here.
            IncludeJudgeSignalColorIndex10 = includeJudgeSignalColorIndex10;
        }
    }
}
