/*
 * Converts a MelaninHbGraphModel into an object that Json.NET can serialize, along with the
 * marker, line and measurement-type settings that go with it. MelaninHbGraphModelDTO_V1's mapping
 * constructor copies scalar settings straight across. It turns each nested graph part into its own
 * DTO through ToDTO, and splits every keyed setting into two parallel lists, keys in one and
 * values in the other, paired by index. The parameterless constructor is the path for reading JSON
 * back: Json.NET creates an empty object and then fills it through the public setters. All four
 * classes report Version 1 through IWelrevelSerializable, and each marks Version with JsonIgnore
 * so it is never written to the JSON.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// Style for a series drawn with both markers and a connecting line. Every setting is a plain
    /// get/set pair over its backing field, so nothing is checked: a negative Size or LineWidth or
    /// a null LegendString is stored exactly as given.
    /// </summary>
    [JsonObject(nameof(MarkerLineSeriesStyleInfo))]
    public class MarkerLineSeriesStyleInfoDTO_V1 : IMarkerLineSeriesStyleInfoDTO, IWelrevelSerializable
    {
        private HtLineStyle _lineStyle;
        private HtMarkerStyle _markerStyle;
        private double _size;
        private double _lineWidth;
        private Color _color;
        private Color _outerColor;
        private bool _visible;
        private string _legendString;

        /// <summary>
        /// Readonly and assigned only in the constructor, so no setter or later code can change the
        /// reported version.
        /// </summary>
        private readonly int _version;
        /// <summary>
        /// There is no parameterless constructor, so Json.NET has to create the object through this
        /// one when reading JSON. Each value passes through its property setter, which stores it
        /// unchanged.
        /// </summary>
        public MarkerLineSeriesStyleInfoDTO_V1(HtLineStyle lineStyle, 
                                               HtMarkerStyle markerStyle, 
                                               double size, 
                                               double lineWidth, 
                                               Color color, 
                                               Color outerColor, 
                                               bool visible, 
                                               string legendString)
        {
            LineStyle = lineStyle;
            MarkerStyle = markerStyle;
            Size = size;
            LineWidth = lineWidth;
            Color = color;
            OuterColor = outerColor;
            Visible = visible;
            LegendString = legendString;

            _version = 1;
        }

        #region IMarkerLineSeriesStyleInfoDTO メンバー

        /// <summary>
        /// JSON key names are given as literal strings, so renaming a C# property leaves the stored
        /// key as it is. Changing one of these strings would stop data written under the old key
        /// from being read into that property.
        /// </summary>
        [JsonProperty("LineStyle")]
        public HtLineStyle LineStyle
        {
            get { return _lineStyle; }
            set { _lineStyle = value; }
        }

        [JsonProperty("MarkerStyle")]
        public HtMarkerStyle MarkerStyle
        {
            get { return _markerStyle; }
            set { _markerStyle = value; }
        }

        [JsonProperty("Size")]
        public double Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [JsonProperty("LineWidth")]
        public double LineWidth
        {
            get { return _lineWidth; }
            set { _lineWidth = value; }
        }

        [JsonProperty("Color")]
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        [JsonProperty("OuterColor")]
        public Color OuterColor
        {
            get { return _outerColor; }
            set { _outerColor = value; }
        }

        [JsonProperty("Visible")]
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        [JsonProperty("LegendString")]
        public string LegendString
        {
            get { return _legendString; }
            set { _legendString = value; }
        }

        #endregion

        #region IWelrevelSerializable メンバー

        /// <summary>
        /// JsonIgnore keeps this out of the JSON, so the value describes only this class, whose
        /// constructor always sets 1.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }

        #endregion

    }

    /// <summary>
    /// Same settings as the line-series style minus LineStyle and LineWidth. It implements the
    /// interface used for the values of the graph model's three marker-style lists.
    /// </summary>
    [JsonObject(nameof(MarkerSeriesStyleInfo))]
    public class MarkerSeriesStyleInfoDTO_V1 : IMarkerSeriesStyleInfoDTO, IWelrevelSerializable
    {
        private HtMarkerStyle _markerStyle;
        private double _size;
        private Color _color;
        private Color _outerColor;
        private bool _visible;
        private string _legendString;

        private readonly int _version;
        /// <summary>
        /// As with the line-series style, this is the only constructor, so reading JSON must go
        /// through it.
        /// </summary>
        public MarkerSeriesStyleInfoDTO_V1(HtMarkerStyle markerStyle, 
                                           double size, 
                                           Color color, 
                                           Color outerColor, 
                                           bool visible, 
                                           string legendString)
        {
            MarkerStyle = markerStyle;
            Size = size;
            Color = color;
            OuterColor = outerColor;
            Visible = visible;
            LegendString = legendString;

            _version = 1;
        }

        #region IMarkerSeriesStyleInfoDTO メンバー

        [JsonProperty("MarkerStyle")]
        public HtMarkerStyle MarkerStyle
        {
            get { return _markerStyle; }
            set { _markerStyle = value; }
        }

        [JsonProperty("Size")]
        public double Size
        {
            get { return _size; }
            set { _size = value; }
        }

        [JsonProperty("Color")]
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }

        [JsonProperty("OuterColor")]
        public Color OuterColor
        {
            get { return _outerColor; }
            set { _outerColor = value; }
        }

        [JsonProperty("Visible")]
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }

        [JsonProperty("LegendString")]
        public string LegendString
        {
            get { return _legendString; }
            set { _legendString = value; }
        }

        #endregion


        #region IWelrevelSerializable メンバー

        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }

        #endregion

    }

    /// <summary>
    /// Three independent flags describing a measurement type. Nothing here stops IsTarget and
    /// IsSample from both being true or both false.
    /// </summary>
    [JsonObject("MeasurementTypeSetting")]
    public class MeasurementTypeSettingDTO_V1 : IMeasurementTypeSettingDTO, IWelrevelSerializable
    {
        private bool _isTarget;
        private bool _hasMasterTarget;
        private bool _isSample;
        private readonly int _version;

        /// <summary>
        /// Defaults are IsTarget false, HasMasterTarget false and IsSample true. Because a public
        /// parameterless constructor exists, Json.NET uses it when reading. JSON values then
        /// overwrite these defaults through the setters, and any flag absent from the JSON keeps
        /// its default.
        /// </summary>
        public MeasurementTypeSettingDTO_V1() : this(false, false, true) { }
        /// <summary>
        /// The second parameter is stored in HasMasterTarget, whose name differs from the
        /// parameter's.
        /// </summary>
        public MeasurementTypeSettingDTO_V1(bool isTarget, bool masterTarget, bool isSample)
        {
            IsTarget = isTarget;
            HasMasterTarget = masterTarget;
            IsSample = isSample;

            _version = 1;
        }

        #region IMeasurementTypeSettingDTO メンバー

        [JsonProperty("IsTarget")]
        public bool IsTarget
        {
            get { return _isTarget; }
            set { _isTarget = value; }
        }

        [JsonProperty("HasMasterTarget")]
        public bool HasMasterTarget
        {
            get { return _hasMasterTarget; }
            set { _hasMasterTarget = value; }
        }

        [JsonProperty("IsSample")]
        public bool IsSample
        {
            get { return _isSample; }
            set { _isSample = value; }
        }

        #endregion

        #region IWelrevelSerializable メンバー

        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }

        #endregion
    }


    /// <summary>
    /// Serializable snapshot of a MelaninHbGraphModel. It holds canvas placement and size, the
    /// nested axis, scale, title, background, pane and legend DTOs, and the visibility and grid
    /// settings. The group setting and the three marker-style tables are each stored as a key list
    /// plus a value list.
    /// </summary>
    [JsonObject(nameof(MelaninHbGraphModel))]
    public class MelaninHbGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IMelaninHbGraphModelDTO
    {
        #region Private Fields

        private CanvasItemCode _itemType;
        private readonly CanvasObjectType _objType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _height_Px;
        private double _width_Px;
        private IHtAxisDTO _axisX;
        private IHtAxisTitleDTO _axisTitleX;
        private IHtScaleDTO _ScaleX;
        private IHtAxisDTO _AxisY;
        private IHtAxisTitleDTO _axisTitleY;
        private IHtScaleDTO _ScaleY;
        private IHtGraphTitleDTO _Title;
        private IHtBackGroundDTO _bg;
        private IHtPaneDTO _Pane;
        private IHtLegendLabelDTO _LegendLabel;
        private bool _allSampleVisible;
        /// <summary>
        /// Together with _groupSettingItemsValue this holds the GroupSetting table. The flag at
        /// index i belongs to the trait at index i, so both lists must keep the same length and
        /// order.
        /// </summary>
        private List<IGroupTraitDTO> _groupSettingItemsKey;
        private List<bool> _groupSettingItemsValue;
        private IListItemDTO _listItemX;
        private IListItemDTO _listItemY;
        /// <summary>
        /// The sample, target and unselected-sample marker-style tables are each kept the same way:
        /// a key list and a value list paired by index.
        /// </summary>
        private IList<IGroupTraitDTO> _sampleMarkerStyleKey;
        private IList<IMarkerSeriesStyleInfoDTO> _sampleMarkerStyleValue;
        private IList<IGroupTraitDTO> _targetMarkerStyleKey;
        private IList<IMarkerSeriesStyleInfoDTO> _targetMarkerStyleValue;
        private IList<IGroupTraitDTO> _unselectedSampleMarkerStyleKey;
        private IList<IMarkerSeriesStyleInfoDTO> _unselectedSampleMarkerStyleValue;
        private bool _gridVisible;
        private Color _gridColor;
        private bool _subScaleXVisible;
        private bool _subScaleYVisible;

        private readonly int _version;
        #endregion

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public MelaninHbGraphModelDTO_V1() { _version = 1; }

        /// <summary>
        /// Copies a live model into DTO form. Scalars and Color values are copied as they are, and
        /// each nested part is replaced by what its ToDTO returns. _objType is assigned directly
        /// because it is readonly and has no setter; this is the only place it receives a value.
        /// </summary>
        public MelaninHbGraphModelDTO_V1(MelaninHbGraphModel melaninHbGraphModel)
        {
            ItemType = melaninHbGraphModel.ItemType;
            _objType = melaninHbGraphModel.ObjectType;
            ZOrder = melaninHbGraphModel.ZOrder;
            PositionX_Px = melaninHbGraphModel.PositionX_Px;
            PositionY_Px = melaninHbGraphModel.PositionY_Px;
            Height_Px = melaninHbGraphModel.Height_Px;
            Width_Px = melaninHbGraphModel.Width_Px;
            // Unlike ListItemX and ListItemY below, these conversions are not guarded with ?., so
            // a null model part reaches ToDTO directly.
            AxisX = melaninHbGraphModel.AxisX.ToDTO();
            AxisTitleX = melaninHbGraphModel.AxisTitleX.ToDTO();
            ScaleX = melaninHbGraphModel.ScaleX.ToDTO();
            AxisY = melaninHbGraphModel.AxisY.ToDTO();
            AxisTitleY = melaninHbGraphModel.AxisTitleY.ToDTO();
            ScaleY = melaninHbGraphModel.ScaleY.ToDTO();
            Title = melaninHbGraphModel.Title.ToDTO();
            BackGround = melaninHbGraphModel.BackGround.ToDTO();
            Pane = melaninHbGraphModel.Pane.ToDTO();
            LegendLabel = melaninHbGraphModel.LegendLabel.ToDTO();
            AllSampleVisible = melaninHbGraphModel.AllSampleVisible;
            // Keys and Values are read from the same GroupSetting, so the pairing relies on the
            // two enumerating in matching order. Keys pass through ToDTO one by one while the
            // flags are copied unchanged. Example: traits A→true and B→false become keys [A
            // converted, B converted] and values [true, false].
            GroupSettingItemsKey = new List<IGroupTraitDTO>(melaninHbGraphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            GroupSettingItemsValue = new List<bool>(melaninHbGraphModel.GroupSetting.Values);
            // ?. turns a missing list item into null, so ListItemX and ListItemY may be null in
            // the DTO and in the JSON written from it.
            ListItemX = melaninHbGraphModel.ListItemX?.ToIListItemDTO();
            ListItemY = melaninHbGraphModel.ListItemY?.ToIListItemDTO();
            // ToDTO is called once and its result kept in a local. The key list and value list are
            // therefore taken from one converted table, which keeps their index pairing. The
            // sample and unselected-sample tables repeat this pattern. Each list is a new List
            // built from that table, so adding or removing entries later does not change the table
            // itself.
            var targetMarkerStyleInfo = melaninHbGraphModel.TargetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfo.Keys);
            TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerStyleInfo.Values);
            var sampleMarkerStyleInfo = melaninHbGraphModel.SampleMarkerStyleInfo.ToDTO();
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfo.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerStyleInfo.Values);
            var unselectedSampleMarkerStyleInfo = melaninHbGraphModel.UnselectedSampleMarkerStyleInfo.ToDTO();
            UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerStyleInfo.Keys);
            UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerStyleInfo.Values);
            GridVisible = melaninHbGraphModel.GridVisible;
            GridColor = melaninHbGraphModel.GridColor;
            SubScaleXVisible = melaninHbGraphModel.SubScaleXVisible;
            SubScaleYVisible = melaninHbGraphModel.SubScaleYVisible;

            // The readonly version is set here as well, because this constructor does not chain to
            // the parameterless one.
            _version = 1;
        }
        #region ICanvasItemModelDTO メンバー

        /// <summary>
        /// The attribute passes default(CanvasItemCode) to StringEnumConverterWithDefault's
        /// constructor, and that converter handles this property when reading and writing.
        /// </summary>
        [JsonProperty("ItemType"), JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasItemCode))]
        public CanvasItemCode ItemType
        {
            get { return _itemType; }
            set { _itemType = value; }
        }

        /// <summary>
        /// Get-only and backed by a readonly field, so only the mapping constructor gives it a
        /// value. It is still written to JSON under the key ObjectType.
        /// </summary>
        [JsonProperty("ObjectType"), JsonConverter(typeof(StringEnumConverterWithDefault), default(CanvasObjectType))]
        public CanvasObjectType ObjectType
        {
            get { return _objType; }
        }

        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            get { return _zOrder; }
            set { _zOrder = value; }
        }

        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            get { return _positionX_Px; }
            set { _positionX_Px = value; }
        }

        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get { return _positionY_Px; }
            set { _positionY_Px = value; }
        }

        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            get { return _height_Px; }
            set { _height_Px = value; }
        }

        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get { return _width_Px; }
            set { _width_Px = value; }
        }

        #endregion

        #region IMelaninHbGraphModelDTO メンバー

        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX
        {
            get { return _axisX; }
            set { _axisX = value; }
        }

        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX
        {
            get { return _axisTitleX; }
            set { _axisTitleX = value; }
        }

        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX
        {
            get { return _ScaleX; }
            set { _ScaleX = value; }
        }

        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY
        {
            get { return _AxisY; }
            set { _AxisY = value; }
        }

        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY
        {
            get { return _axisTitleY; }
            set { _axisTitleY = value; }
        }

        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY
        {
            get { return _ScaleY; }
            set { _ScaleY = value; }
        }

        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title
        {
            get { return _Title; }
            set { _Title = value; }
        }

        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get{ return _bg; }
            set { _bg = value; }
        }

        [JsonProperty("Pane")]
        public IHtPaneDTO Pane
        {
            get{ return _Pane; }
            set { _Pane = value; }
        }

        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel
        {
            get { return _LegendLabel; }
            set { _LegendLabel = value; }
        }

        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible
        {
            get { return _allSampleVisible; }
            set { _allSampleVisible = value; }
        }

        /// <summary>
        /// The public setter replaces the whole list. Assign it together with
        /// GroupSettingItemsValue so both lists stay equal in length and each trait keeps its flag.
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey
        {
            get { return _groupSettingItemsKey; }
            set { _groupSettingItemsKey = value; }
        }

        [JsonProperty("GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue
        {
            get { return _groupSettingItemsValue; }
            set { _groupSettingItemsValue = value; }
        }

        [JsonProperty("ListItemX")]
        public IListItemDTO ListItemX
        {
            get { return _listItemX; }
            set { _listItemX = value; }
        }

        [JsonProperty("ListItemY")]
        public IListItemDTO ListItemY
        {
            get { return _listItemY; }
            set { _listItemY = value; }
        }

        /// <summary>
        /// Key half of the sample marker-style table; SampleMarkerStyleInfoValue holds the matching
        /// styles at the same indexes. The mapping constructor fills the target table before the
        /// sample one, but the tables are independent, so that order does not affect the result.
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey
        {
            get { return _sampleMarkerStyleKey; }
            set { _sampleMarkerStyleKey = value; }
        }

        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue
        {
            get { return _sampleMarkerStyleValue; }
            set { _sampleMarkerStyleValue = value; }
        }

        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey
        {
            get { return _targetMarkerStyleKey; }
            set { _targetMarkerStyleKey = value; }
        }

        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue
        {
            get { return _targetMarkerStyleValue; }
            set { _targetMarkerStyleValue = value; }
        }

        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey
        {
            get { return _unselectedSampleMarkerStyleKey; }
            set { _unselectedSampleMarkerStyleKey = value; }
        }

        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue
        {
            get { return _unselectedSampleMarkerStyleValue; }
            set { _unselectedSampleMarkerStyleValue = value; }
        }

        [JsonProperty("GridVisible")]
        public bool GridVisible
        {
            get { return _gridVisible; }
            set { _gridVisible = value; }
        }

        [JsonProperty("GridColor")]
        public Color GridColor
        {
            get { return _gridColor; }
            set { _gridColor = value; }
        }

        [JsonProperty("SubScaleXVisible")]
        public bool SubScaleXVisible
        {
            get { return _subScaleXVisible; }
            set { _subScaleXVisible = value; }
        }

        [JsonProperty("SubScaleYVisible")]
        public bool SubScaleYVisible
        {
            get { return _subScaleYVisible; }
            set { _subScaleYVisible = value; }
        }
        #endregion


        #region IWelrevelSerializable メンバー

        /// <summary>
        /// Same rule as the other classes: Version comes from the readonly field, which both
        /// constructors set to 1, and is never written to JSON.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }

        #endregion

    }
}
