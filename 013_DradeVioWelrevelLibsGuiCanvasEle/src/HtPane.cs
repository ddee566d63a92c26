/*
 * Holds a pane's background and border colours, raising change notification through SetProperty,
 * and converts them to and from a version-1 DTO. A null DTO or any other version is rejected with
 * InvalidReadDataApplicationException.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    using System;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Prism.Mvvm;
    using System.Drawing;

    public class HtPane : BindableBase
    {
        private Color _backColor;

        private Color _borderColor;

        /// <summary>
        /// A white pane with a black border.
        /// </summary>
        public HtPane()
            : this(Color.White, Color.Black)
        {
        }

        public HtPane(Color backColor, Color borderColor)
        {
            BackColor = backColor;
            BorderColor = borderColor;
        }
        public Color BackColor
        {
            get { return _backColor; }
            set { SetProperty(ref _backColor, value); }
        }
        public Color BorderColor
        {
            get { return _borderColor; }
            set { SetProperty(ref _borderColor, value); }
        }

        public static HtPane FromDTO(IHtPaneDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            if (dto.Version == 1) return FromDTO_V1(dto);
            throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
        }


        private static HtPane FromDTO_V1(IHtPaneDTO dto)
        {
            // A DTO marked version 1 but of another concrete type fails this cast and throws
            // instead of being read.
            var castedDto = dto as HtPaneDTO_V1;
            if (castedDto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            return new HtPane(castedDto.BackColor, castedDto.BorderColor);
        }

        /// <summary>
        /// Writes through the property setters, so listeners hear about each colour that actually
        /// changes while the pane object stays the same.
        /// </summary>
        public void CopyFrom(HtPane from)
        {
            BackColor = from.BackColor;
            BorderColor = from.BorderColor;
        }

        /// <summary>
        /// Emits the same V1 shape that FromDTO reads, so a ToDTO then FromDTO round trip restores
        /// both colours.
        /// </summary>
        public IHtPaneDTO ToDTO()
        {
            return new HtPaneDTO_V1(BackColor, BorderColor);
        }
    }

}
