/*
 * Turns a two-axis graph canvas item into a flat snapshot that Json.NET can write and read back
 * under the contract named TwoAxisGraphModel. The converting constructor reads a TwoAxisGraphModel
 * and copies its plain values: position, size, z-order, visibility flags and grid color. It turns
 * each nested part, such as axes, scales, titles, background, pane and legend, into its own DTO,
 * and spreads each keyed map across a pair of parallel lists. The parameterless constructor is the
 * path for reading, after which the serializer fills the settable properties. Version is fixed at
 * 1 and kept out of the JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Each stored key comes from the JsonProperty string, not from the C# name, so renaming a
    /// property leaves files readable but changing a JsonProperty string does not.
    /// </summary>
    [JsonObject("TwoAxisGraphModel")]
    public class TwoAxisGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, ITwoAxisGraphModelDTO
    {
        /// <summary>
        /// 図形種別
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        [JsonProperty("ItemType")]
        public CanvasItemCode ItemType { get; set; }

        /// <summary>
        /// オブジェクト種別
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        [JsonProperty("ObjectType")]
        public CanvasObjectType ObjectType { get; }

        /// <summary>
        /// Z順
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder { get; set; }

        /// <summary>
        /// X座標
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; }

        /// <summary>
        /// Y座標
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
        /// 横軸
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX { get; set; }

        /// <summary>
        /// 横軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }

        /// <summary>
        /// 横軸目盛
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }

        /// <summary>
        ///　縦軸
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY { get; set; }

        /// <summary>
        /// 縦軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY { get; set; }

        /// <summary>
        /// 縦軸目盛
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY { get; set; }

        /// <summary>
        /// グラフタイトル
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title { get; set; }

        /// <summary>
        /// 背景
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }

        /// <summary>
        /// ペーン
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane { get; set; }

        /// <summary>
        /// 凡例表示
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }

        /// <summary>
        /// グラフ表示対象サンプル表示
        /// </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible { get; set; }
        
        /// <summary>
        /// グラフ表示対象サンプル表示
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }
        
        /// <summary>
        /// グラフ表示対象サンプル表示
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue { get; set; }
        
        /// <summary>
        /// 横軸アイテム
        /// </summary>
        [JsonProperty("ListItemX")]
        public IListItemDTO ListItemX { get; set; }

        /// <summary>
        /// 縦軸アイテム
        /// </summary>
        [JsonProperty("ListItemY")]
        public IListItemDTO ListItemY { get; set; }

        /// <summary>
        /// サンプルポイント表示
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }
        
        /// <summary>
        /// サンプルポイント表示
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// ターゲットポイント表示
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }
        
        /// <summary>
        /// ターゲットポイント表示
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// 値変更サンプル表示
        /// </summary>
        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }
        
        /// <summary>
        /// 値変更サンプル表示
        /// </summary>
        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }

        /// <summary>
        /// グリッド
        /// </summary>
        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; }

        /// <summary>
        /// グリッドの色
        /// </summary>
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }

        /// <summary>
        /// 副目盛X軸
        /// </summary>
        [JsonProperty("SubScaleXVisible")]
        public bool SubScaleXVisible { get; set; }

        /// <summary>
        /// 副目盛Y軸
        /// </summary>
        [JsonProperty("SubScaleYVisible")]
        public bool SubScaleYVisible { get; set; }

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public TwoAxisGraphModelDTO_V1() { }

        /// <summary>
        /// Builds the DTO from a live model and sets every property except Version. The list
        /// properties are new List instances, so adding or removing entries in the model's
        /// collections afterwards does not change them.
        /// </summary>
        public TwoAxisGraphModelDTO_V1(TwoAxisGraphModel twoAxisGraphModel)
        {
            ItemType = twoAxisGraphModel.ItemType;
            // ObjectType has only a getter, so C# allows assigning it only in a constructor such
            // as this one; the enum converter named on it is given Graph as its default argument.
            ObjectType = twoAxisGraphModel.ObjectType;
            ZOrder = twoAxisGraphModel.ZOrder;
            PositionX_Px = twoAxisGraphModel.PositionX_Px;
            PositionY_Px = twoAxisGraphModel.PositionY_Px;
            Height_Px = twoAxisGraphModel.Height_Px;
            Width_Px = twoAxisGraphModel.Width_Px;
            // Each nested part is converted by its own ToDTO, so the DTO holds objects of the
            // interface types declared above rather than the model's parts themselves.
            AxisX = twoAxisGraphModel.AxisX.ToDTO();
            AxisTitleX = twoAxisGraphModel.AxisTitleX.ToDTO();
            ScaleX = twoAxisGraphModel.ScaleX.ToDTO();
            AxisY = twoAxisGraphModel.AxisY.ToDTO();
            AxisTitleY = twoAxisGraphModel.AxisTitleY.ToDTO();
            ScaleY = twoAxisGraphModel.ScaleY.ToDTO();
            Title = twoAxisGraphModel.Title.ToDTO();
            BackGround = twoAxisGraphModel.BackGround.ToDTO();
            Pane = twoAxisGraphModel.Pane.ToDTO();
            LegendLabel = twoAxisGraphModel.LegendLabel.ToDTO();
            AllSampleVisible = twoAxisGraphModel.AllSampleVisible;
            // GroupSetting is stored as two lists, with keys converted to IGroupTraitDTO and
            // values copied as bools. Both come from the same GroupSetting, so entry i of one goes
            // with entry i of the other as long as its keys and values enumerate in the same
            // order, as a Dictionary's do. For example, groups A→true and B→false give keys [A',
            // B'] and values [true, false]. Code that reads this back must pair them by index and
            // keep both lists the same length.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(twoAxisGraphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(twoAxisGraphModel.GroupSetting.Values);
            // The null-conditional call leaves ListItemX and ListItemY null when the model's item
            // is null, so readers of this DTO must accept null for these two.
            ListItemX = twoAxisGraphModel.ListItemX?.ToIListItemDTO();
            ListItemY = twoAxisGraphModel.ListItemY?.ToIListItemDTO();
            // The sample marker map is converted once into a Dictionary keyed by IGroupTraitDTO,
            // and that one Dictionary fills both lists. Taking Keys and Values from the same
            // Dictionary keeps them in matching order, so style i belongs to group i; a map with
            // three groups yields three keys and three styles.
            Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> sampleMarkerStyleInfoDTO = twoAxisGraphModel.SampleMarkerStyleInfo.ToDTO();
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfoDTO.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerStyleInfoDTO.Values);
            // Target markers follow the same convert-then-split pattern, with their own local
            // Dictionary so their two lists pair by index.
            Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> targetMarkerStyleInfoDTO = twoAxisGraphModel.TargetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfoDTO.Keys);
            TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerStyleInfoDTO.Values);
            // Unselected sample markers are split the same way; each of the three maps uses a
            // separate local, so no key list is ever paired with another map's values.
            Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> unselectedSampleMarkerDTO = twoAxisGraphModel.UnselectedSampleMarkerStyleInfo.ToDTO();
            UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerDTO.Keys);
            UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerDTO.Values);
            // Grid and sub-scale flags and the grid color are plain value copies; Color is a
            // struct, so the DTO holds its own value.
            GridVisible = twoAxisGraphModel.GridVisible;
            GridColor = twoAxisGraphModel.GridColor;
            SubScaleXVisible = twoAxisGraphModel.SubScaleXVisible;
            SubScaleYVisible = twoAxisGraphModel.SubScaleYVisible;
        }
        /// <summary>
        /// Version is the constant 1, and JsonIgnore keeps it out of the written JSON, so it is
        /// never read from a file and always comes from this class.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;
    }
}
