/*
 * Holds the look of one line series (line style, width, color, visibility and legend text) and
 * converts it to and from a versioned DTO. ToDTO always writes a LineSeriesStyleInfoDTO_V1, and
 * FromDTO dispatches on the DTO's Version, so a value written by ToDTO reads back through
 * FromDTO_V1.
 */
using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class LineSeriesStyleInfo
    {
        public HtLineStyle LineStyle { get; set; }

        public double LineWidth { get; set; }

        public Color Color { get; set; }

        public bool Visible { get; set; }

        public string LegendString { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LineSeriesStyleInfo(HtLineStyle lineStyle, double width, Color color, bool visible, string legendString)
        {
            LineStyle = lineStyle;
            LineWidth = width;
            Color = color;
            Visible = visible;
            LegendString = legendString;
        }

        /// <summary>
        /// DTOから復元する
        /// </summary>
        public static LineSeriesStyleInfo FromDTO(ILineSeriesStyleInfoDTO dto)
        {
            // A null DTO is treated as unreadable stored data and raises
            // InvalidReadDataApplicationException instead of returning null.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("", "");
            }

            // Version 1 is the only version read; any other number throws NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        private static LineSeriesStyleInfo FromDTO_V1(ILineSeriesStyleInfoDTO dto)
        {
            // The version number alone is not enough. A DTO that reports version 1 but is not the
            // LineSeriesStyleInfoDTO_V1 class gives null from this as-cast and is rejected below.
            LineSeriesStyleInfoDTO_V1 dto_V1 = dto as LineSeriesStyleInfoDTO_V1;

            if (dto_V1 == null)
            {
                throw new InvalidReadDataApplicationException("", "");
            }

            return new LineSeriesStyleInfo(
                dto_V1.LineStyle,
                dto_V1.LineWidth,
                dto_V1.Color,
                dto_V1.Visible,
                dto_V1.LegendString);
        }

        /// <summary>
        /// DTOに変換する
        /// </summary>
        public ILineSeriesStyleInfoDTO ToDTO()
        {
            return new LineSeriesStyleInfoDTO_V1(
                LineStyle,
                LineWidth,
                Color,
                Visible,
                LegendString);
        }
    }
}
