/*
 * Holds the first stored shape of a canvas page setup for JSON. It carries the items, name, edit
 * and selection flags, paper size and orientation, four margins, background and grid settings,
 * header and footer text, date format and font. Json.NET fills it through the parameterless
 * constructor and the tagged properties. The long constructor copies live values in and turns the
 * font into its DTO form. Version is fixed at 1 and kept out of the JSON, so the shape is told
 * apart from later ones by its type, not by a stored field.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.DTO;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.DTO
{
    /// <summary>
    /// The JSON object title CanvasModel is shared with CanvasModelDTO_V2, so the title alone does
    /// not tell the two shapes apart.
    /// </summary>
    [JsonObject("CanvasModel")]
    public class CanvasModelDTO_V1 : ICanvasModelDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Items are typed by interface, so Json.NET can only create them on read if the JSON
        /// carries type names or a converter picks the concrete item classes.
        /// </summary>
        [JsonProperty("Items")]
        public List<ICanvasItemModelDTO> Items { get; set; }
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
        [JsonProperty("GridSize")]
        public int GridSize { get; set; }
        [JsonProperty("IsShowHeader")]
        public bool IsShowHeader { get; set; }
        [JsonProperty("HeaderText")]
        public string HeaderText { get; set; }
        /// <summary>
        /// Stored here as the enum; CanvasModelDTO_V2 keeps the same key as a plain int.
        /// </summary>
        [JsonProperty("DateFormat")]
        public DateFormatEnum DateFormat { get; set; }
        [JsonProperty("IsShowFooter")]
        public bool IsShowFooter { get; set; }
        [JsonProperty("FooterText")]
        public string FooterText { get; set; }
        [JsonProperty("HeaderFooterFontColor")]
        public Color HeaderFooterFontColor { get; set; }
        [JsonProperty("IsPageNumber")]
        public bool IsPageNumber { get; set; }
        /// <summary>
        /// Typed by interface like Items, so the same need for type information applies when this
        /// value is read back.
        /// </summary>
        [JsonProperty("HeaderFooterFont")]
        public IWelrevelFontDTO HeaderFooterFont { get; set; }

        /// <summary>
        /// Ignored by Json.NET, so the number is never written and comes only from the class chosen
        /// on read.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 1;}
        }

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public CanvasModelDTO_V1() { }

        /// <summary>
        /// Copies each argument straight into its property. The items list is kept by reference, so
        /// later changes to the caller's list show through this object.
        /// </summary>
        public CanvasModelDTO_V1(List<ICanvasItemModelDTO> items, 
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
                                DateFormatEnum dateFormat, 
                                bool isShowFooter, 
                                string footerText, 
                                Color headerFooterFontColor, 
                                bool isPageNumber, 
                                WelrevelFont headerFooterFont
                                )
        {
            Editing = editing;
            IsSelected = isSelected;
            Items = items; 
            Name = name;
            PageOrientation = pageOrientation;
            PaperKind = paperKind;
            PageMarginTop = pageMarginTop;
            PageMarginBottom = pageMarginBottom;
            PageMarginLeft = pageMarginLeft;
            PageMarginRight = pageMarginRight;
            CanvasBackground = canvasBackground;
            CanvasBackgroundApply = canvasBackgroundApply;
            IsShowGridLine = isShowGridLine;
            GridLineColor = gridLineColor;
            GridSize = gridSize;
            IsShowHeader = isShowHeader;
            HeaderText = headerText;
            DateFormat = dateFormat;
            IsShowFooter = isShowFooter;
            FooterText = footerText;
            HeaderFooterFontColor = headerFooterFontColor;
            IsPageNumber = isPageNumber;
            // The font is the one argument converted, through ToDTO, rather than stored as given,
            // because the property holds the DTO interface and not WelrevelFont.
            HeaderFooterFont = headerFooterFont.ToDTO();
        }
    }
}
