/*
 * Turns an H-V graph model into a flat object that Json.NET can write and read. The model
 * constructor copies the scalar layout values as they are. It turns each graph part (axes, scales,
 * titles, background, pane, legend, list items) into its own DTO through ToDTO or ToIListItemDTO.
 * It also flattens four keyed collections into pairs of parallel key and value lists, where the
 * entry at index i sits at index i of both lists. For reading, Json.NET calls the parameterless
 * constructor and then fills each settable property named by a JsonProperty; this class never puts
 * the key and value lists back together.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    /// <summary>
    /// H-V線(V1)シリアライズ用クラス
    /// </summary>
    [JsonObject("HueValueGraphModel")]
    public class HueValueGraphModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IHueValueGraphModelDTO
    {
        #region Implementation of IWelrevelSerializeble
        /// <summary>
        /// Set to 1 by its initializer and read only by the Version getter. No code here assigns it
        /// again, so every instance reports version 1.
        /// </summary>
        private int _version = 1;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public HueValueGraphModelDTO_V1() { }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="hueValueGraphModel">HueValueGraphModel</param>
        public HueValueGraphModelDTO_V1(HueValueGraphModel hueValueGraphModel)
        {
            // Every value is taken from the model in this one constructor. Nothing else in the
            // class reads the model, so the DTO reflects the model only as it was at construction
            // time.
            ItemType = hueValueGraphModel.ItemType;
            // Assigned through the readonly backing field because ObjectType has no setter; this
            // constructor is the only code that gives the field a value.
            _objectType = hueValueGraphModel.ObjectType;
            ZOrder = hueValueGraphModel.ZOrder;
            PositionX_Px = hueValueGraphModel.PositionX_Px;
            PositionY_Px = hueValueGraphModel.PositionY_Px;
            Height_Px = hueValueGraphModel.Height_Px;
            Width_Px = hueValueGraphModel.Width_Px;
            // Each graph part becomes a separate DTO object. These calls have no null-conditional,
            // unlike ListItemX and ListItemY below, so the model must supply every one of these
            // parts.
            AxisX = hueValueGraphModel.AxisX.ToDTO();
            AxisTitleX = hueValueGraphModel.AxisTitleX.ToDTO();
            ScaleX = hueValueGraphModel.ScaleX.ToDTO();
            AxisY = hueValueGraphModel.AxisY.ToDTO();
            AxisTitleY = hueValueGraphModel.AxisTitleY.ToDTO();
            ScaleY = hueValueGraphModel.ScaleY.ToDTO();
            Title = hueValueGraphModel.Title.ToDTO();
            BackGround = hueValueGraphModel.BackGround.ToDTO();
            Pane = hueValueGraphModel.Pane.ToDTO();
            LegendLabel = hueValueGraphModel.LegendLabel.ToDTO();
            AllSampleVisible = hueValueGraphModel.AllSampleVisible;
            // Flattens the group settings into two lists built from the same dictionary. For
            // example, GroupSetting {A: true, B: false} gives a key list [A.ToDTO(), B.ToDTO()]
            // and a value list [true, false], and a reader pairs them index by index.
            GroupSettingItemsKey = new List<IGroupTraitDTO>(hueValueGraphModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            // Values is enumerated separately from Keys above, so the pairing relies on both
            // collections listing the same entries in the same order. new List creates a fresh
            // list, so later changes to the model's dictionary do not reach it.
            GroupSettingItemsValue = new List<bool>(hueValueGraphModel.GroupSetting.Values);
            // The null-conditional keeps a missing list item as null in the DTO instead of calling
            // ToIListItemDTO on it.
            ListItemX = hueValueGraphModel.ListItemX?.ToIListItemDTO();
            ListItemY = hueValueGraphModel.ListItemY?.ToIListItemDTO();
            // The whole style dictionary is converted once and kept in a local. The key list and
            // the value list below are therefore both read from this single converted object and
            // line up index by index.
            var targetMarkerStyleInfo = hueValueGraphModel.TargetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfo.Keys);
            TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerStyleInfo.Values);
            // Sample styles follow the same pattern: one conversion, then Keys and Values copied
            // into separate new lists.
            var sampleMarkerStyleInfo = hueValueGraphModel.SampleMarkerStyleInfo.ToDTO();
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfo.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerStyleInfo.Values);
            // Unselected-sample styles get their own pair of lists, separate from the sample lists
            // above, even if the two dictionaries share keys.
            var unselectedSampleMarkerStyleInfo = hueValueGraphModel.UnselectedSampleMarkerStyleInfo.ToDTO();
            UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerStyleInfo.Keys);
            UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerStyleInfo.Values);
            // Grid and sub-scale settings are plain values copied directly; Color is a struct, so
            // GridColor holds its own copy of the model's color.
            GridVisible = hueValueGraphModel.GridVisible;
            GridColor = hueValueGraphModel.GridColor;
            SubScaleXVisible = hueValueGraphModel.SubScaleXVisible;
            SubScaleYVisible = hueValueGraphModel.SubScaleYVisible;
        }

        #endregion

        #region Implementation of IIHueValueGraphModelDTO

        /// <summary>
        /// ItemType is read and written through this field; the converter on the property is passed
        /// the enum value 0 as its argument.
        /// </summary>
        private CanvasItemCode _itemType;

        /// <summary>
        /// アイテムの種別。シリアライズのみで使用予定。
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), (CanvasItemCode) 0)]
        [JsonProperty("ItemType")]
        public CanvasItemCode ItemType
        {
            get => _itemType;
            set => _itemType = value;
        }

        /// <summary>
        /// Readonly, so only a constructor can assign it; the parameterless constructor leaves it
        /// at the enum value 0.
        /// </summary>
        private readonly CanvasObjectType _objectType;

        /// <summary>
        /// The type of the object. シリアライズのみで使用予定。
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), (CanvasObjectType) 0)]
        [JsonProperty("ObjectType")]
        public CanvasObjectType ObjectType
        {
            // The getter is the only accessor, so Json.NET can write this value out but has no
            // setter to call when reading it back.
            get => _objectType;
        }

        private int _zOrder;

        /// <summary>
        /// ZOrder
        /// </summary>
        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            // Copied from the model unchanged; no range is checked, so any int, including
            // negatives, is stored and written.
            get => _zOrder;
            set { _zOrder = value; }
        }

        /// <summary>
        /// The position and size setters accept any double, including negative, NaN or infinite
        /// values, without checks.
        /// </summary>
        private double _positionX_Px;
        /// <summary>
        /// 左上位置
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            get => _positionX_Px;
            set { _positionX_Px = value; }
        }

        private double _positionY_Px;
        /// <summary>
        /// 左上位置
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get => _positionY_Px;
            set { _positionY_Px = value; }
        }

        private double _Height_Px;
        /// <summary>
        /// 図の高さ
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            get => _Height_Px;
            set { _Height_Px = value; }
        }

        private double _Width_Px;
        /// <summary>
        /// 図の幅
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get => _Width_Px;
            set { _Width_Px = value; }
        }

        /// <summary>
        /// Axis, title, scale, background, pane and legend are held as interface types. What is
        /// written for each depends on the concrete object that ToDTO returned in the model
        /// constructor.
        /// </summary>
        private IHtAxisDTO _axisX;
        /// <summary>
        /// X軸
        /// </summary>
        [JsonProperty("AxisX")]
        public IHtAxisDTO AxisX
        {
            get => _axisX;
            set { _axisX = value; }
        }

        private IHtAxisTitleDTO _axisTitleX;
        /// <summary>
        /// X軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleX")]
        public IHtAxisTitleDTO AxisTitleX
        {
            get => _axisTitleX;
            set { _axisTitleX = value; }
        }

        private IHtScaleDTO _scaleX;
        /// <summary>
        /// X軸目盛
        /// </summary>
        [JsonProperty("ScaleX")]
        public IHtScaleDTO ScaleX
        {
            get => _scaleX;
            set { _scaleX = value; }
        }

        private IHtAxisDTO _axisY;
        /// <summary>
        /// Y軸
        /// </summary>
        [JsonProperty("AxisY")]
        public IHtAxisDTO AxisY
        {
            get => _axisY;
            set { _axisY = value; }
        }

        private IHtAxisTitleDTO _axisTitleY;
        /// <summary>
        /// Y軸タイトル
        /// </summary>
        [JsonProperty("AxisTitleY")]
        public IHtAxisTitleDTO AxisTitleY
        {
            get => _axisTitleY;
            set { _axisTitleY = value; }
        }

        private IHtScaleDTO _scaleY;
        /// <summary>
        /// Y軸目盛
        /// </summary>
        [JsonProperty("ScaleY")]
        public IHtScaleDTO ScaleY
        {
            get => _scaleY;
            set { _scaleY = value; }
        }

        private IHtGraphTitleDTO _title;
        /// <summary>
        /// 図のタイトル
        /// </summary>
        [JsonProperty("Title")]
        public IHtGraphTitleDTO Title
        {
            get => _title;
            set { _title = value; }
        }

        private IHtBackGroundDTO _backGround;
        /// <summary>
        /// 背景
        /// </summary>
        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get => _backGround;
            set { _backGround = value; }
        }

        private IHtPaneDTO _pane;
        /// <summary>
        /// 枠線
        /// </summary>
        [JsonProperty("Pane")]
        public IHtPaneDTO Pane
        {
            get => _pane;
            set { _pane = value; }
        }

        private IHtLegendLabelDTO _legendLabel;
        /// <summary>
        /// 凡例
        /// </summary>
        [JsonProperty("LegendLabel")]
        public IHtLegendLabelDTO LegendLabel
        {
            get => _legendLabel;
            set { _legendLabel = value; }
        }

        private bool _allSampleVisible;
        /// <summary>
        /// 全サンプルを表示するかどうか、v1.0.0と互換性のために残す
        /// </summary>
        [JsonProperty("AllSampleVisible")]
        public bool AllSampleVisible
        {
            get => _allSampleVisible;
            set { _allSampleVisible = value; }
        }

        /// <summary>
        /// Parallel to GroupSettingItemsValue: the key at index i here belongs to the bool at index
        /// i there. When editing, keep both lists the same length and in the same order.
        /// </summary>
        private List<IGroupTraitDTO> _groupSettingItemsKey;

        /// <summary>
        /// GroupSetting Key
        /// </summary>
        [JsonProperty("GroupSettingItemsKey")]
        public List<IGroupTraitDTO> GroupSettingItemsKey
        {
            get =>_groupSettingItemsKey;
            set { _groupSettingItemsKey = value; }

        }

        /// <summary>
        /// The setter replaces the whole list, including with null, and does not check its length
        /// against the key list.
        /// </summary>
        private List<bool> _groupSettingItemsValue;

        /// <summary>
        /// GroupSetting Value
        /// </summary>
        [JsonProperty("GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue
        {
            get => _groupSettingItemsValue;
            set { _groupSettingItemsValue = value; }
        }

        /// <summary>
        /// ListItemX and ListItemY are the only parts the model constructor passes through as null
        /// when the model has none, so readers of these two must handle null.
        /// </summary>
        private IListItemDTO _listItemX;
        /// <summary>
        /// リストアイテム
        /// </summary>
        [JsonProperty("ListItemX")]
        public IListItemDTO ListItemX
        {
            get => _listItemX;
            set { _listItemX = value; }
        }

        private IListItemDTO _listItemY;
        /// <summary>
        /// リストアイテム
        /// </summary>
        [JsonProperty("ListItemY")]
        public IListItemDTO ListItemY
        {
            get => _listItemY;
            set { _listItemY = value; }
        }

        /// <summary>
        /// Each marker style group uses a key list and a value list with matching indexes. The
        /// setters replace one list at a time and never compare its length with its partner's.
        /// </summary>
        private IList<IGroupTraitDTO> _sampleMarkerStyleInfoKey;

        /// <summary>
        /// サンプルの散布図の選択色と選択外色の色情報（キー）を保持する。
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey
        {
            get => _sampleMarkerStyleInfoKey;
            set { _sampleMarkerStyleInfoKey = value; }
        }

        private IList<IMarkerSeriesStyleInfoDTO> _sampleMarkerStyleInfoValue;

        /// <summary>
        /// サンプルの散布図の選択色と選択外色の色情報（値）を保持する。
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue
        {
            get => _sampleMarkerStyleInfoValue;
            set { _sampleMarkerStyleInfoValue = value; }
        }

        /// <summary>
        /// Target styles are built from the model's TargetMarkerStyleInfo. They are kept apart from
        /// the sample and unselected-sample style lists.
        /// </summary>
        private IList<IGroupTraitDTO> _targetMarkerStyleInfoKey;

        /// <summary>
        /// 基準色の散布図の色情報（キー）を保持する。
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey
        {
            get => _targetMarkerStyleInfoKey;
            set { _targetMarkerStyleInfoKey = value; }
        }

        private IList<IMarkerSeriesStyleInfoDTO> _targetMarkerStyleInfoValue;

        /// <summary>
        /// 基準色の散布図の色情報（値）を保持する。
        /// </summary>
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue
        {
            get => _targetMarkerStyleInfoValue;
            set { _targetMarkerStyleInfoValue = value; }
        }

        private IList<IGroupTraitDTO> _unselectedSampleMarkerStyleInfoKey;

        /// <summary>
        /// サンプルの散布図の非選択色の色情報（キー）を保持する。
        /// </summary>
        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey
        {
            get => _unselectedSampleMarkerStyleInfoKey;
            set { _unselectedSampleMarkerStyleInfoKey = value; }
        }

        private IList<IMarkerSeriesStyleInfoDTO> _unselectedSampleMarkerStyleInfoValue;

        /// <summary>
        /// サンプルの散布図の非選択色の色情報（値）を保持する。
        /// </summary>
        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue
        {
            get => _unselectedSampleMarkerStyleInfoValue;
            set { _unselectedSampleMarkerStyleInfoValue = value; }
        }

        /// <summary>
        /// When built by the parameterless constructor and missing from the JSON, these flags stay
        /// false.
        /// </summary>
        private bool _gridVisible;

        [JsonProperty("GridVisible")]
        public bool GridVisible
        {
            get=> _gridVisible;
            set { _gridVisible = value; }
        }

        /// <summary>
        /// If never set, this is default(Color), which is Color.Empty and not a visible color such
        /// as black.
        /// </summary>
        private Color _gridColor;

        [JsonProperty("GridColor")]
        public Color GridColor
        {
            get=> _gridColor;
            set { _gridColor = value; }
        }

        private bool _subScaleXVisible;

        [JsonProperty("SubScaleXVisible")]
        public bool SubScaleXVisible
        {
            get=> _subScaleXVisible;
            set { _subScaleXVisible = value; }
        }

        private bool _subScaleYVisible;

        [JsonProperty("SubScaleYVisible")]
        public bool SubScaleYVisible
        {
            get=> _subScaleYVisible;
            set { _subScaleYVisible = value; }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // JsonIgnore keeps this out of the JSON, so the number is never read from input, and
            // every instance reports 1 from the field initializer.
            get { return _version; }
        }
        #endregion
    }
}
