/*
 * Holds a snapshot of a pseudo-color canvas item that Json.NET can serialize. The converting
 * constructor copies position, size and plain settings from a PseudoColorModel. It rebuilds the
 * caption as a plain HtLabel before converting it, and turns the group keys, observation condition
 * and measurement type into DTOs through ToDTO. The parameterless constructor lets Json.NET create
 * an instance and fill it from JSON. Every serialized property uses DefaultValueHandling.Include,
 * so default values are still written.
 */
using System.Collections.Generic;
using System.Linq;
using System.Drawing;

using Newtonsoft.Json;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
	[JsonObject("PseudoColorModel")]
	public class PseudoColorModelDTO_V1 : ICanvasItemModelDTO, IWelrevelSerializable, IPseudoColorModelDTO
	{
		#region Constructors

		/// <summary>
		/// Json.NET uses this constructor on read and then fills the properties.
		/// </summary>
		public PseudoColorModelDTO_V1() { }

		/// <summary>
		/// Converts a PseudoColorModel into this DTO. IsPseudoColorData is not set here and stays
		/// false on this path. A null model throws NullReferenceException at the first read.
		/// </summary>
		public PseudoColorModelDTO_V1(PseudoColorModel pseudoColorModel)
		{
			ItemType = pseudoColorModel.ItemType;
			// ObjectType has no setter, so apart from its default it can only be given a value in
			// a constructor, as here.
			ObjectType = pseudoColorModel.ObjectType;
			ZOrder = pseudoColorModel.ZOrder;
			PositionX_Px = pseudoColorModel.PositionX_Px;
			PositionY_Px = pseudoColorModel.PositionY_Px;
			// These two properties have private setters, so they are set here or by Json.NET
			// through JsonProperty.
			MinHeight_Px = pseudoColorModel.MinHeight_Px;
			MinWidth_Px = pseudoColorModel.MinWidth_Px;
			Height_Px = pseudoColorModel.Height_Px;
			Width_Px = pseudoColorModel.Width_Px;

			// The model's caption is read as HtLabelDoNotSaveStrings and rebuilt as a new HtLabel
			// from Visible, Text, Color and Font. Only those four values are carried over, and
			// HtLabel's own ToDTO produces the stored label.
			HtLabelDoNotSaveStrings doNotSave = pseudoColorModel.CaptionLabel;
			CaptionLabel = new HtLabel(doNotSave.Visible, doNotSave.Text, doNotSave.Color, doNotSave.Font).ToDTO();

			// The two background colours are converted separately, while BackGroundAlignment is
			// stored as the HtBackGroundAlignment value itself.
			BackGroundColor1 = pseudoColorModel.BackGroundColor1.ToDTO();
			BackGroundColor2 = pseudoColorModel.BackGroundColor2.ToDTO();
			BackGroundAlignment = pseudoColorModel.BackGroundAlignment;
			// Margin here is an HtMargin taken over from the model as it is, not converted through
			// ToDTO and not a double as in the numeric label DTO.
			Margin = pseudoColorModel.Margin;

			// Passing the Select to the List constructor enumerates it at once, like ToList, so
			// the key DTOs are created here. The values follow in a separate list, and keys and
			// values are paired by index.
			GroupSettingItemsKey =
				new List<IGroupTraitDTO>(pseudoColorModel.GroupSetting.Keys.Select(item => item.ToDTO()));
			GroupSettingItemsValue = new List<bool>(pseudoColorModel.GroupSetting.Values);

			// The observation condition and the measurement type are converted by their own ToDTO
			// and stored under names ending in Setting.
			ObservationConditionSetting = pseudoColorModel.ObservationCondition.ToDTO();
			MeasurementTypeSetting = pseudoColorModel.MeasurementType.ToDTO();
			// Color is a struct, so the model's pseudo color is copied by value.
			PseudoColor = pseudoColorModel.PseudoColor;
		}

		#endregion

		#region Properties

		/// <summary>
		/// 項目種類
		/// </summary>
		[JsonProperty("ItemType", DefaultValueHandling = DefaultValueHandling.Include), JsonConverter(typeof(StringEnumConverterWithDefault), CanvasItemCode.None)]
		public CanvasItemCode ItemType { get; set; }

		/// <summary>
		/// オブジェクトタイプ
		/// </summary>
		[JsonProperty("ObjectType", DefaultValueHandling = DefaultValueHandling.Include), JsonConverter(typeof(StringEnumConverterWithDefault), CanvasObjectType.Data)]
		public CanvasObjectType ObjectType { get; }

		/// <summary>
		/// ZOrder
		/// </summary>
		[JsonProperty("ZOrder", DefaultValueHandling = DefaultValueHandling.Include)]
		public int ZOrder { get; set; }

		/// <summary>
		/// 位置X_px
		/// </summary>
		[JsonProperty("PositionX_Px", DefaultValueHandling = DefaultValueHandling.Include)]
		public double PositionX_Px { get; set; }

		/// <summary>
		/// 位置Y_px
		/// </summary>
		[JsonProperty("PositionY_Px", DefaultValueHandling = DefaultValueHandling.Include)]
		public double PositionY_Px { get; set; }

		/// <summary>
		/// 最小高さ_px
		/// </summary>
		[JsonProperty("MinHeight_Px", DefaultValueHandling = DefaultValueHandling.Include)]
		public double MinHeight_Px { get; private set; }

		/// <summary>
		/// 最小幅_px
		/// </summary>
		[JsonProperty("MinWidth_Px", DefaultValueHandling = DefaultValueHandling.Include)]
		public double MinWidth_Px { get; private set; }

		/// <summary>
		/// 高さ_px
		/// </summary>
		[JsonProperty("Height_Px", DefaultValueHandling = DefaultValueHandling.Include)]
		public double Height_Px { get; set; }

		/// <summary>
		/// 幅_px
		/// </summary>
		[JsonProperty("Width_Px", DefaultValueHandling = DefaultValueHandling.Include)]
		public double Width_Px { get; set; }

		/// <summary>
		/// 背景色_色alpha値を持つ色_下端
		/// </summary>
		[JsonProperty("BackGroundColor1", DefaultValueHandling = DefaultValueHandling.Include)]
		public IHtBackGroundDTO BackGroundColor1 { get; set; }

		/// <summary>
		/// 背景色_色alpha値を持つ色_上端
		/// </summary>
		[JsonProperty("BackGroundColor2", DefaultValueHandling = DefaultValueHandling.Include)]
		public IHtBackGroundDTO BackGroundColor2 { get; set; }

		/// <summary>
		/// ラベル
		/// </summary>
		[JsonProperty("CaptionLabel", DefaultValueHandling = DefaultValueHandling.Include)]
		public IHtLabelDTO CaptionLabel { get; set; }

		/// <summary>
		/// 余白
		/// </summary>
		[JsonProperty("Margin", DefaultValueHandling = DefaultValueHandling.Include)]
		public HtMargin Margin { get; set; }

		/// <summary>
		/// 背景の揃え
		/// </summary>
		[JsonProperty("BackGroundAlignment", DefaultValueHandling = DefaultValueHandling.Include)]
		public HtBackGroundAlignment BackGroundAlignment { get; set; }

		/// <summary>
		/// 表示グループ
		/// </summary>
		[JsonProperty("GroupSettingItemsKey", DefaultValueHandling = DefaultValueHandling.Include)]
		public List<IGroupTraitDTO> GroupSettingItemsKey { get; set; }

		/// <summary>
		/// 表示グループ
		/// </summary>
		[JsonProperty("GroupSettingItemsValue", DefaultValueHandling = DefaultValueHandling.Include)]
		public List<bool> GroupSettingItemsValue { get; set; }

		/// <summary>
		/// 観測条件
		/// </summary>
		[JsonProperty("ObservationConditionSetting", DefaultValueHandling = DefaultValueHandling.Include)]
		public IObservationConditionItemDTO ObservationConditionSetting { get; set; }

		/// <summary>
		/// 表示項目_色空間
		/// </summary>
		[JsonProperty("MeasurementTypeSetting", DefaultValueHandling = DefaultValueHandling.Include)]
		public IMeasurementTypeSettingDTO MeasurementTypeSetting { get; set; }

		/// <summary>
		/// 表示項目_疑似カラー色
		/// </summary>
		[JsonProperty("PseudoColor", DefaultValueHandling = DefaultValueHandling.Include)]
		public Color PseudoColor { get; set; }
		
		/// <summary>
		/// The converting constructor does not fill this flag, so it stays false there. Only
		/// reading JSON or a caller sets it.
		/// </summary>
		[JsonProperty("IsPseudoColorData", DefaultValueHandling = DefaultValueHandling.Include)]
		public bool IsPseudoColorData { get; set; }


		/// <summary>
		/// Fixed at 1 and excluded by JsonIgnore, so it is neither written to JSON nor read from
		/// it.
		/// </summary>
		[JsonIgnore]
		public int Version { get; } = 1;

		#endregion
	}
}
