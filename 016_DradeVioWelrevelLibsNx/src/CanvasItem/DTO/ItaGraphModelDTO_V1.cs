/*
 * Captures an ITA graph canvas item as a JSON-serializable snapshot that Json.NET can write and
 * read back. The model constructor fills every property: it copies position, size and display
 * flags, and it turns each chart part into its DTO. Each dictionary on the model is stored as two
 * lists, one of keys and one of values, paired by index. On read, Json.NET calls the parameterless
 * constructor and then sets the properties from the JSON names given in the attributes. Version is
 * not written to JSON; it is fixed by the class itself.
 */
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Core.QC;
    using DradeVio.Welrevel.Libs.Gui.CanvasElements;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Linq;

    /// <summary>
    /// ITAグラフのDTOクラスです(Ver1)。
    /// </summary>
    [JsonObject("ItaGraphModel")]
    public class ItaGraphModelDTO_V1 : ICanvasItemModelDTO, IItaGraphModelDTO
    {
        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public ItaGraphModelDTO_V1() { }

        /// <summary>
        /// コンストラクター
        /// </summary>
        /// <param name="itaGraphModel">キャンバスアイテム</param>
        public ItaGraphModelDTO_V1(ItaGraphModel itaGraphModel)
        {
            // Plain values for item kind, stacking order and layout in pixels are taken straight
            // from the model, so the DTO keeps the same position and size the item had on the
            // canvas.
            this.ItemType = itaGraphModel.ItemType;
            this.ObjectType = itaGraphModel.ObjectType;
            this.ZOrder = itaGraphModel.ZOrder;
            this.PositionX_Px = itaGraphModel.PositionX_Px;
            this.PositionY_Px = itaGraphModel.PositionY_Px;
            this.Height_Px = itaGraphModel.Height_Px;
            this.Width_Px = itaGraphModel.Width_Px;
            // Each chart part (axes, axis titles, scales, title, background, pane, legend) is
            // stored as the result of its own ToDTO call, so the properties hold DTO interfaces
            // instead of live model objects.
            this.AxisX = itaGraphModel.AxisX.ToDTO();
            this.AxisTitleX = itaGraphModel.AxisTitleX.ToDTO();
            this.ScaleX = itaGraphModel.ScaleX.ToDTO();
            this.AxisY = itaGraphModel.AxisY.ToDTO();
            this.AxisTitleY = itaGraphModel.AxisTitleY.ToDTO();
            this.ScaleY = itaGraphModel.ScaleY.ToDTO();
            this.Title = itaGraphModel.Title.ToDTO();
            this.BackGround = itaGraphModel.BackGround.ToDTO();
            this.Pane = itaGraphModel.Pane.ToDTO();
            this.LegendLabel = itaGraphModel.LegendLabel.ToDTO();
            this.AllSampleVisible = itaGraphModel.AllSampleVisible;
            // The group setting dictionary is split into parallel lists, because object keys
            // cannot become JSON property names; each key goes through ToDTO, in the order the
            // dictionary enumerates its Keys.
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(itaGraphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // The values are taken from Values in the same enumeration order as Keys, so
            // GroupSettingItemsValue[i] belongs to GroupSettingItemsKey[i]; for example, three
            // groups give two lists of length three, and an empty setting gives two empty lists.
            // Anything that rebuilds the dictionary must zip the lists by index.
            this.GroupSettingItemsValue = new List<bool>(itaGraphModel.GroupSetting.Values);
            // The null-conditional means a model with no X list item leaves ListItemX null, so
            // code reading this DTO must handle null on either axis.
            this.ListItemX = itaGraphModel.ListItemX?.ToIListItemDTO();
            this.ListItemY = itaGraphModel.ListItemY?.ToIListItemDTO();
            // Unlike the group setting, the whole marker style dictionary is turned into a DTO
            // dictionary first, and only then split, so keys and values both come already
            // converted from the same dictionary.
            var targetMarkerStyleInfo = itaGraphModel.TargetMarkerStyleInfo.ToDTO();
            // Keys and values are read from the one converted dictionary, so their orders match
            // and index i in the key list pairs with index i in the value list.
            this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfo.Keys);
            this.TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerStyleInfo.Values);
            // The sample marker styles follow the same split-by-index rule, with their own key and
            // value lists.
            var sampleMarkerStyleInfo = itaGraphModel.SampleMarkerStyleInfo.ToDTO();
            this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfo.Keys);
            this.SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerStyleInfo.Values);
            // The unselected sample marker styles are stored the same way; all three style maps
            // keep their keys and values aligned only by position, so reordering one list without
            // the other breaks the pairing.
            var unselectedSampleMarkerStyleInfo = itaGraphModel.UnselectedSampleMarkerStyleInfo.ToDTO();
            this.UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerStyleInfo.Keys);
            this.UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerStyleInfo.Values);
            // The grid and sub-scale settings are plain values taken as they are; GridColor is
            // stored as a System.Drawing.Color.
            this.GridVisible = itaGraphModel.GridVisible;
            this.GridColor = itaGraphModel.GridColor;
            this.SubScaleXVisible = itaGraphModel.SubScaleXVisible;
            this.SubScaleYVisible = itaGraphModel.SubScaleYVisible;
        }

        /// <summary>
        ///キャンバスアイテムの種類を取得または設定します。
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType { get; set; }

        /// <summary>
        ///オブジェクトの種類を取得します。
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType { get; }

        /// <summary>
        /// Z-Orderを取得または設定します。
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; }

        /// <summary>
        ///表示位置X(px)を取得または設定します。
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; }

        /// <summary>
        ///表示位置Y(px)を取得または設定します。
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; }

        /// <summary>
        ///表示高さ(px)を取得または設定します。
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; }

        /// <summary>
        ///表示幅(px)を取得または設定します。
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; }

        /// <summary>
        ///X軸を取得または設定します。
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX { get; set; }

        /// <summary>
        ///X軸タイトルを取得または設定します。
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        /// <summary>
        ///X軸目盛を取得または設定します。
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }

        /// <summary>
        ///Y軸を取得または設定します。
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY { get; set; }

        /// <summary>
        ///Y軸タイトルを取得または設定します。
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        /// <summary>
        ///Y軸目盛を取得または設定します。
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY { get; set; }

        /// <summary>
        ///タイトルを取得または設定します。
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title { get; set; }

        /// <summary>
        ///背景を取得または設定します。
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }

        /// <summary>
        ///グラフ描画エリアを取得または設定します。
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane { get; set; }

        /// <summary>
        ///凡例ラベルを取得または設定します。
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        ///凡例一括表示フラグを取得または設定します。
        /// </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible { get; set; }

        /// <summary>
        ///Group設定項目(IGroupTraitDTOのリスト)キーを取得または設定します。
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

        /// <summary>
        ///Group設定項目バリューを取得または設定します。
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue { get; set; }

        /// <summary>
        ///X軸上のアイテムを取得または設定します。
        /// </summary>
        [JsonProperty("ListItemX")]
        public IListItemDTO ListItemX { get; set; }

        /// <summary>
        ///Y軸上のアイテムを取得または設定します。
        /// </summary>
        [JsonProperty("ListItemY")]
        public IListItemDTO ListItemY { get; set; }

        /// <summary>
        ///サンプルマーカー表示スタイル情報のキーを取得または設定します。
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }

        /// <summary>
        ///サンプルマーカー表示スタイル情報の値を取得または設定します。
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

        /// <summary>
        ///ターゲットマーカー表示スタイル情報のキーを取得または設定します。
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }

        /// <summary>
        ///ターゲットマーカー表示スタイル情報の値を取得または設定します。
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }

        /// <summary>
        ///選択していないサンプルマーカー表示スタイル情報のキーを取得または設定します。
        /// </summary>
        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }

        /// <summary>
        ///選択していないサンプルマーカー表示スタイル情報の値を取得または設定します。
        /// </summary>
        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }

        /// <summary>
        ///グリッド線の表示フラグを取得または設定します。
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; }

        /// <summary>
        ///グリッド線の色を取得または設定します。
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }

        /// <summary>
        ///X軸副目盛の表示フラグを取得または設定します。
        /// </summary>
        [JsonProperty("SubScaleXVisible")]
        public bool SubScaleXVisible { get; set; }

        /// <summary>
        ///Y軸副目盛の表示フラグを取得または設定します。
        /// </summary>
        [JsonProperty("SubScaleYVisible")]
        public bool SubScaleYVisible { get; set; }

        /// <summary>
        /// データフォーマットのバージョンを取得します。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Marked JsonIgnore, so the number never comes from the stored JSON and always
            // reflects the class that read it.
            get
            {
                // Always 1 for this format; a reader can use it to tell this layout, with its
                // parallel key and value lists, from other DTO versions.
                return 1;
            }
        }
    }
}
