/*
 * Works like HtLabel, with visibility, text, colour and an owned font, except that the text is
 * kept only in memory. ToDTO writes visibility, colour and font but no text, and FromDTO sets the
 * text to an empty string. A label saved and read back therefore loses its text, while CopyFrom
 * still copies it between live instances.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtLabelDoNotSaveStrings : BindableBase
    {
        private bool _visible;
        private string _text;
        private Color _color;
        private readonly HtFont _font;

        /// <summary>
        /// A hidden, empty, black label with the default font.
        /// </summary>
        public HtLabelDoNotSaveStrings()
            : this(false, String.Empty, Color.Black)
        {
        }

        public HtLabelDoNotSaveStrings(bool visible, string text, Color color)
        {
            this.Visible = visible;
            this.Text = text;
            this.Color = color;
            // Same font values as HtFont's parameterless constructor. The font is created here
            // once and, having no setter, changes only through CopyFrom or its own properties.
            this._font = new HtFont(String.Empty, HtFontStyle.Normal, HtFontweight.Normal, 10.5);
        }

        public HtLabelDoNotSaveStrings(bool visible, string text, Color color, HtFont font)
        {

            this.Visible = visible;
            this.Text = text;
            this.Color = color;
            // Copies the caller's font values into a new HtFont; a null font throws
            // NullReferenceException.
            this._font = new HtFont(font.Font, font.Style, font.Weight, font.SizeInPoints);
        }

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

        public static HtLabelDoNotSaveStrings FromDTO(IHtLabelDoNotSaveStringsDTO dto)
        {
            if (dto is null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            // Only version 1 is read; any other version throws NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private static HtLabelDoNotSaveStrings FromDTO_V1(IHtLabelDoNotSaveStringsDTO dto)
        {
            if (!(dto is HtLabelDoNotSaveStringsDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            // The text is not in the record, so it is restored as an empty string. For example, a
            // visible red label with text "abc" reads back visible and red but with empty text.
            return new HtLabelDoNotSaveStrings(dtoV1.Visible, String.Empty, dtoV1.Color, HtFont.FromDTO(dtoV1.Font));
        }

        public void CopyFrom(HtLabelDoNotSaveStrings from)
        {
            this.Visible = from.Visible;
            // Unlike the DTO path, copying between instances keeps the text.
            this.Text = from.Text;
            this.Color = from.Color;
            this.Font.CopyFrom(from.Font);
        }

        public IHtLabelDoNotSaveStringsDTO ToDTO()
        {
            return new HtLabelDoNotSaveStringsDTO_V1(this.Visible, this.Color, this.Font.ToDTO());
        }
    }
}
