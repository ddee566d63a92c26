/*
 * Captures a statistic label's canvas state as a Json.NET object: item and object type, z-order,
 * pixel position and size, caption, two backgrounds, border, group settings and statistic item.
 * The converting constructor reads all of these from a StatisticLabelModel and turns each nested
 * part into its DTO through ToDTO. The parameterless constructor is the one used when reading
 * JSON. The model's key/value group settings are flattened into two parallel lists, and Version is
 * fixed at 1 and not serialised.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO {
    [Newtonsoft.Json.JsonObject("StatisticLabelModel")]
    public class StatisticLabelModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IStatisticLabelModelDTO {
        private CanvasItemCode _itemType;
        /// <summary>
        /// Readonly and exposed through a getter-only property, so only a constructor can assign
        /// it. The converting constructor copies it from the model, and the parameterless one
        /// leaves it at the enum's default value.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _minHeight_Px;
        private double _minWidth_Px;
        private double _height_Px;
        private double _width_Px;
        private IHtLabelDTO _statisticLabelCaption;
        private IHtBackGroundDTO _itemBackGround;
        private IHtBackGroundDTO _dataBackGround;
        private IHtBorderDTO _listBorder;
        /// <summary>
        /// Parallel to _groupSettingItemsValue: entry i of one list pairs with entry i of the
        /// other. Both lists must keep the same length and order whenever either is changed.
        /// </summary>
        private List<Core.DTO.IGroupTraitDTO> _groupSettingItemsKey;
        private List<bool> _groupSettingItemsValue;
        private IStatisticItemSettingDTO _statisticItem;
        private readonly int _version;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public StatisticLabelModelDTO_V1() { this._version = 1; }

        /// <summary>
        /// Copies every scalar from the model as is, and converts the caption, both backgrounds,
        /// the border and the statistic item with their own ToDTO calls.
        /// </summary>
        public StatisticLabelModelDTO_V1(StatisticLabelModel statisticLabelModel) {
            this.ItemType = statisticLabelModel.ItemType;
            this._objectType = statisticLabelModel.ObjectType;
            this.ZOrder = statisticLabelModel.ZOrder;
            this.PositionX_Px = statisticLabelModel.PositionX_Px;
            this.PositionY_Px = statisticLabelModel.PositionY_Px;
            this.MinHeight_Px = statisticLabelModel.MinHeight_Px;
            this.MinWidth_Px = statisticLabelModel.MinWidth_Px;
            this.Height_Px = statisticLabelModel.Height_Px;
            this.Width_Px = statisticLabelModel.Width_Px;
            this.StatisticLabelCaption = statisticLabelModel.StatisticLabelCaption.ToDTO();
            this.ItemBackGround = statisticLabelModel.ItemBackGround.ToDTO();
            this.DataBackGround = statisticLabelModel.DataBackGround.ToDTO();
            this.ListBorder = statisticLabelModel.ListBorder.ToDTO();
            // Keys and Values of GroupSetting are read separately, so the pairing relies on both
            // enumerating in matching order. For example, settings {A: true, B: false} give keys
            // [A as DTO, B as DTO] and values [true, false]. Storing keys as a list lets each key
            // be a full DTO object rather than a JSON property name.
            this.GroupSettingItemsKey = new List<Core.DTO.IGroupTraitDTO>(statisticLabelModel.GroupSetting.Keys.Select(item => item.ToDTO()));
            this.GroupSettingItemsValue = new List<bool>(statisticLabelModel.GroupSetting.Values);
            this.StatisticItem = statisticLabelModel.StatisticItem.ToDTO();
            this._version = 1;
        }

        /// <summary>
        /// Unknown or missing enum names in stored JSON fall back to CanvasItemCode.None through
        /// the converter instead of failing the whole load.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ItemType")]
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverterWithDefault), new object[] { CanvasItemCode.None })]
        public CanvasItemCode ItemType {
            get {
                return _itemType;
            }
            set {
                _itemType = value;
            }
        }

        /// <summary>
        /// The converter's fallback here is Data, so an unrecognised name in the JSON maps to
        /// CanvasObjectType.Data.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ObjectType")]
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverterWithDefault), new object[] { CanvasObjectType.Data })]
        public CanvasObjectType ObjectType {
            get {
                return _objectType;
            }
        }

        [Newtonsoft.Json.JsonProperty("ZOrder")]
        public int ZOrder {
            get {
                return _zOrder;
            }
            set {
                _zOrder = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("PositionX_Px")]
        public double PositionX_Px {
            get {
                return _positionX_Px;
            }
            set {
                _positionX_Px = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("PositionY_Px")]
        public double PositionY_Px {
            get {
                return _positionY_Px;
            }
            set {
                _positionY_Px = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("MinHeight_Px")]
        public double MinHeight_Px {
            get {
                return _minHeight_Px;
            }
            // Private setter: outside code cannot change the minimum after construction, while the
            // JsonProperty attribute still lets Json.NET use this setter when reading.
            private set {
                _minHeight_Px = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("MinWidth_Px")]
        public double MinWidth_Px {
            get {
                return _minWidth_Px;
            }
            // Follows the same rule as MinHeight_Px: it is set from the model or by Json.NET only.
            private set {
                _minWidth_Px = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("Height_Px")]
        public double Height_Px {
            get {
                return _height_Px;
            }
            set {
                _height_Px = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("Width_Px")]
        public double Width_Px {
            get {
                return _width_Px;
            }
            set {
                _width_Px = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("StatisticLabelCaption")]
        public IHtLabelDTO StatisticLabelCaption {
            get {
                return _statisticLabelCaption;
            }
            set {
                _statisticLabelCaption = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("ItemBackGround")]
        public IHtBackGroundDTO ItemBackGround {
            get {
                return _itemBackGround;
            }
            set {
                _itemBackGround = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("DataBackGround")]
        public IHtBackGroundDTO DataBackGround {
            get {
                return _dataBackGround;
            }
            set {
                _dataBackGround = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("ListBorder")]
        public IHtBorderDTO ListBorder {
            get {
                return _listBorder;
            }
            set {
                _listBorder = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("GroupSettingItemsKey")]
        public List<Core.DTO.IGroupTraitDTO> GroupSettingItemsKey {
            get {
                return _groupSettingItemsKey;
            }
            set {
                _groupSettingItemsKey = value;
            }
        }

        /// <summary>
        /// Read back in pairs with GroupSettingItemsKey. Nothing here compares the two counts, so
        /// any check on their lengths has to happen where the pairs are rebuilt.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("GroupSettingItemsValue")]
        public List<bool> GroupSettingItemsValue {
            get {
                return _groupSettingItemsValue;
            }
            set {
                _groupSettingItemsValue = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("StatisticItem")]
        public IStatisticItemSettingDTO StatisticItem {
            get {
                return _statisticItem;
            }
            set {
                _statisticItem = value;
            }
        }

        /// <summary>
        /// JsonIgnore keeps it out of the JSON. Both constructors set it to 1, so a read-back
        /// object reports 1 whatever the stored data holds.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int Version {
            get {
                return _version;
            }
        }
    }
}
