/*
 * Takes a snapshot of a multi-channel graph model as a JSON-serializable object and records it as
 * version 1 of the format. The conversion constructor copies the model's plain values, such as
 * position, size and display flags, straight across. It turns each nested model part into its DTO
 * counterpart through that part's ToDTO. Each dictionary-like setting becomes two parallel lists:
 * one of keys and one of values. The parameterless constructor exists so Json.NET can create an
 * empty instance and fill its properties when reading.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Gui.CanvasElements;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// MultiChannelGraphModel HTA定義データクラス version 1
    /// </summary>
    [JsonObject("MultiChannelGraphModel")]
    public class MultiChannelGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IMultiChannelGraphModelDTO
    {
        /// <summary>
        /// シリアライズ時のバージョン
        /// </summary>
        private readonly int __version;

        /// <summary>
        /// アイテム判別IDを取得する
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        [JsonProperty("ItemType")]
        public CanvasItemCode ItemType { get; set; }

        /// <summary>
        /// オブジェクトタイプを取得する。
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        [JsonProperty("ObjectType")]
        public CanvasObjectType ObjectType { get; }

        /// <summary>
        /// ZOrder
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; }

        /// <summary>
        /// 位置X Px
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; }

        /// <summary>
        /// 位置Y Px
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; }

        /// <summary>
        /// 高さ
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; }

        /// <summary>
        /// 幅
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; }

        /// <summary>
        /// X軸
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX { get; set; }

        /// <summary>
        /// X軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        /// <summary>
        /// Xスケール
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }

        /// <summary>
        /// Y軸
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY { get; set; }

        /// <summary>
        /// Y軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        /// <summary>
        /// Yスケール
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY { get; set; }

        /// <summary>
        /// タイトル
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title { get; set; }

        /// <summary>
        /// バックグラウンド
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }

        /// <summary>
        /// Pane
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane { get; set; }

        /// <summary>
        /// 凡例
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        /// グループ表示のキー
        /// </summary>
        /// <value>Trait</value>
        [JsonProperty("GroupSettingItemsKey")]
        public System.Collections.Generic.List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        /// <summary>
        /// グループ表示チェック情報
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public System.Collections.Generic.List<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        /// QCリスト
        /// </summary>
        [JsonProperty("ListItem")]
        public IListItemDTO ListItem { get; set; }

        /// <summary>
        /// ターゲット値の表示
        /// </summary>
        [JsonProperty("TargetVisible")]
        public bool TargetVisible { get; set; } = false;

        /// <summary>
        /// 上下限値の表示
        /// </summary>
        [JsonProperty("ToleranceVisible")]
        public bool ToleranceVisible { get; set; } = false;

        /// <summary>
        /// 判定結果の表示
        /// </summary>
        [JsonProperty("JudgementResultVisible")]
        public bool JudgementResultVisible { get; set; } = false;

        /// <summary>
        /// グリッド表示
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; } = false;

        /// <summary>
        /// グリッド表示線色
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }

        /// <summary>
        /// サブスケールの表示
        /// </summary>
        [JsonProperty("SubScaleYVisible")]
        public bool SubScaleYVisible { get; set; } = false;


        /// <summary>
        /// SampleMarker表示・非表示のキー（Trait）
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public System.Collections.Generic.IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }
        /// <summary>
        /// SampleMarker表示・非表示の設定（LineSeriesSampleStyleInfo）
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public System.Collections.Generic.IList<IMarkerLineSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// TargetMarker表示・非表示のキー（Trait）
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public System.Collections.Generic.IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }
        /// <summary>
        /// TargetMarker表示・非表示の設定（LineSeriesTargetStyleInfo）
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public System.Collections.Generic.IList<IMarkerLineSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }
        /// <summary>
        /// toleranceMarker表示・非表示のキー（Trait）
        /// </summary>
        [JsonProperty("ToleranceMarkerStyleInfoKey")]
        public System.Collections.Generic.IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get; set; }
        /// <summary>
        /// ToleranceMarker表示・非表示の設定（LineSeriesStyleInfo）
        /// </summary>
        [JsonProperty("ToleranceMarkerStyleInfoValue")]
        public System.Collections.Generic.IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get; set; }
        /// <summary>
        /// WarningMarker表示・非表示のキー（Trait）
        /// </summary>
        [JsonProperty("WarningMarkerStyleInfoKey")]
        public System.Collections.Generic.IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get; set; }
        /// <summary>
        /// WarningMarker表示・非表示の設定（LineSeriesStyleInfo）
        /// </summary>
        [JsonProperty("WarningMarkerStyleInfoValue")]
        public System.Collections.Generic.IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get; set; }
        /// <summary>
        /// JudgementMarker表示・非表示のキー（Trait）
        /// </summary>
        [JsonProperty("JudgementMarkerStyleInfoKey")]
        public System.Collections.Generic.IList<IGroupTraitDTO> JudgementMarkerStyleInfoKey { get; set; }
        /// <summary>
        /// JudgementMarker表示・非表示の設定（LineSeriesStyleInfo）
        /// </summary>
        [JsonProperty("JudgementMarkerStyleInfoValue")]
        public System.Collections.Generic.IList<ILineSeriesStyleInfoDTO> JudgementMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// JudgementX軸
        /// </summary>
        [JsonProperty("JudgementAxisX")]
        public IHtAxisDTO JudgementAxisX { get; set; }

        /// <summary>
        /// JudgementXスケール
        /// </summary>
        [JsonProperty("JudgementScaleX")]
        public IHtScaleDTO JudgementScaleX { get; set; }

        /// <summary>
        /// JudgementY軸
        /// </summary>
        [JsonProperty("JudgementAxisY")]
        public IHtAxisDTO JudgementAxisY { get; set; }


        /// <summary>
        /// JudgementX軸
        /// </summary>
        [JsonProperty("JudgementAxisX2")]
        public IHtAxisDTO JudgementAxisX2 { get; set; }

        /// <summary>
        /// シリアライズ時のバージョン
        /// </summary>
        [JsonIgnore]
        public int Version => this.__version;

        #region ctor
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public MultiChannelGraphModelDTO_V1() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="multiChannel">MultiChannelGraphModel型データ</param>
        public MultiChannelGraphModelDTO_V1(MultiChannelGraphModel multiChannel)
        {
            // ObjectType has no setter, so this constructor is the only code in the class that
            // gives it a value. An instance made by the parameterless constructor keeps the enum
            // default unless Json.NET fills it some other way.
            this.ItemType = multiChannel.ItemType;
            this.ObjectType = multiChannel.ObjectType;
            // Z-order, position and size are value types, so they are copied unchanged and later
            // edits to the model do not reach this DTO.
            this.ZOrder = multiChannel.ZOrder;
            this.PositionX_Px = multiChannel.PositionX_Px;
            this.PositionY_Px = multiChannel.PositionY_Px;
            this.Height_Px = multiChannel.Height_Px;
            this.Width_Px = multiChannel.Width_Px;
            // Each axis, title, scale, background, pane and legend part is converted by its own
            // ToDTO. That way the properties hold the DTO interface types that carry the JSON
            // mapping, not the live model objects.
            this.AxisX = multiChannel.AxisX.ToDTO();
            this.AxisTitleX = multiChannel.AxisTitleX.ToDTO();
            this.ScaleX = multiChannel.ScaleX.ToDTO();
            this.AxisY = multiChannel.AxisY.ToDTO();
            this.AxisTitleY = multiChannel.AxisTitleY.ToDTO();
            this.ScaleY = multiChannel.ScaleY.ToDTO();
            this.Title = multiChannel.Title.ToDTO();
            this.BackGround = multiChannel.BackGround.ToDTO();
            this.Pane = multiChannel.Pane.ToDTO();
            this.LegendLabel = multiChannel.LegendLabel.ToDTO();
            // GroupSetting is stored as two parallel lists: the trait at index i of the key list
            // goes with the check flag at index i of the value list. For example, groups A, B, C
            // checked true, false, true become keys [A, B, C] and values [true, false, true]. The
            // pairing depends on Keys and Values being read from the same collection in matching
            // order, with the same count. Reordering or filtering only one list breaks it.
            this.GroupSettingItemsKey = new System.Collections.Generic.List<IGroupTraitDTO>(multiChannel.GroupSetting.Keys.Select(item => item.ToDTO()));
            this.GroupSettingItemsValue = new System.Collections.Generic.List<bool>(multiChannel.GroupSetting.Values);
            // ListItem is the only nested part converted through a null-conditional call. A model
            // with no list item leaves this property null, so null is what gets written under
            // "ListItem".
            this.ListItem = multiChannel.ListItem?.ToIListItemDTO();
            // Target, judgement-result, grid and sub-scale settings are copied one for one from
            // the model's flags and color.
            this.TargetVisible = multiChannel.TargetVisible;
            // The model's separate upper and lower tolerance flags are folded into one value that
            // is true if either is true. For example, upper true and lower false gives true. The
            // DTO therefore cannot tell which of the two bounds was shown.
            this.ToleranceVisible = multiChannel.ToleranceUpperVisible || multiChannel.ToleranceLowerVisible;
            this.JudgementResultVisible = multiChannel.JudgementResultVisible;
            this.GridVisible = multiChannel.GridVisible;
            this.GridColor = multiChannel.GridColor;
            this.SubScaleYVisible = multiChannel.SubScaleYVisible;

            // The judgement axes and scale are converted apart from the main AxisX, ScaleX and
            // AxisY. Their settings are saved independently even where the types match.
            this.JudgementAxisX = multiChannel.JudgementAxisX.ToDTO();
            this.JudgementScaleX = multiChannel.JudgementScaleX.ToDTO();
            this.JudgementAxisY = multiChannel.JudgementAxisY.ToDTO();
            this.JudgementAxisX2 = multiChannel.JudgementAxisX2.ToDTO();

            // Each marker style map is first converted whole into a Dictionary of DTO keys and DTO
            // values, then split into a key list and a value list. Both lists are read from the
            // same Dictionary instance with no change in between, so Keys and Values enumerate in
            // matching order. The style at index i of the value list therefore belongs to the
            // trait at index i of the key list. The List constructor copies each sequence, so the
            // stored lists do not share storage with the temporary dictionary.
            System.Collections.Generic.Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO> sampleMarkerStyleInfo = multiChannel.SampleMarkerStyleInfo.ToDTO();
            this.SampleMarkerStyleInfoKey = new System.Collections.Generic.List<IGroupTraitDTO>(sampleMarkerStyleInfo.Keys);
            this.SampleMarkerStyleInfoValue = new System.Collections.Generic.List<IMarkerLineSeriesStyleInfoDTO>(sampleMarkerStyleInfo.Values);
            // Target marker styles follow the same split as the sample markers. Their values use
            // the marker style DTO type, which differs from the plain line style type used by the
            // three maps below.
            System.Collections.Generic.Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO> targetMarkerStyleInfo = multiChannel.TargetMarkerStyleInfo.ToDTO();
            this.TargetMarkerStyleInfoKey = new System.Collections.Generic.List<IGroupTraitDTO>(targetMarkerStyleInfo.Keys);
            this.TargetMarkerStyleInfoValue = new System.Collections.Generic.List<IMarkerLineSeriesStyleInfoDTO>(targetMarkerStyleInfo.Values);
            // Tolerance marker styles are split the same way, but with ILineSeriesStyleInfoDTO
            // values, matching the IList type of the ToleranceMarkerStyleInfoValue property.
            System.Collections.Generic.Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> toleranceMarkerStyleInfo = multiChannel.ToleranceMarkerStyleInfo.ToDTO();
            this.ToleranceMarkerStyleInfoKey = new System.Collections.Generic.List<IGroupTraitDTO>(toleranceMarkerStyleInfo.Keys);
            this.ToleranceMarkerStyleInfoValue = new System.Collections.Generic.List<ILineSeriesStyleInfoDTO>(toleranceMarkerStyleInfo.Values);
            // Warning marker styles use the same line-style split. Their key and value lists keep
            // index pairing only if they are read back together.
            System.Collections.Generic.Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> warningMarkerStyleInfo = multiChannel.WarningMarkerStyleInfo.ToDTO();
            this.WarningMarkerStyleInfoKey = new System.Collections.Generic.List<IGroupTraitDTO>(warningMarkerStyleInfo.Keys);
            this.WarningMarkerStyleInfoValue = new System.Collections.Generic.List<ILineSeriesStyleInfoDTO>(warningMarkerStyleInfo.Values);
            // Judgement marker styles are the last map converted. Like the other four, they yield
            // a key list and a value list of equal length.
            System.Collections.Generic.Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> judgementMarkerStyleInfo = multiChannel.JudgementMarkerStyleInfo.ToDTO();
            this.JudgementMarkerStyleInfoKey = new System.Collections.Generic.List<IGroupTraitDTO>(judgementMarkerStyleInfo.Keys);
            this.JudgementMarkerStyleInfoValue = new System.Collections.Generic.List<ILineSeriesStyleInfoDTO>(judgementMarkerStyleInfo.Values);
            // The readonly version field is assigned only in this constructor. Objects built from
            // a model report Version 1, while objects from the parameterless constructor keep the
            // int default of 0. Version is marked JsonIgnore, so the value is never written to the
            // JSON itself.
            this.__version = 1;
        }
        #endregion
    }
}
