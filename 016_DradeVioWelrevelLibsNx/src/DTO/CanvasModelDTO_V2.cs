/*
 * Holds the second stored shape of a canvas page setup for JSON, with the same keys as
 * CanvasModelDTO_V1: items, name, edit and selection flags, paper, margins, background, grid,
 * header, footer, page number and font. The one change is DateFormat, which is kept as a plain int
 * instead of DateFormatEnum, so any int value reads in without a check against the enum's members.
 * Json.NET fills it through the parameterless constructor. The long constructor copies live values
 * in, and Version reports 2 without being written.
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
    /// Shares the CanvasModel title with the first version; the sub-binder picks the class from the
    /// stored type name, not from this title.
    /// </summary>
    [JsonObject("CanvasModel")]
    public class CanvasModelDTO_V2 : ICanvasModelDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Interface-typed items need type information in the JSON, or a converter, before Json.NET
        /// can create them on read.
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
        /// An int rather than the enum, so a value with no DateFormatEnum member is kept as is, and
        /// code reading it must check or cast it itself.
        /// </summary>
        [JsonProperty("DateFormat")]
        public int DateFormat { get; set; }
        [JsonProperty("IsShowFooter")]
        public bool IsShowFooter { get; set; }
        [JsonProperty("FooterText")]
        public string FooterText { get; set; }
        [JsonProperty("HeaderFooterFontColor")]
        public Color HeaderFooterFontColor { get; set; }
        [JsonProperty("IsPageNumber")]
        public bool IsPageNumber { get; set; }
        [JsonProperty("HeaderFooterFont")]
        public IWelrevelFontDTO HeaderFooterFont { get; set; }

        /// <summary>
        /// Left out of the JSON. The 2 comes from the class chosen on read, which for this shape
        /// means the sub-binder matched the name CanvasModelDTO_V2.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 2; }
        }

        /// <summary>
        /// Json.NET uses this constructor on read and then fills the properties.
        /// </summary>
        public CanvasModelDTO_V2() { }

        /// <summary>
        /// Same argument order as the first version's constructor, except that dateFormat is an
        /// int; the items list is stored by reference, not copied.
        /// </summary>
        public CanvasModelDTO_V2(List<ICanvasItemModelDTO> items, 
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
            // Converts the font to its DTO form, since the property is typed as the DTO interface
            // rather than WelrevelFont.
            HeaderFooterFont = headerFooterFont.ToDTO();
        }
    }
}
