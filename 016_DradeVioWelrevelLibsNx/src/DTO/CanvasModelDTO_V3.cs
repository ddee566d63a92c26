/*
 * Holds one canvas's item DTOs and its page, background, grid and header/footer settings as one
 * flat object that Json.NET maps to and from JSON, for the third data version. The full
 * constructor copies each argument into its property and turns the WelrevelFont into its DTO form.
 * The parameterless constructor leaves every mapped property at its default for Json.NET to fill.
 * Both paths set Version to 3, and Version is never written to JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.DTO
{
    /// <summary>
    /// Canvasモデルのデータ転送オブジェクト実装
    /// 格納属性
    /// ・キャンバス名
    /// ・編集中かどうか
    /// ・選択中かどうか
    /// ・キャンバスアイテム
    /// </summary>
	[JsonObject("CanvasModel")]
    public class CanvasModelDTO_V3 : ICanvasModelDTO, IWelrevelSerializable
    {
        // V1
		[JsonProperty("Items")]
        public List<ICanvasItemModelDTO> Items { get; set; }

		/// <summary>
		/// Stored data is matched on the key strings in these attributes, not on the property
		/// names. Renaming a property is harmless, but changing a key string stops existing JSON
		/// from filling that property.
		/// </summary>
		[JsonProperty("Name")]
		public string Name { get; set; }
        [JsonProperty("Editing")]
		public bool Editing { get; set; }

        [JsonProperty("IsSelected")]
        public bool IsSelected { get; set; }

        [JsonProperty("PageOrientation")]
        public PageOrientationEnum PageOrientation { get; set; }

        [JsonProperty("PaperKind")]
        public PaperKindEnum PaperKind { get; set; }

        [JsonProperty("PageMarginTop")]
        public double PageMarginTop { get; set; }
        [JsonProperty("PageMarginBottom")]
        public double PageMarginBottom { get; set; }
        [JsonProperty("PageMarginLeft")]
        public double PageMarginLeft { get; set; }
        [JsonProperty("PageMarginRight")]
        public double PageMarginRight { get; set; }

        [JsonProperty("CanvasBackground")]
        public Color CanvasBackground { get; set; }

        [JsonProperty("CanvasBackgroundApply")]
        public Color CanvasBackgroundApply { get; set; }


        [JsonProperty("IsShowGridLine")]
        public bool IsShowGridLine { get; set; }

        [JsonProperty("GridLineColor")]
        public Color GridLineColor { get; set; }

        /// <summary>
        /// GridSize and DateFormat below are plain ints with no range check, so any value,
        /// including zero or a negative number, is stored unchanged.
        /// </summary>
        [JsonProperty("GridSize")]
        public int GridSize { get; set; }

        [JsonProperty("IsShowHeader")]
        public bool IsShowHeader { get; set; }

        [JsonProperty("HeaderText")]
        public string HeaderText { get; set; }

        [JsonProperty("DateFormat")]
        public int DateFormat { get; set; }

        [JsonProperty("IsShowFooter")]
        public bool IsShowFooter { get; set; }

        [JsonProperty("FooterText")]
        public string FooterText { get; set; }

        [JsonProperty("HeaderFooterFontColor")]
        public Color HeaderFooterFontColor { get; set; }

        /// <summary>
        /// This property is declared as the interface type. Reading it back therefore needs the
        /// serializer to be able to pick a concrete IWelrevelFontDTO type.
        /// </summary>
        [JsonProperty("HeaderFooterFont")]
        public IWelrevelFontDTO HeaderFooterFont { get; set; }

        /// <summary>
        /// Version has no setter and is ignored by Json.NET, so only a constructor can set it. Both
        /// constructors fix it at 3, so the number depends on which class is built, not on the
        /// stored data.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }


		/// <summary>
		/// Json.NET uses this constructor on read and then fills the properties.
		/// </summary>
		public CanvasModelDTO_V3() { this.Version = 3; }

		/// <summary>
		/// 初期化
		/// </summary>
		public CanvasModelDTO_V3(
            List<ICanvasItemModelDTO> items,
            string name,
            bool editing,
            bool isSelected,
            PageOrientationEnum pageOrientation,
            PaperKindEnum paperKind,
            double pageMarginTop,
            double pageMarginBottom,
            double pageMarginLeft,
            double pageMarginRight,
            Color canvasBackground,
            Color canvasBackgroundApply,
            bool isShowGridLine,
            Color gridLineColor,
            int gridSize,
            bool isShowHeader,
            string headerText,
            int dateFormat,
            bool isShowFooter,
            string footerText,
            Color headerFooterFontColor,
            WelrevelFont headerFooterFont)
		{
			// Arguments are taken by position, and many share a type: four doubles, four Colors,
			// several bools and two strings. A call that swaps two of them still compiles and
			// stores the values in the wrong properties.
			this.Editing       = editing;
            this.IsSelected    = isSelected;
            // The caller's list instance is kept as is, not copied, so later changes to that list
            // show up in this object.
            this.Items         = items;
			this.Name          = name;
            this.PageOrientation = pageOrientation;
            this.PaperKind       = paperKind;
            this.PageMarginTop   = pageMarginTop;
            this.PageMarginBottom = pageMarginBottom;
            this.PageMarginLeft   = pageMarginLeft;
            this.PageMarginRight  = pageMarginRight;
            this.CanvasBackground = canvasBackground;
            this.CanvasBackgroundApply = canvasBackgroundApply;
            this.IsShowGridLine = isShowGridLine;
            this.GridLineColor = gridLineColor;
            this.GridSize      = gridSize;
            this.IsShowHeader  = isShowHeader;
            this.HeaderText    = headerText;
            this.DateFormat    = dateFormat;
            this.IsShowFooter  = isShowFooter;
            this.FooterText    = footerText;
            this.HeaderFooterFontColor = headerFooterFontColor;
            // The property holds the font's ToDTO() result, which matches its interface type,
            // rather than the WelrevelFont itself.
            this.HeaderFooterFont = headerFooterFont.ToDTO();
            this.Version       = 3;
		}
	}
}
