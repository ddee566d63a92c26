/*
 * Carries an image canvas item's layout, nested item settings and bitmap as version-1 JSON data.
 * The model constructor copies an ImageObjectModel field by field and turns the nested setting
 * into its own DTO through ToDTO. The parameterless constructor lets Json.NET build an empty
 * instance and then fill it through the JsonProperty members. The bitmap is written through
 * BitmapConverter, and Version is set to 1 in both constructors rather than read from JSON.
 */
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject("ImageObjectModel")]
    public class ImageObjectModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IImageObjectModelDTO
    {
        private CanvasItemCode _itemType;
        /// <summary>
        /// This field is readonly and its property has no setter, so only the model constructor
        /// assigns it. Json.NET writes it out but cannot fill it on read, so a read instance keeps
        /// the enum's zero value.
        /// </summary>
        private readonly CanvasObjectType _objectType;
        private int _zOrder;
        private double _positionX_Px;
        private double _positionY_Px;
        private double _minHeight_Px;
        private double _minWidth_Px;
        private double _height_Px;
        private double _width_Px;
        private IImageObjectItemSettingDTO _imageObjectItem;
        private Bitmap _imageBitmap;
        private bool _isTargetNode;
        private readonly int _version;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public ImageObjectModelDTO_V1() { _version = 1; }

        /// <summary>
        /// Copies a live ImageObjectModel for saving. Scalar layout values are copied directly, and
        /// the nested item setting becomes its own DTO through ToDTO.
        /// </summary>
        public ImageObjectModelDTO_V1(ImageObjectModel imageObjectModel)
        {
            ItemType = imageObjectModel.ItemType;
            _objectType = imageObjectModel.ObjectType;
            ZOrder = imageObjectModel.ZOrder;
            PositionX_Px = imageObjectModel.PositionX_Px;
            PositionY_Px = imageObjectModel.PositionY_Px;
            MinHeight_Px = imageObjectModel.MinHeight_Px;
            MinWidth_Px = imageObjectModel.MinWidth_Px;
            Height_Px = imageObjectModel.Height_Px;
            Width_Px = imageObjectModel.Width_Px;
            ImageObjectItem = imageObjectModel.ImageObjectItem.ToDTO();
            ImageBitmap = imageObjectModel.ImageBitmap;
            IsTargetNode = imageObjectModel.IsTargetNode;
            _version = 1;
        }

        /// <summary>
        /// Both enum properties are written through StringEnumConverterWithDefault, which receives
        /// the enum's zero value as its extra argument.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault),
            (CanvasItemCode)0)]
        [JsonProperty("ItemType")]
        public CanvasItemCode ItemType { get => _itemType; set => _itemType = value; }

        [JsonConverter(typeof(StringEnumConverterWithDefault),
            (CanvasObjectType)0)]
        [JsonProperty("ObjectType")]
        public CanvasObjectType ObjectType { get => _objectType; }

        [JsonProperty("ZOrder")]
        public int ZOrder { get => _zOrder; set => _zOrder = value; }

        [JsonProperty("PositionX_Px")]
        public double PositionX_Px { get => _positionX_Px; set => _positionX_Px = value; }

        [JsonProperty("PositionY_Px")]
        public double PositionY_Px { get => _positionY_Px; set => _positionY_Px = value; }

        /// <summary>
        /// Private setters are still filled on read, because Json.NET uses non-public setters on
        /// properties marked with JsonProperty.
        /// </summary>
        [JsonProperty("MinHeight_Px")]
        public double MinHeight_Px { get => _minHeight_Px; private set => _minHeight_Px = value; }

        [JsonProperty("MinWidth_Px")]
        public double MinWidth_Px { get => _minWidth_Px; private set => _minWidth_Px = value; }

        [JsonProperty("Height_Px")]
        public double Height_Px { get => _height_Px; set => _height_Px = value; }

        [JsonProperty("Width_Px")]
        public double Width_Px { get => _width_Px; set => _width_Px = value; }

        [JsonProperty("ImageObjectItem")]
        public IImageObjectItemSettingDTO ImageObjectItem { get => _imageObjectItem; set => _imageObjectItem = value; }

        [JsonProperty("ImageBitmap")]
        [JsonConverter(typeof(BitmapConverter))]
        public Bitmap ImageBitmap { get => _imageBitmap; set => _imageBitmap = value; }

        [JsonProperty("IsTargetNode")]
        public bool IsTargetNode { get => _isTargetNode; set => _isTargetNode = value; }

        /// <summary>
        /// This is not serialized, so every instance reports 1 from whichever constructor ran.
        /// </summary>
        [JsonIgnore]
        public int Version => _version;
    }
}
