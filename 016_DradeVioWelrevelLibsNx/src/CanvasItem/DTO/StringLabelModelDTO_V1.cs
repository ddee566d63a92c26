/*
 * Captures a string label's canvas state as a Json.NET object: item and object type, z-order,
 * pixel position and size, text wrapping, caption, background and border. The converting
 * constructor copies each value from a StringLabelModel and turns the caption, background and
 * border into DTOs through ToDTO. The parameterless constructor is the entry point when reading
 * JSON. Version is fixed at 1 and is not serialised.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO {
    [Newtonsoft.Json.JsonObject("StringLabelModel")]
    public class StringLabelModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IStringLabelModelDTO  {
        private CanvasItemCode _itemType;
        /// <summary>
        /// Has no setter, so only a constructor can assign it. The converting constructor takes it
        /// from the model, and the parameterless one leaves the enum's default value.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _minHeight_Px;
        private double _minWidth_Px;
        private double _height_Px;
        private double _width_Px;
        private int _textWrapping;
        private IHtStringCaptionLabelDTO _captionLabel;
        private IHtBackGroundDTO _backGround;
        private IHtBorderDTO _border;
        private readonly int _version;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public StringLabelModelDTO_V1() { this._version = 1; }

        /// <summary>
        /// Copies scalar values straight from the model and converts the three nested parts. No
        /// sizes are checked, so for example a Height_Px below MinHeight_Px is stored unchanged.
        /// </summary>
        public StringLabelModelDTO_V1(StringLabelModel stringLabelModel) {
            this.ItemType = stringLabelModel.ItemType;
            this._objectType = stringLabelModel.ObjectType;
            this.ZOrder = stringLabelModel.ZOrder;
            this.PositionX_Px = stringLabelModel.PositionX_Px;
            this.PositionY_Px = stringLabelModel.PositionY_Px;
            this.MinHeight_Px = stringLabelModel.MinHeight_Px;
            this.MinWidth_Px = stringLabelModel.MinWidth_Px;
            this.Height_Px = stringLabelModel.Height_Px;
            this.Width_Px = stringLabelModel.Width_Px;
            this.TextWrapping = stringLabelModel.TextWrapping;
            this.CaptionLabel = stringLabelModel.CaptionLabel.ToDTO();
            this.BackGround = stringLabelModel.BackGround.ToDTO();
            this.Border = stringLabelModel.Border.ToDTO();
            this._version = 1;
        }


        /// <summary>
        /// A missing or unrecognised item code in stored JSON becomes CanvasItemCode.None rather
        /// than throwing.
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
        /// Unlike the statistic label DTO, the fallback for an unrecognised name here is Shape
        /// rather than Data.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("ObjectType")]
        [Newtonsoft.Json.JsonConverter(typeof(StringEnumConverterWithDefault), new object[] { CanvasObjectType.Shape })]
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
            // Private setter: the minimum can come only from the model in the constructor or from
            // Json.NET, which the JsonProperty attribute allows to use a non-public setter.
            private set {
                _minHeight_Px = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("MinWidth_Px")]
        public double MinWidth_Px {
            get {
                return _minWidth_Px;
            }
            // Follows the same rule as MinHeight_Px.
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

        /// <summary>
        /// Kept as a plain int and written to JSON as a number, not as an enum name, so its meaning
        /// follows whatever values the model's TextWrapping uses.
        /// </summary>
        [Newtonsoft.Json.JsonProperty("TextWrapping")]
        public int TextWrapping {
            get {
                return _textWrapping;
            }
            set {
                _textWrapping = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("CaptionLabel")]
        public IHtStringCaptionLabelDTO CaptionLabel {
            get {
                return _captionLabel;
            }
            set {
                _captionLabel = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround {
            get {
                return _backGround;
            }
            set {
                _backGround = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("Border")]
        public IHtBorderDTO Border {
            get {
                return _border;
            }
            set {
                _border = value;
            }
        }
        /// <summary>
        /// JsonIgnore keeps it out of the JSON. Both constructors set it to 1, so a read-back
        /// object reports 1 regardless of the stored data.
        /// </summary>
        [Newtonsoft.Json.JsonIgnore]
        public int Version {
            get {
                return _version;
            }
        }

    }
}
