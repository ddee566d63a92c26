/*
 * Holds a snapshot of a numeric label canvas item that Json.NET can serialize. The converting
 * constructor reads a NumericLabelModel and fills every JSON property: plain numbers, flags and
 * enums are assigned as they are, and nested settings and group keys are turned into DTOs through
 * ToDTO. The parameterless constructor lets Json.NET create an empty instance and fill it from
 * JSON. Each serialized property uses DefaultValueHandling.Include, so zeros, false and nulls are
 * still written out.
 */
using System.Collections.Generic;
using System.Linq;

using Newtonsoft.Json;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
	[JsonObject("NumericLabelModel")]
	public class NumericLabelModelDTO_V3 : ICanvasItemModelDTO, IWelrevelSerializable, INumericLabelModelDTO
	{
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
		/// テキスト折り返し.
		/// </summary>
		[JsonProperty("TextWrapping", DefaultValueHandling = DefaultValueHandling.Include)]
		public int TextWrapping { get; set; }

		/// <summary>
		/// ラベル
		/// </summary>
		[JsonProperty("CaptionLabel", DefaultValueHandling = DefaultValueHandling.Include)]
		public IHtNumericCaptionLabelDTO CaptionLabel { get; set; }

		/// <summary>
		/// 背景
		/// </summary>
		[JsonProperty("BackGround", DefaultValueHandling = DefaultValueHandling.Include)]
		public IHtBackGroundDTO BackGround { get; set; }

		/// <summary>
		/// 輪郭線
		/// </summary>
		[JsonProperty("Border", DefaultValueHandling = DefaultValueHandling.Include)]
		public IHtBorderDTO Border { get; set; }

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
		/// 数値項目
		/// </summary>
		[JsonProperty("NumericItem", DefaultValueHandling = DefaultValueHandling.Include)]
		public INumericItemSettingDTO NumericItem { get; set; }

		/// <summary>
		/// 測定対象中のノード情報
		/// </summary>
		[JsonProperty("IsTargetNode", DefaultValueHandling = DefaultValueHandling.Include)]
		public bool IsTargetNode { get; set; }

		/// <summary>
		/// 余白
		/// </summary>
		[JsonProperty("Margin", DefaultValueHandling = DefaultValueHandling.Include)]
		public double Margin { get; set; }

		/// <summary>
		/// 判定表示フラグ
		/// </summary>
		[JsonProperty("IsJudgementEnabled", DefaultValueHandling = DefaultValueHandling.Include)]
		public bool IsJudgementEnabled { get; set; }


		/// <summary>
		/// Fixed at 3 and excluded by JsonIgnore, so this number is never written to JSON and
		/// reading JSON cannot change it.
		/// </summary>
		[JsonIgnore]
		public int Version { get; } = 3;

		#endregion

		#region Constructors

		/// <summary>
		/// Json.NET uses this constructor on read and then fills the properties.
		/// </summary>
		public NumericLabelModelDTO_V3() { }

		/// <summary>
		/// Converts a live NumericLabelModel into this DTO. A null argument throws
		/// NullReferenceException at the first property read.
		/// </summary>
		public NumericLabelModelDTO_V3(NumericLabelModel numericLabelModel)
		{
			// ItemType and ObjectType are written through StringEnumConverterWithDefault, which
			// gets CanvasItemCode.None and CanvasObjectType.Data as arguments.
			this.ItemType = numericLabelModel.ItemType;
			// ObjectType has no setter, so apart from its default it can only be given a value in
			// a constructor, as here.
			this.ObjectType = numericLabelModel.ObjectType;
			this.ZOrder = numericLabelModel.ZOrder;
			this.PositionX_Px = numericLabelModel.PositionX_Px;
			this.PositionY_Px = numericLabelModel.PositionY_Px;
			// MinHeight_Px and MinWidth_Px have private setters, so they are set here or by
			// Json.NET, which uses non-public setters on properties marked with JsonProperty.
			this.MinHeight_Px = numericLabelModel.MinHeight_Px;
			this.MinWidth_Px = numericLabelModel.MinWidth_Px;
			this.Height_Px = numericLabelModel.Height_Px;
			this.Width_Px = numericLabelModel.Width_Px;
			this.TextWrapping = numericLabelModel.TextWrapping;
			// Caption, background and border each go through their own ToDTO, so the DTO holds DTO
			// interfaces instead of the model's objects.
			this.CaptionLabel = numericLabelModel.CaptionLabel.ToDTO();
			this.BackGround = numericLabelModel.BackGround.ToDTO();
			this.Border = numericLabelModel.Border.ToDTO();
			// GroupSetting is split into two parallel lists of keys and values. ToList runs the
			// lazy Select at once, so the key DTOs reflect the model at construction time. For a
			// GroupSetting with two entries, both lists get two items, and a reader pairs them by
			// index.
			this.GroupSettingItemsKey = numericLabelModel.GroupSetting.Keys.Select(item => item.ToDTO()).ToList();
			// A new List<bool> is built from Values, so later changes to the model's GroupSetting
			// do not alter this list.
			this.GroupSettingItemsValue = new List<bool>(numericLabelModel.GroupSetting.Values);
			this.NumericItem = numericLabelModel.NumericItem.ToDTO();
			this.IsTargetNode = numericLabelModel.IsTargetNode;
			this.Margin = numericLabelModel.Margin;
			this.IsJudgementEnabled = numericLabelModel.IsJudgementEnabled;
		}

		#endregion
	}
}
