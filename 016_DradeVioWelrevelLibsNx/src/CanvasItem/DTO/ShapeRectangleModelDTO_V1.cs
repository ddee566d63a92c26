/*
 * Holds the version 1 saved form of a rectangle shape for Json.NET. The copying constructor reads
 * a ShapeRectangleModel: border and background are converted with ToDTO, and the radius and the
 * shared position and size values are taken as they are. The parameterless constructor lets
 * Json.NET build an empty instance and fill the [JsonProperty] members on read. Every property
 * maps to one private field, and Version stays out of the JSON.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
	[JsonObject("ShapeRectangleModel")]
	public class ShapeRectangleModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IShapeRectangleModelDTO
	{
		/// <summary>
		/// Json.NET uses this constructor on read and then fills the properties.
		/// </summary>
		public ShapeRectangleModelDTO_V1() { }

		/// <summary>
		/// Only ShapeBorder and ShapeBackGround are converted to DTOs; ShapeRadius keeps its
		/// HtNumericalValue type.
		/// </summary>
		public ShapeRectangleModelDTO_V1(ShapeRectangleModel shapeRectangleModel)
		{
			ItemType = shapeRectangleModel.ItemType;
			// Assigned through the readonly field because ObjectType has no setter.
			objectType = shapeRectangleModel.ObjectType;
			ZOrder = shapeRectangleModel.ZOrder;
			PositionX_Px = shapeRectangleModel.PositionX_Px;
			PositionY_Px = shapeRectangleModel.PositionY_Px;
			MinHeight_Px = shapeRectangleModel.MinHeight_Px;
			MinWidth_Px = shapeRectangleModel.MinWidth_Px;
			Height_Px = shapeRectangleModel.Height_Px;
			Width_Px = shapeRectangleModel.Width_Px;
			ShapeBorder = shapeRectangleModel.ShapeBorder.ToDTO();
			ShapeBackGround = shapeRectangleModel.ShapeBackGroud.ToDTO();
			ShapeRadius = shapeRectangleModel.ShapeRadius;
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
		/// CanvasObjectType.Shape is passed to StringEnumConverterWithDefault. Since the property
		/// is get-only, its value comes only from the field set in the copying constructor.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Shape)]
		[JsonProperty("ObjectType")]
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
		/// Json.NET may still write this on read through the private setter, because of
		/// [JsonProperty].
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

		[JsonProperty("ShapeBorder")]
		public IHtBorderDTO ShapeBorder
		{
			get
			{
				return shapeBorder;
			}
			set
			{
				shapeBorder = value;
			}
		}

		[JsonProperty("ShapeBackGround")]
		public IHtBackGroundDTO ShapeBackGround
		{
			get
			{
				return shapeBackGround;
			}
			set
			{
				shapeBackGround = value;
			}
		}

		/// <summary>
		/// The radius is saved in its model type, with no ToDTO step.
		/// </summary>
		[JsonProperty("ShapeRadius")]
		public HtNumericalValue ShapeRadius
		{
			get
			{
				return shapeRadius;
			}
			set
			{
				shapeRadius = value;
			}
		}

		/// <summary>
		/// Not serialized; it returns the fixed class number from the readonly field below.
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

		private IHtBorderDTO shapeBorder;

		private IHtBackGroundDTO shapeBackGround;

		private HtNumericalValue shapeRadius;

		/// <summary>
		/// Fixed at 1, matching the _V1 suffix of the class.
		/// </summary>
		private readonly int version = 1;
	}
}
