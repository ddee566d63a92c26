/*
 * Describes a text font by face name, style, weight and size in points, raising change
 * notifications through Prism's BindableBase. It also converts between its separate style and
 * weight values and the combined System.Drawing.FontStyle flags. FromDTO and ToDTO move a font to
 * and from a version 1 record. CopyFrom copies all four values into an existing instance, so
 * labels keeping the same HtFont object see the change.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtFont : BindableBase
    {
        private static readonly String DefaultFont = String.Empty;
        /// <summary>
        /// Used by the parameterless constructor; HtLabel and HtLabelDoNotSaveStrings repeat the
        /// same 10.5 rather than reading this field.
        /// </summary>
        private static readonly double DefaultSizeInPoints = 10.5;

        private String _font;
        private HtFontStyle _style;
        private HtFontweight _weight;
        private double _sizeInPoints;

        /// <summary>
        /// The default font: empty face name, normal style and weight, 10.5 points.
        /// </summary>
        public HtFont()
            : this(DefaultFont, HtFontStyle.Normal, HtFontweight.Normal, DefaultSizeInPoints)
        {
        }

        /// <summary>
        /// No check is made on the size; any double, including zero or a negative value, is stored
        /// as given.
        /// </summary>
        public HtFont(String font, HtFontStyle style, HtFontweight weight, double sizeInPoints)
        {
            this.Font = font;
            this.Style = style;
            this.Weight = weight;
            this.SizeInPoints = sizeInPoints;
        }

        // DTO compatible
        public String Font
        {
            get
            {
                return _font;
            }
            set
            {
                SetProperty(ref _font, value, nameof(Font));
            }
        }

        // DTO compatible
        public HtFontStyle Style
        {
            get
            {
                return _style;
            }
            set
            {
                SetProperty(ref _style, value, nameof(Style));
            }
        }

        // DTO compatible
        public HtFontweight Weight
        {
            get
            {
                return _weight;
            }
            set
            {
                SetProperty(ref _weight, value, nameof(Weight));
            }
        }

        // DTO compatible
        public double SizeInPoints
        {
            get
            {
                return _sizeInPoints;
            }
            set
            {
                SetProperty(ref _sizeInPoints, value, nameof(SizeInPoints));
            }
        }

        /// <summary>
        /// Starts from Regular and ORs in a flag for each non-normal value: Italic with Bold gives
        /// Italic | Bold, and Normal with Normal gives Regular. Style or weight values other than
        /// Italic and Bold add nothing.
        /// </summary>
        public static FontStyle ConvertHtFontStyleToFontStyle(HtFontStyle htFontStyle, HtFontweight htFontweight)
        {
            FontStyle fontStyle = FontStyle.Regular;

            if (htFontStyle == HtFontStyle.Italic)
            {
                fontStyle |= FontStyle.Italic;
            }

            if (htFontweight == HtFontweight.Bold)
            {
                fontStyle |= FontStyle.Bold;
            }

            return fontStyle;
        }

        /// <summary>
        /// Only the Italic and Bold bits are read; Underline and Strikeout are dropped. For
        /// example, Bold | Underline yields Normal style and Bold weight, and converting back gives
        /// just Bold.
        /// </summary>
        public static void ConvertFontStyleToHtFontStyle(FontStyle fontStyle, out HtFontStyle htFontStyle, out HtFontweight htFontweight)
        {
            htFontStyle = HtFontStyle.Normal;
            htFontweight = HtFontweight.Normal;

            if ((fontStyle & FontStyle.Italic) == FontStyle.Italic)
            {
                htFontStyle = HtFontStyle.Italic;
            }

            if ((fontStyle & FontStyle.Bold) == FontStyle.Bold)
            {
                htFontweight = HtFontweight.Bold;
            }
        }

        public static HtFont FromDTO(IHtFontDTO dto)
        {
            if (dto is null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private static HtFont FromDTO_V1(IHtFontDTO dto)
        {
            if (!(dto is HtFontDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            return new HtFont(dtoV1.Font, dtoV1.Style, dtoV1.Weight, dtoV1.SizeInPoints);
        }

        public void CopyFrom(HtFont from)
        {
            this.Font = from.Font;
            this.Style = from.Style;
            this.Weight = from.Weight;
            this.SizeInPoints = from.SizeInPoints;
        }

        public IHtFontDTO ToDTO()
        {
            // The DTO takes the size before style and weight, unlike this class's constructor, so
            // keep the argument order matched to the DTO when changing it.
            return new HtFontDTO_V1(this.Font, this.SizeInPoints, this.Style, this.Weight);
        }
    }
}
