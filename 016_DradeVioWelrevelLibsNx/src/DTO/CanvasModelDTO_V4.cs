/*
 * Holds one canvas's item DTOs and its page, background, grid and header/footer settings as one
 * flat object that Json.NET maps to and from JSON, for the fourth data version. It has every
 * member of CanvasModelDTO_V3 under the same JSON keys, plus a PageSetting value, and both classes
 * carry the JSON object title CanvasModel. The full constructor copies each argument into its
 * property and converts the font to its DTO form. The parameterless constructor leaves properties
 * at their defaults for Json.NET to fill, and Version is fixed at 4 in both.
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
    public class CanvasModelDTO_V4 : ICanvasModelDTO, IWelrevelSerializable
    {
        // V1
		[JsonProperty("Items")]
        public List<ICanvasItemModelDTO> Items { get; set; }

		/// <summary>
		/// Existing JSON is matched on these key strings, not on the property names. Changing a key
		/// string stops stored data from filling the property.
		/// </summary>
		[JsonProperty("Name")]
		public string Name { get; set; }
        [JsonProperty("Editing")]
		public bool Editing { get; set; }

        [JsonProperty("IsSelected")]
        public bool IsSelected { get; set; }

        /// <summary>
        /// ページ設定で入力されている向き
        /// </summary>
        [JsonProperty("PageOrientation")]
        public PageOrientationEnum PageOrientation { get; set; }

        /// <summary>
        /// ページ設定で入力されている用紙サイズ
        /// </summary>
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

        /// <summary>
        /// Page Setting
        /// </summary>
        [JsonProperty("PageSetting")]
        public PageSettingEnum PageSetting { get; set; }

        [JsonProperty("IsShowGridLine")]
        public bool IsShowGridLine { get; set; }

        [JsonProperty("GridLineColor")]
        public Color GridLineColor { get; set; }

        /// <summary>
        /// GridSize and DateFormat below take any int, including zero or negative values, and store
        /// it without checking.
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
        /// Because this property is declared as an interface, reading it back needs the serializer
        /// to be able to choose a concrete IWelrevelFontDTO type.
        /// </summary>
        [JsonProperty("HeaderFooterFont")]
        public IWelrevelFontDTO HeaderFooterFont { get; set; }

        /// <summary>
        /// Version is excluded from JSON and has no setter, so it comes from the class chosen at
        /// construction rather than from the data being read.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public CanvasModelDTO_V4() { this.Version = 4; }

        /// <summary>
        /// 初期化
        /// </summary>
        public CanvasModelDTO_V4(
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
            PageSettingEnum pageSetting,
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
            // All arguments are positional, and many share a type, so swapped doubles, Colors,
            // bools or strings still compile and land in the wrong properties. The pageSetting
            // parameter sits between canvasBackgroundApply and isShowGridLine, so an argument list
            // written for the V3 constructor does not fit here.
            this.Editing       = editing;
            this.IsSelected    = isSelected;
            // The given list object is stored by reference, not copied, so changes the caller
            // makes to it later are visible through Items.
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
            // PageSetting is set only on this path. When Json.NET reads JSON that has no
            // PageSetting key, such as data from a CanvasModelDTO_V3, the parameterless
            // constructor leaves it at the enum's zero value.
            this.PageSetting   = pageSetting;
            this.IsShowGridLine = isShowGridLine;
            this.GridLineColor = gridLineColor;
            this.GridSize      = gridSize;
            this.IsShowHeader  = isShowHeader;
            this.HeaderText    = headerText;
            this.DateFormat    = dateFormat;
            this.IsShowFooter  = isShowFooter;
            this.FooterText    = footerText;
            this.HeaderFooterFontColor = headerFooterFontColor;
            // The font is stored as its DTO form, not the WelrevelFont itself. A null
            // headerFooterFont throws here, so callers must always pass a font.
            this.HeaderFooterFont = headerFooterFont.ToDTO();
            // Both constructors must agree on 4, since Version is get-only and they are the only
            // places that can set it.
            this.Version       = 4;
        }
    }
}
