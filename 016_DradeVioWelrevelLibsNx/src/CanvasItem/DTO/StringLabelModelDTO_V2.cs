/*
 * Carries a string label's layout and styling between the live StringLabelModel and JSON through
 * Json.NET, in version 2 of that shape. When saving, the copy constructor fills it from a model.
 * When loading, Json.NET calls the parameterless constructor and then assigns each marked property
 * by its JsonProperty name. Caption, background and border become nested DTOs through ToDTO, while
 * the scalar geometry values are copied as they are. Both constructors fix Version at 2, and it is
 * kept out of the JSON.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject("StringLabelModel")]
    public class StringLabelModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IStringLabelModelDTO
    {
        private CanvasItemCode itemType;

        /// <summary>
        /// Readonly, so only a constructor can set it. The parameterless constructor leaves it at
        /// the enum's default value.
        /// </summary>
        private readonly CanvasObjectType objectType;

        private int zOrder;

        private double positionX_Px;

        private double positionY_Px;

        private double minHeight_Px;

        private double minWidth_Px;

        private double height_Px;

        private double width_Px;

        private int textWrapping;

        private IHtStringCaptionLabelDTO captionLabel;

        private IHtBackGroundDTO backGround;

        private IHtBorderDTO border;

        private double margin;

        /// <summary>
        /// Not serialized. Both constructors set it to 2, so every instance reports 2 whatever JSON
        /// it came from.
        /// </summary>
        private readonly int version;

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public StringLabelModelDTO_V2() { version = 2; }

        /// <param name="stringLabelModel"></param>
        public StringLabelModelDTO_V2(StringLabelModel stringLabelModel)
        {
            // Members are copied one by one from the model. Z-order, position, size, wrapping and
            // margin are plain values and pass through unchanged.
            ItemType = stringLabelModel.ItemType;
            // Assigned to the field directly because ObjectType has no setter. This is the only
            // place the value is taken from a model.
            objectType = stringLabelModel.ObjectType;
            ZOrder = stringLabelModel.ZOrder;
            PositionX_Px = stringLabelModel.PositionX_Px;
            PositionY_Px = stringLabelModel.PositionY_Px;
            MinHeight_Px = stringLabelModel.MinHeight_Px;
            MinWidth_Px = stringLabelModel.MinWidth_Px;
            Height_Px = stringLabelModel.Height_Px;
            Width_Px = stringLabelModel.Width_Px;
            TextWrapping = stringLabelModel.TextWrapping;
            // The three style parts are converted by their ToDTO calls into the DTO interface
            // types these properties hold, rather than stored as model objects.
            CaptionLabel = stringLabelModel.CaptionLabel.ToDTO();
            BackGround = stringLabelModel.BackGround.ToDTO();
            Border = stringLabelModel.Border.ToDTO();
            Margin = stringLabelModel.Margin;

            version = 2;
        }

        /// <summary>
        /// Json.NET creates the converter with CanvasItemCode.StringLabel as its constructor
        /// argument.
        /// </summary>
        [JsonProperty("ItemType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.StringLabel)]
        public CanvasItemCode ItemType
        {
            get
            {
                return itemType;
            }
            set
            {
                itemType = value;
            }
        }

        /// <summary>
        /// Get-only, so Json.NET writes this value on save but has no setter to call on load. The
        /// converter is created with CanvasObjectType.Shape as its constructor argument.
        /// </summary>
        [JsonProperty("ObjectType")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Shape)]
        public CanvasObjectType ObjectType
        {
            get
            {
                return objectType;
            }
        }

        [JsonProperty("ZOrder")]
        public int ZOrder
        {
            get
            {
                return zOrder;
            }
            set
            {
                zOrder = value;
            }
        }

        /// <summary>
        /// CanvasItem의 절대 X 위치 
        /// </summary>
        [JsonProperty("PositionX_Px")]
        public double PositionX_Px
        {
            get
            {
                return positionX_Px;
            }
            set
            {
                positionX_Px = value;
            }
        }

        /// <summary>
        /// CanvasItem의 절대 Y 위치 
        /// </summary>
        [JsonProperty("PositionY_Px")]
        public double PositionY_Px
        {
            get
            {
                return positionY_Px;
            }
            set
            {
                positionY_Px = value;
            }
        }

        /// <summary>
        /// 최소  세로 크기 
        /// </summary>
        [JsonProperty("MinHeight_Px")]
        public double MinHeight_Px
        {
            get
            {
                return minHeight_Px;
            }
            // Private setter: because the property carries JsonProperty, Json.NET can still assign
            // it on load, while code outside this class cannot change it.
            private set
            {
                minHeight_Px = value;
            }
        }

        /// <summary>
        /// 최소  가로 크기 
        /// </summary>
        [JsonProperty("MinWidth_Px")]
        public double MinWidth_Px
        {
            get
            {
                return minWidth_Px;
            }
            // As with MinHeight_Px, only Json.NET and code inside this class can assign the
            // minimum width.
            private set
            {
                minWidth_Px = value;
            }
        }

        /// <summary>
        /// CanvasItem의 세로 크기 
        /// </summary>
        [JsonProperty("Height_Px")]
        public double Height_Px
        {
            get
            {
                return height_Px;
            }
            set
            {
                height_Px = value;
            }
        }

        /// <summary>
        /// CanvasItem의 가로 크기 
        /// </summary>
        [JsonProperty("Width_Px")]
        public double Width_Px
        {
            get
            {
                return width_Px;
            }
            set
            {
                width_Px = value;
            }
        }

        /// <summary>
        /// 텍스트가 Width를 넘어가면 개행하는 옵션
        /// </summary>
        [JsonProperty("TextWrapping")]
        public int TextWrapping
        {
            get
            {
                return textWrapping;
            }
            set
            {
                textWrapping = value;
            }
        }

        [JsonProperty("CaptionLabel")]
        public IHtStringCaptionLabelDTO CaptionLabel
        {
            get
            {
                return captionLabel;
            }
            set
            {
                captionLabel = value;
            }
        }

        [JsonProperty("BackGround")]
        public IHtBackGroundDTO BackGround
        {
            get
            {
                return backGround;
            }
            set
            {
                backGround = value;
            }
        }

        [JsonProperty("Border")]
        public IHtBorderDTO Border
        {
            get
            {
                return border;
            }
            set
            {
                border = value;
            }
        }

        [JsonProperty("Margin")]
        public double Margin
        {
            get
            {
                return margin;
            }
            set
            {
                margin = value;
            }
        }

        /// <summary>
        /// JsonIgnore keeps the version out of the written JSON and stops Json.NET from reading
        /// one, so the value always comes from the constructors.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                return version;
            }
        }
    }
}
