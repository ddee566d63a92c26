/*
 * Turns a two-axis graph model into a flat, JSON-ready snapshot and back again through Json.NET.
 * The constructor that takes a TwoAxisGraphModel copies plain values, turns each nested part
 * (axes, titles, scales, background, pane, legend) into its own DTO, and splits each keyed
 * collection into two index-aligned lists. Json.NET uses the parameterless constructor when
 * reading and then fills the settable properties. The version number is never written to JSON; it
 * is fixed at 2 by whichever constructor runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.XyGraph;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject("TwoAxisGraphModel")]
    public class TwoAxisGraphModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, ITwoAxisGraphModelDTO
    {
        /// <summary>
        /// Set only by the constructor that takes a model. ObjectType exposes it without a setter.
        /// </summary>
        private readonly CanvasObjectType _ObjectType;
        /// <summary>
        /// Holds 2 after either constructor, so the version comes from the class that is built, not
        /// from the JSON.
        /// </summary>
        private readonly int _Version;

        #region ICanvasItemModelDTO
        /// <summary>
        /// Item codes that do not parse fall back to CanvasItemCode.None instead of failing the
        /// whole load.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        [JsonProperty(nameof(ICanvasItemModelDTO.ItemType))]
        public CanvasItemCode ItemType { get; set; }
        /// <summary>
        /// An ObjectType text that does not parse falls back to the enum's default value, in the
        /// same way ItemType falls back to None.
        /// </summary>
        [JsonProperty(nameof(ICanvasItemModelDTO.ObjectType))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasObjectType))]
        public CanvasObjectType ObjectType => _ObjectType;
        [JsonProperty(nameof(ICanvasItemModelDTO.ZOrder))]
        public int ZOrder { get; set; }

        /// <summary>
        /// Position and size are copied unchanged from the model, in pixels.
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get; set; }
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get; set; }
        [JsonProperty("Height_Px")]
        public double Height_Px { get; set; }
        [JsonProperty("Width_Px")]
        public double Width_Px { get; set; }
        #endregion

        #region ITwoAxisGraphModelDTO
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX { get; set; }
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX { get; set; }
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX { get; set; }
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY { get; set; }
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY { get; set; }
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY { get; set; }
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title { get; set; }
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround { get; set; }
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane { get; set; }
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel { get; set; }
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible { get; set; }
        /// <summary>
        /// GroupSetting is stored as two lists instead of one map. The key at index i pairs with
        /// the value at index i, so both lists must keep the same length and order.
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }
        [JsonProperty("GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue { get; set; }
        [JsonProperty("ListItemX")]
        public IListItemDTO ListItemX { get; set; }
        [JsonProperty("ListItemY")]
        public IListItemDTO ListItemY { get; set; }
        /// <summary>
        /// The three marker style maps (sample, target, unselected sample) each use the same key
        /// list and value list pairing as GroupSetting.
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }
        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }
        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }
        [JsonProperty("SampleDataNoVisible")]
        public bool SampleDataNoVisible { get; set; }
        [JsonProperty("GridVisible")]
        public bool GridVisible { get; set; }
        [JsonProperty("GridColor")]
        public Color GridColor { get; set; }
        [JsonProperty("SubScaleXVisible")]
        public bool SubScaleXVisible { get; set; }
        [JsonProperty("SubScaleYVisible")]
        public bool SubScaleYVisible { get; set; }
        #endregion

        /// <summary>
        /// Marked JsonIgnore, so Version is neither written nor read.
        /// </summary>
        [JsonIgnore()]
        public int Version => _Version;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public TwoAxisGraphModelDTO_V2() { this._Version = 2; }

        /// <summary>
        /// Builds the snapshot from a live model. Every nested part except ListItemX and ListItemY
        /// is converted without a null check.
        /// </summary>
        public TwoAxisGraphModelDTO_V2(TwoAxisGraphModel twoAxisGraphModel)
        {
            this.ItemType = twoAxisGraphModel.ItemType;
            this._ObjectType = twoAxisGraphModel.ObjectType;
            this.ZOrder = twoAxisGraphModel.ZOrder;
            this.PositionX_Px = twoAxisGraphModel.PositionX_Px;
            this.PositionY_Px = twoAxisGraphModel.PositionY_Px;
            this.Height_Px = twoAxisGraphModel.Height_Px;
            this.Width_Px = twoAxisGraphModel.Width_Px;
            // Each nested part is turned into its own DTO, so the snapshot holds DTO objects
            // rather than the model's objects.
            this.AxisX = twoAxisGraphModel.AxisX.ToDTO();
            this.AxisTitleX = twoAxisGraphModel.AxisTitleX.ToDTO();
            this.ScaleX = twoAxisGraphModel.ScaleX.ToDTO();
            this.AxisY = twoAxisGraphModel.AxisY.ToDTO();
            this.AxisTitleY = twoAxisGraphModel.AxisTitleY.ToDTO();
            this.ScaleY = twoAxisGraphModel.ScaleY.ToDTO();
            this.Title = twoAxisGraphModel.Title.ToDTO();
            this.BackGround = twoAxisGraphModel.BackGround.ToDTO();
            this.Pane = twoAxisGraphModel.Pane.ToDTO();
            this.LegendLabel = twoAxisGraphModel.LegendLabel.ToDTO();
            this.AllSampleVisible = twoAxisGraphModel.AllSampleVisible;
            // Each key is converted with ToDTO, while the bool values are copied as they are. Both
            // lists are read from the same GroupSetting, so their positions line up.
            this.GroupSettingItemsKey = new List<IGroupTraitDTO>(twoAxisGraphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            this.GroupSettingItemsValue = new List<bool>(twoAxisGraphModel.GroupSetting.Values);
            // ListItemX and ListItemY are optional. A null item stays null in the DTO.
            this.ListItemX = twoAxisGraphModel.ListItemX?.ToIListItemDTO();
            this.ListItemY = twoAxisGraphModel.ListItemY?.ToIListItemDTO();
            // ToDTO returns a keyed result whose keys and values are already DTOs. Its Keys and
            // Values are copied into two new lists that share index order. The same steps repeat
            // for the target and unselected sample maps.
            var sampleMarkerStyleInfo = twoAxisGraphModel.SampleMarkerStyleInfo.ToDTO();
            this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfo.Keys);
            this.SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerStyleInfo.Values);
            var targetMarkerStyleInfo = twoAxisGraphModel.TargetMarkerStyleInfo.ToDTO();
            this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfo.Keys);
            this.TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerStyleInfo.Values);
            var unselectedSampleMarkerStyleInfo = twoAxisGraphModel.UnselectedSampleMarkerStyleInfo.ToDTO();
            this.UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerStyleInfo.Keys);
            this.UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerStyleInfo.Values);
            this.SampleDataNoVisible = twoAxisGraphModel.SampleDataNoVisible;
            this.GridVisible = twoAxisGraphModel.GridVisible;
            this.GridColor = twoAxisGraphModel.GridColor;
            this.SubScaleXVisible = twoAxisGraphModel.SubScaleXVisible;
            this.SubScaleYVisible = twoAxisGraphModel.SubScaleYVisible;
            // Kept equal to the 2 set by the parameterless constructor, so both ways of building
            // this object report the same version.
            this._Version = 2;
        }
    }
}
