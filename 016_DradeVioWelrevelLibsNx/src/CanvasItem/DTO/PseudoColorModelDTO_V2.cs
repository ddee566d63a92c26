/*
 * Holds the version 2 saved form of a pseudo-color canvas item for Json.NET. The copying
 * constructor reads a PseudoColorModel, taking plain values as they are and converting nested
 * parts with ToDTO. The parameterless constructor gives Json.NET an empty instance whose
 * [JsonProperty] members it fills on read. Every property simply reads or writes its own private
 * field. The model's group setting is stored as two parallel lists, one of converted keys and one
 * of flags, and Version is kept out of the JSON.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Drawing;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
	[JsonObject("PseudoColorModel")]
	public class PseudoColorModelDTO_V2 : ICanvasItemModelDTO, IWelrevelSerializable, IPseudoColorModelDTO
	{
		/// <summary>
		/// Json.NET uses this constructor on read and then fills the properties.
		/// </summary>
		public PseudoColorModelDTO_V2() { }

		/// <summary>
		/// Position, size, margin, alignment and color are copied straight from the model, while
		/// the caption, both backgrounds, the group traits, the observation condition and the
		/// measurement type each go through ToDTO so that only DTO types end up in the saved form.
		/// </summary>
		public PseudoColorModelDTO_V2(PseudoColorModel pseudoColorModel)
		{
			ItemType = pseudoColorModel.ItemType;
			// The backing field is assigned directly because ObjectType has no setter; this
			// constructor is the only code in the class that gives it a value.
			objectType = pseudoColorModel.ObjectType;
			ZOrder = pseudoColorModel.ZOrder;
			PositionX_Px = pseudoColorModel.PositionX_Px;
			PositionY_Px = pseudoColorModel.PositionY_Px;
			MinHeight_Px = pseudoColorModel.MinHeight_Px;
			MinWidth_Px = pseudoColorModel.MinWidth_Px;
			Height_Px = pseudoColorModel.Height_Px;
			Width_Px = pseudoColorModel.Width_Px;
			CaptionLabel = pseudoColorModel.CaptionLabel.ToDTO();
			BackGroundColor1 = pseudoColorModel.BackGroundColor1.ToDTO();
			BackGroundColor2 = pseudoColorModel.BackGroundColor2.ToDTO();
			BackGroundAlignment = pseudoColorModel.BackGroundAlignment;
			Margin = pseudoColorModel.Margin;
			// Each group trait key is converted to its DTO in the order GroupSetting.Keys
			// enumerates, so index i of this list describes the same entry as index i of
			// GroupSettingItemsValue.
			GroupSettingItemsKey = new List<IGroupTraitDTO>((from item in pseudoColorModel.GroupSetting.Keys
			select item.ToDTO()).ToList<IGroupTraitDTO>());
			// Flags are taken from Values in the same enumeration order as the keys above. For
			// example, a setting {A: true, B: false} becomes keys [A, B] and values [true, false].
			GroupSettingItemsValue = new List<bool>(pseudoColorModel.GroupSetting.Values);
			ObservationConditionSetting = pseudoColorModel.ObservationCondition.ToDTO();
			MeasurementTypeSetting = pseudoColorModel.MeasurementType.ToDTO();
			// IsPseudoColorData is not assigned here, so it keeps its default of false until set
			// or read from JSON.
			PseudoColor = pseudoColorModel.PseudoColor;
		}

		[JsonProperty("ItemType")]
		[JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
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
		/// The second attribute argument, CanvasObjectType.Data, is passed to
		/// StringEnumConverterWithDefault. The property is get-only, so its value comes from the
		/// field that the copying constructor sets.
		/// </summary>
		[JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Data)]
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
		/// The private setter is still used by Json.NET on read, because the member is marked with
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

		[JsonProperty("BackGroundColor1")]
		public IHtBackGroundDTO BackGroundColor1
		{
			get
			{
				return backGroundColor1;
			}
			set
			{
				backGroundColor1 = value;
			}
		}

		[JsonProperty("BackGroundColor2")]
		public IHtBackGroundDTO BackGroundColor2
		{
			get
			{
				return backGroundColor2;
			}
			set
			{
				backGroundColor2 = value;
			}
		}

		[JsonProperty("CaptionLabel")]
		public IHtLabelDoNotSaveStringsDTO CaptionLabel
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

		[JsonProperty("Margin")]
		public HtMargin Margin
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

		[JsonProperty("BackGroundAlignment")]
		public HtBackGroundAlignment BackGroundAlignment
		{
			get
			{
				return backGroundAlignment;
			}
			set
			{
				backGroundAlignment = value;
			}
		}

		/// <summary>
		/// This list must stay the same length as GroupSettingItemsValue and in the same order,
		/// since the two are matched by index.
		/// </summary>
		[JsonProperty("GroupSettingItemsKey")]
		public List<IGroupTraitDTO> GroupSettingItemsKey
		{
			get
			{
				return groupSettingItemsKey;
			}
			set
			{
				groupSettingItemsKey = value;
			}
		}

		[JsonProperty("GroupSettingItemsValue")]
		public List<bool> GroupSettingItemsValue
		{
			get
			{
				return groupSettingItemsValue;
			}
			set
			{
				groupSettingItemsValue = value;
			}
		}

		[JsonProperty("ObservationConditionSetting")]
		public IObservationConditionItemDTO ObservationConditionSetting
		{
			get
			{
				return observationConditionSetting;
			}
			set
			{
				observationConditionSetting = value;
			}
		}

		[JsonProperty("MeasurementTypeSetting")]
		public IMeasurementTypeSettingDTO MeasurementTypeSetting
		{
			get
			{
				return measurementTypeSetting;
			}
			set
			{
				measurementTypeSetting = value;
			}
		}

		[JsonProperty("PseudoColor")]
		public Color PseudoColor
		{
			get
			{
				return pseudoColor;
			}
			set
			{
				pseudoColor = value;
			}
		}

		/// <summary>
		/// This flag is read and written as JSON but has no counterpart in the copying constructor.
		/// </summary>
		[JsonProperty("IsPseudoColorData")]
		public bool IsPseudoColorData
		{
			get
			{
				return isPseudoColorData;
			}
			set
			{
				isPseudoColorData = value;
			}
		}

		/// <summary>
		/// Version is not written to JSON; it only reports the fixed number of this DTO class.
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

		/// <summary>
		/// Readonly, so after construction it can only be read through ObjectType.
		/// </summary>
		private readonly CanvasObjectType objectType;

		private int zOrder;

		private double positionXPx;

		private double positionYPx;

		private double minHeightPx;

		private double minWidthPx;

		private double heightPx;

		private double widthPx;

		private IHtBackGroundDTO backGroundColor1;

		private IHtBackGroundDTO backGroundColor2;

		private IHtLabelDoNotSaveStringsDTO captionLabel;

		private HtMargin margin;

		private HtBackGroundAlignment backGroundAlignment;

		private List<IGroupTraitDTO> groupSettingItemsKey;

		private List<bool> groupSettingItemsValue;

		private IObservationConditionItemDTO observationConditionSetting;

		private IMeasurementTypeSettingDTO measurementTypeSetting;

		private Color pseudoColor;

		private bool isPseudoColorData;

		/// <summary>
		/// Fixed at 2, matching the _V2 suffix of the class.
		/// </summary>
		private readonly int version = 2;
	}
}
