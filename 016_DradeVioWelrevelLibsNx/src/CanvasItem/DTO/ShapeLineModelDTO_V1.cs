/*
 * Holds the version 1 saved form of a line shape for Json.NET. The copying constructor reads a
 * ShapeLineModel, and the parameterless constructor serves Json.NET on read. Besides the shared
 * canvas item fields (type, z-order, position and size), it keeps the line's start and end
 * coordinates in pixels and the HtShapeLine value. Each property reads or writes its own field,
 * and Version is left out of the JSON.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
	[JsonObject("ShapeLineModel")]
	public class ShapeLineModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IShapeLineModelDTO
	{
		/// <summary>
		/// Json.NET uses this constructor on read and then fills the properties.
		/// </summary>
		public ShapeLineModelDTO_V1() { }

		/// <summary>
		/// No member goes through ToDTO here: LineObject is assigned from the model as it is, and
		/// the start and end coordinates are stored next to the bounding position and size, not
		/// derived from them.
		/// </summary>
		public ShapeLineModelDTO_V1(ShapeLineModel lineObjectModel)
		{
			ItemType = lineObjectModel.ItemType;
			// Set through the field because ObjectType has no setter; this constructor is the only
			// assignment in the class.
			objectType = lineObjectModel.ObjectType;
			ZOrder = lineObjectModel.ZOrder;
			PositionX_Px = lineObjectModel.PositionX_Px;
			PositionY_Px = lineObjectModel.PositionY_Px;
			MinHeight_Px = lineObjectModel.MinHeight_Px;
			MinWidth_Px = lineObjectModel.MinWidth_Px;
			Height_Px = lineObjectModel.Height_Px;
			Width_Px = lineObjectModel.Width_Px;
			StartPositionX_Px = lineObjectModel.StartPositionX_Px;
			StartPositionY_Px = lineObjectModel.StartPositionY_Px;
			EndPositionX_Px = lineObjectModel.EndPositionX_Px;
			EndPositionY_Px = lineObjectModel.EndPositionY_Px;
			LineObject = lineObjectModel.LineObject;
		}

		[JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
		[JsonProperty("ItemType")]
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
		/// The argument CanvasObjectType.Shape is passed to StringEnumConverterWithDefault. The
		/// property is get-only, so its value comes only from the copying constructor.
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

		[JsonProperty("PositionX_Px")]
		public double PositionX_Px
		{
			get
			{
				return positionXPx;
			}
			set
			{
				positionXPx = value;
			}
		}

		[JsonProperty("PositionY_Px")]
		public double PositionY_Px
		{
			get
			{
				return positionYPx;
			}
			set
			{
				positionYPx = value;
			}
		}

		/// <summary>
		/// Json.NET can use this private setter on read because the property carries
		/// [JsonProperty]; outside code cannot change it.
		/// </summary>
		[JsonProperty("MinHeight_Px")]
		public double MinHeight_Px
		{
			get
			{
				return minHeightPx;
			}
			private set
			{
				minHeightPx = value;
			}
		}

		[JsonProperty("MinWidth_Px")]
		public double MinWidth_Px
		{
			get
			{
				return minWidthPx;
			}
			private set
			{
				minWidthPx = value;
			}
		}

		[JsonProperty("Height_Px")]
		public double Height_Px
		{
			get
			{
				return heightPx;
			}
			set
			{
				heightPx = value;
			}
		}

		[JsonProperty("Width_Px")]
		public double Width_Px
		{
			get
			{
				return widthPx;
			}
			set
			{
				widthPx = value;
			}
		}

		/// <summary>
		/// Unlike the nested parts of the other DTOs in this namespace, this value is kept as the
		/// model's own HtShapeLine type, not a DTO.
		/// </summary>
		[JsonProperty("LineObject")]
		public HtShapeLine LineObject
		{
			get
			{
				return lineObject;
			}
			set
			{
				lineObject = value;
			}
		}

		/// <summary>
		/// The start and end coordinates are saved as four separate pixel values, independent of
		/// PositionX_Px and PositionY_Px.
		/// </summary>
		[JsonProperty("StartPositionX_Px")]
		public double StartPositionX_Px
		{
			get
			{
				return startPositionXPx;
			}
			set
			{
				startPositionXPx = value;
			}
		}

		[JsonProperty("StartPositionY_Px")]
		public double StartPositionY_Px
		{
			get
			{
				return startPositionYPx;
			}
			set
			{
				startPositionYPx = value;
			}
		}

		[JsonProperty("EndPositionX_Px")]
		public double EndPositionX_Px
		{
			get
			{
				return endPositionXPx;
			}
			set
			{
				endPositionXPx = value;
			}
		}

		[JsonProperty("EndPositionY_Px")]
		public double EndPositionY_Px
		{
			get
			{
				return endPositionYPx;
			}
			set
			{
				endPositionYPx = value;
			}
		}

		/// <summary>
		/// Excluded from JSON; it only reports this class's fixed number.
		/// </summary>
		[JsonIgnore]
		public int Version
		{
			get
			{
				return version;
			}
		}

		private CanvasItemCode itemType;

		private readonly CanvasObjectType objectType;

		private int zOrder;

		private double positionXPx;

		private double positionYPx;

		private double minHeightPx;

		private double minWidthPx;

		private double heightPx;

		private double widthPx;

		private HtShapeLine lineObject;

		private double startPositionXPx;

		private double startPositionYPx;

		private double endPositionXPx;

		private double endPositionYPx;

		/// <summary>
		/// Fixed at 1, matching the _V1 suffix of the class.
		/// </summary>
		private readonly int version = 1;
	}
}
