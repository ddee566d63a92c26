/*
 * Describes a text label by visibility, text, colour and a font that the label owns. Both
 * constructors create a new HtFont, either with fixed defaults or by copying the one passed in.
 * Font has no setter, so the font instance stays the same for the label's lifetime. Changes go
 * through BindableBase change notifications, and CopyFrom updates values in place, including the
 * font's. FromDTO and ToDTO move the label and its nested font to and from a version 1 record.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtLabel : BindableBase
    {
        private bool _visible;
        private string _text;
        private Color _color;
        private readonly HtFont _font;

        /// <summary>
        /// Without a font argument, the label gets an empty face name, normal style and weight, and
        /// size 10.5 points.
        /// </summary>
        /// <summary>
        /// A hidden, empty, black label with the default font.
        /// </summary>
        public HtLabel()
            : this(false, String.Empty, Color.Black)
        {
        }

        public HtLabel(bool visible, string text, Color color)
        {
            this.Visible = visible;
            this.Text = text;
            this.Color = color;
            this._font = new HtFont(String.Empty, HtFontStyle.Normal, HtFontweight.Normal, 10.5);
        }

        public HtLabel(bool visible, string text, Color color, HtFont font)
        {
            this.Visible = visible;
            this.Text = text;
            this.Color = color;
            // Copies the four font values, so later changes to the caller's font do not reach this
            // label; a null font throws NullReferenceException.
            this._font = new HtFont(font.Font, font.Style, font.Weight, font.SizeInPoints);
        }

        // DTO compatible
        public bool Visible
        {
            get
            {
                return _visible;
            }
            set
            {
                SetProperty(ref _visible, value, nameof(Visible));
            }
        }

        // DTO compatible
        public string Text
        {
            get
            {
                return _text;
            }
            set
            {
                SetProperty(ref _text, value, nameof(Text));
            }
        }

        // DTO compatible
        public Color Color
        {
            get
            {
                return _color;
            }
            set
            {
                SetProperty(ref _color, value, nameof(Color));
            }
        }

        public HtFont Font
        {
            get
            {
                return _font;
            }
        }

        public static HtLabel FromDTO(IHtLabelDTO dto)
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

        private static HtLabel FromDTO_V1(IHtLabelDTO dto)
        {
            if (!(dto is HtLabelDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            // HtFont.FromDTO raises the read error if the nested font record is null.
            return new HtLabel(dtoV1.Visible, dtoV1.Text, dtoV1.Color, HtFont.FromDTO(dtoV1.Font));
        }

        public void CopyFrom(HtLabel from)
        {
            this.Visible = from.Visible;
            this.Text = from.Text;
            this.Color = from.Color;
            // The font is updated in place because it cannot be replaced. Each of its properties
            // raises its own change notification, and no notification is raised for Font itself.
            this.Font.CopyFrom(from.Font);
        }

        public IHtLabelDTO ToDTO()
        {
            return new HtLabelDTO_V1(this.Visible, this.Text, this.Color, this.Font.ToDTO());
        }
    }
}
