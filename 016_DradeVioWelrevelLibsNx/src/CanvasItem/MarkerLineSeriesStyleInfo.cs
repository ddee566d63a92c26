/*
 * Holds the look of one marker line series (line style, marker style, size, line width, color,
 * outer color, visibility and legend text) and converts it to and from a versioned DTO. ToDTO
 * always writes a MarkerLineSeriesStyleInfoDTO_V1, and FromDTO accepts only version 1, so values
 * written by ToDTO read back through FromDTO_V1.
 */
using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class MarkerLineSeriesStyleInfo
    {
        public HtLineStyle LineStyle { get; set; }

        public HtMarkerStyle MarkerStyle { get; set; } 

        public double Size { get; set; }

        public double LineWidth { get; set; } 

        public Color Color { get; set; } 

        public Color OuterColor { get; set; } 

        public bool Visible { get; set; }

        public string LegendString { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MarkerLineSeriesStyleInfo(HtLineStyle lineStyle, HtMarkerStyle markerStyle, double size, double lineWidth,
            Color color, Color outerColor, bool visible, string legendString)
        {
            LineStyle = lineStyle;
            MarkerStyle = markerStyle;
            Size = size;
            LineWidth = lineWidth;
            Color = color;
            OuterColor = outerColor;
            Visible = visible;
            LegendString = legendString;
        }

        /// <summary>
        /// DTOから復元する
        /// </summary>
        public static MarkerLineSeriesStyleInfo FromDTO(IMarkerLineSeriesStyleInfoDTO dto)
        {
            // A null DTO raises InvalidReadDataApplicationException instead of returning null.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("", "");
            }

            // Any version number other than 1 throws NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        private static MarkerLineSeriesStyleInfo FromDTO_V1(IMarkerLineSeriesStyleInfoDTO dto)
        {
            // A DTO that reports version 1 but is of another class yields null from this cast and
            // is rejected below.
            MarkerLineSeriesStyleInfoDTO_V1 dto_V1 = dto as MarkerLineSeriesStyleInfoDTO_V1;

            if (dto_V1 == null)
            {
                throw new InvalidReadDataApplicationException("", "");
            }

            return new MarkerLineSeriesStyleInfo(
                dto_V1.LineStyle,
                dto_V1.MarkerStyle,
                dto_V1.Size,
                dto_V1.LineWidth,
                dto_V1.Color,
                dto_V1.OuterColor,
                dto_V1.Visible,
                dto_V1.LegendString);
        }

        /// <summary>
        /// DTOに変換する
        /// </summary>
        public IMarkerLineSeriesStyleInfoDTO ToDTO()
        {
            // Size and LineWidth are both double, and Color and OuterColor are both Color, so
            // swapping either pair in these argument lists still compiles. The order must match
            // the constructor parameters on both the DTO side and this class's side.
            return new MarkerLineSeriesStyleInfoDTO_V1(
                LineStyle,
                MarkerStyle,
                Size,
                LineWidth,
                Color,
                OuterColor,
                Visible,
                LegendString);
        }
    }
}
