/*
 * Holds a JSON-ready copy of a histogram's settings, built from a HistogramModel and read or
 * written by Json.NET under fixed property names. The converting constructor copies plain values
 * across directly. It turns each axis, scale, title, background, pane and legend object into its
 * DTO through ToDTO. It splits every keyed collection into two parallel lists, one of keys and one
 * of values, matched by index. Apart from that constructor, values arrive only through the public
 * setters, and the version number stays fixed at 2 outside the JSON.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// The JsonObject attribute gives the type the id "HistogramModel". Each public property
    /// carries an explicit JsonProperty name, so renaming a C# property leaves its JSON key
    /// unchanged as long as the attribute string is kept.
    /// </summary>
    [JsonObject("HistogramModel")]
    public class HistogramModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IHistogramModelDTO
    {
        private CanvasItemCode _itemType;
        /// <summary>
        /// This field is readonly and exposed only through a get-only property, so the converting
        /// constructor is the only place that assigns it. An instance made by the parameterless
        /// constructor keeps the enum's default value.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _height_Px;
        private double _width_Px;
        private IHtAxisDTO _axisX;
        private IHtAxisTitleDTO _axisTitleX;
        private IHtScaleDTO _scaleX;
        private IHtAxisDTO _axisY1;
        private IHtAxisTitleDTO _axisTitleY1;
        private IHtScaleDTO _scaleY1;
        private IHtAxisDTO _axisY2;
        private IHtAxisTitleDTO _axisTitleY2;
        private IHtScaleDTO _scaleY2;
        private IHtGraphTitleDTO _title;
        private IHtBackGroundDTO _backGround;
        private IHtPaneDTO _pane;
        private IHtLegendLabelDTO _legendLabel;

        /// <summary>
        /// Paired by index with _groupSettingItemsValue: the key at position i belongs with the
        /// flag at position i. The two lists must therefore keep the same length and order.
        /// </summary>
        private List<IGroupTraitDTO> _groupSettingItemsKey;
        private List<bool> _groupSettingItemsValue;

        /// <summary>
        /// May be null when the source model had no list item.
        /// </summary>
        private IListItemDTO _listItem;

        private bool _targetVisible;
        private bool _toleranceUpperVisible;
        private bool _toleranceLowerVisible;
        private bool _gridVisible;
        private Color _gridColor;
        private bool _subScaleXVisible;
        private bool _subScaleYVisible;
        private bool _subScaleY2Visible;

        /// <summary>
        /// Each of the five marker style kinds below (sample, target, tolerance, warning and
        /// histogram) is stored as a key list and a value list matched by index. This is the same
        /// scheme the group setting lists use.
        /// </summary>
        private IList<IGroupTraitDTO> _sampleMarkerStyleInfoKey;
        private IList<IMarkerLineSeriesStyleInfoDTO> _sampleMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> _targetMarkerStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> _targetMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> _toleranceMarkerStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> _toleranceMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> _warningMarkerStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> _warningMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> _histogramMarkerStyleInfoKey;
        private IList<IMarkerLineSeriesStyleInfoDTO> _histogramMarkerStyleInfoValue;

        /// <summary>
        /// Copied as is from the model, with no range check in this type.
        /// </summary>
        private int _axisXNumberOfDivisions;

        /// <summary>
        /// The initializer runs under both constructors, so every instance reports 2. The
        /// JsonIgnore on Version keeps the value out of the JSON.
        /// </summary>
        private readonly int _version = 2;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public HistogramModelDTO_V2() { }

        /// <summary>
        /// Builds the DTO from a live model. Sub-objects become DTOs through their own ToDTO
        /// methods, and collections are copied into new lists. Because of this, later additions to
        /// or removals from the model's collections do not change the lists held here.
        /// </summary>
        public HistogramModelDTO_V2(HistogramModel histogramModel)
        {
            // ObjectType has no setter, so the next line assigns its backing field directly, while
            // the other members go through their properties.
            ItemType = histogramModel.ItemType;
            _objectType = histogramModel.ObjectType;
            ZOrder = histogramModel.ZOrder;
            PositionX_Px = histogramModel.PositionX_Px;
            PositionY_Px = histogramModel.PositionY_Px;
            Height_Px = histogramModel.Height_Px;
            Width_Px = histogramModel.Width_Px;
            AxisX = histogramModel.AxisX.ToDTO();
            AxisTitleX = histogramModel.AxisTitleX.ToDTO();
            ScaleX = histogramModel.ScaleX.ToDTO();
            AxisY1 = histogramModel.AxisY1.ToDTO();
            AxisTitleY1 = histogramModel.AxisTitleY1.ToDTO();
            ScaleY1 = histogramModel.ScaleY1.ToDTO();
            AxisY2 = histogramModel.AxisY2.ToDTO();
            AxisTitleY2 = histogramModel.AxisTitleY2.ToDTO();
            ScaleY2 = histogramModel.ScaleY2.ToDTO();
            Title = histogramModel.Title.ToDTO();
            BackGround = histogramModel.BackGround.ToDTO();
            Pane = histogramModel.Pane.ToDTO();
            LegendLabel = histogramModel.LegendLabel.ToDTO();

            // Keys are converted one by one with ToDTO and values are copied unchanged. The index
            // pairing relies on Keys and Values enumerating in matching order. Example: settings
            // {a: true, b: false} give the key list [a', b'] and the value list [true, false],
            // where a' and b' are the converted keys.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(histogramModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(histogramModel.GroupSetting.Values);

            // The null-conditional operator leaves ListItem null when the model has none, instead
            // of calling ToIListItemDTO on null.
            ListItem = histogramModel.ListItem?.ToIListItemDTO();

            TargetVisible = histogramModel.TargetVisible;
            ToleranceUpperVisible = histogramModel.ToleranceUpperVisible;
            ToleranceLowerVisible = histogramModel.ToleranceLowerVisible;
            GridVisible = histogramModel.GridVisible;
            GridColor = histogramModel.GridColor;
            SubScaleXVisible = histogramModel.SubScaleXVisible;
            SubScaleYVisible = histogramModel.SubScaleYVisible;

            AxisXNumberOfDivisions = histogramModel.AxisXNumberOfDivisions;

            // ToDTO converts the whole sample style map at once, and its Keys and Values are then
            // copied into two new lists, with index i of one matching index i of the other. The
            // same step repeats for the histogram, target, tolerance and warning maps. The order
            // of these blocks does not matter, since each one fills only its own pair of
            // properties.
            var sampleMarkerDTO = histogramModel.SampleMarkerStyleInfo.ToDTO();
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerDTO.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(sampleMarkerDTO.Values);

            var histogramMarkerDTO = histogramModel.HistogramMarkerStyleInfo.ToDTO();
            HistogramMarkerStyleInfoKey = new List<IGroupTraitDTO>(histogramMarkerDTO.Keys);
            HistogramMarkerStyleInfoValue = new List<IMarkerLineSeriesStyleInfoDTO>(histogramMarkerDTO.Values);

            var targetMarkerDTO = histogramModel.TargetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerDTO.Keys);
            TargetMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(targetMarkerDTO.Values);

            var toleranceMarkerDTO = histogramModel.ToleranceMarkerStyleInfo.ToDTO();
            ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(toleranceMarkerDTO.Keys);
            ToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(toleranceMarkerDTO.Values);

            var warningMarkerDTO = histogramModel.WarningMarkerStyleInfo.ToDTO();
            WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(warningMarkerDTO.Keys);
            WarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(warningMarkerDTO.Values);
        }

        /// <summary>
        /// CanvasItemCode.None is passed as the constructor argument of
        /// StringEnumConverterWithDefault.
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
        public CanvasItemCode ItemType
        {
            get => _itemType;
            set => _itemType = value;
        }
        /// <summary>
        /// Written to JSON through its getter. Because there is no setter, reading JSON cannot
        /// assign it through this property, so it keeps whatever _objectType already holds.
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Graph)]
        public CanvasObjectType ObjectType => _objectType;
        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            get => _zOrder;
            set => _zOrder = value;
        }
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            get => _positionX_Px;
            set => _positionX_Px = value;
        }
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get => _positionY_Px;
            set => _positionY_Px = value;
        }
        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            get => _height_Px;
            set => _height_Px = value;
        }
        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get => _width_Px;
            set => _width_Px = value;
        }
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX
        {
            get => _axisX;
            set => _axisX = value;
        }
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX
        {
            get => _axisTitleX;
            set => _axisTitleX = value;
        }
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX
        {
            get => _scaleX;
            set =>_scaleX = value;
        }
        [JsonProperty("AxisY1")]
        public IHtAxisDTO AxisY1
        {
            get => _axisY1;
            set => _axisY1 = value;
        }
        [JsonProperty("AxisTitleY1")]
        public IHtAxisTitleDTO AxisTitleY1
        {
            get => _axisTitleY1;
            set => _axisTitleY1 = value;
        }
        [JsonProperty("ScaleY1")]
        public IHtScaleDTO ScaleY1
        {
            get => _scaleY1;
            set => _scaleY1 = value;
        }
        [JsonProperty("AxisY2")]
        public IHtAxisDTO AxisY2
        {
            get => _axisY2;
            set => _axisY2 = value;
        }
        [JsonProperty("AxisTitleY2")]
        public IHtAxisTitleDTO AxisTitleY2
        {
            get => _axisTitleY2;
            set => _axisTitleY2 = value;
        }
        [JsonProperty("ScaleY2")]
        public IHtScaleDTO ScaleY2
        {
            get => _scaleY2;
            set => _scaleY2 = value;
        }
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title
        {
            get => _title;
            set => _title = value;
        }
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get => _backGround;
            set => _backGround = value;
        }
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane
        {
            get => _pane;
            set => _pane = value;
        }
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel
        {
            get => _legendLabel;
            set => _legendLabel = value;
        }
        /// <summary>
        /// Must stay the same length as GroupSettingItemsValue and match it by index. The setter
        /// does not check this, so replacing one list without the other breaks the pairing.
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey
        {
            get => _groupSettingItemsKey;
            set => _groupSettingItemsKey = value;
        }
        /// <summary>
        /// Flags paired by index with GroupSettingItemsKey. For example, GroupSettingItemsValue[1]
        /// is the setting for GroupSettingItemsKey[1].
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue
        {
            get => _groupSettingItemsValue;
            set => _groupSettingItemsValue = value;
        }
        /// <summary>
        /// Null when the source model had no list item, so readers of this property must allow for
        /// null.
        /// </summary>
        [JsonProperty("ListItem")]
        public IListItemDTO ListItem
        {
            get => _listItem;
            set => _listItem = value;
        }
        [JsonProperty("TargetVisible")]
        public bool TargetVisible
        {
            get => _targetVisible;
            set => _targetVisible = value;
        }
        [JsonProperty("ToleranceUpperVisible")]
        public bool ToleranceUpperVisible
        {
            get => _toleranceUpperVisible;
            set => _toleranceUpperVisible = value;
        }
        [JsonProperty("ToleranceLowerVisible")]
        public bool ToleranceLowerVisible
        {
            get => _toleranceLowerVisible;
            set => _toleranceLowerVisible = value;
        }
        [JsonProperty("GridVisible")]
        public bool GridVisible
        {
            get => _gridVisible;
            set => _gridVisible = value;
        }
        [JsonProperty("GridColor")]
        public Color GridColor
        {
            get => _gridColor;
            set => _gridColor = value;
        }
        [JsonProperty("SubScaleXVisible")]
        public bool SubScaleXVisible
        {
            get => _subScaleXVisible;
            set => _subScaleXVisible = value;
        }
        [JsonProperty("SubScaleYVisible")]
        public bool SubScaleYVisible
        {
            get => _subScaleYVisible;
            set => _subScaleYVisible = value;
        }
        [JsonProperty("SubScaleY2Visible")]
        public bool SubScaleY2Visible
        {
            get => _subScaleY2Visible;
            set => _subScaleY2Visible = value;
        }
        /// <summary>
        /// Keys for SampleMarkerStyleInfoValue: entry i of this list owns style entry i of that
        /// list.
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey
        {
            get => _sampleMarkerStyleInfoKey;
            set => _sampleMarkerStyleInfoKey = value;
        }
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> SampleMarkerStyleInfoValue
        {
            get => _sampleMarkerStyleInfoValue;
            set => _sampleMarkerStyleInfoValue = value;
        }
        /// <summary>
        /// Keys for TargetMarkerStyleInfoValue, matched by index in the same way as the sample
        /// marker pair above.
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey
        {
            get => _targetMarkerStyleInfoKey;
            set => _targetMarkerStyleInfoKey = value;
        }
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> TargetMarkerStyleInfoValue
        {
            get => _targetMarkerStyleInfoValue;
            set => _targetMarkerStyleInfoValue = value;
        }
        /// <summary>
        /// Keys for ToleranceMarkerStyleInfoValue, matched by index. The same key list serves both
        /// the upper and the lower tolerance flags.
        /// </summary>
        [JsonProperty("ToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey
        {
            get => _toleranceMarkerStyleInfoKey;
            set => _toleranceMarkerStyleInfoKey = value;
        }
        [JsonProperty("ToleranceMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue
        {
            get => _toleranceMarkerStyleInfoValue;
            set => _toleranceMarkerStyleInfoValue = value;
        }
        /// <summary>
        /// Keys for WarningMarkerStyleInfoValue, matched by index.
        /// </summary>
        [JsonProperty("WarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey
        {
            get => _warningMarkerStyleInfoKey;
            set => _warningMarkerStyleInfoKey = value;
        }
        [JsonProperty("WarningMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue
        {
            get => _warningMarkerStyleInfoValue;
            set => _warningMarkerStyleInfoValue = value;
        }
        /// <summary>
        /// Histogram markers use the marker-and-line style type, as the sample markers do, while
        /// target, tolerance and warning use the plain line style type.
        /// </summary>
        [JsonProperty("HistogramMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> HistogramMarkerStyleInfoKey
        {
            get => _histogramMarkerStyleInfoKey;
            set => _histogramMarkerStyleInfoKey = value;
        }
        [JsonProperty("HistogramMarkerStyleInfoValue")]
        public IList<IMarkerLineSeriesStyleInfoDTO> HistogramMarkerStyleInfoValue
        {
            get => _histogramMarkerStyleInfoValue;
            set => _histogramMarkerStyleInfoValue = value;
        }
        /// <summary>
        /// The converting constructor copies this value straight from the model without any
        /// scaling.
        /// </summary>
        [JsonProperty("AxisXNumberOfDivisions")]
        public int AxisXNumberOfDivisions
        {
            get => _axisXNumberOfDivisions;
            set => _axisXNumberOfDivisions = value;
        }
        /// <summary>
        /// JsonIgnore keeps this property out of both writing and reading. The JSON therefore
        /// carries no version field, and the value always comes from the field initializer.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get => _version;
        }
    }
}
