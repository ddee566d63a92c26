using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Value label in axis.
    /// </summary>
    public class HtAxisLabel : BindableBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="HtAxisLabel"/> class: visible, black, default font.
        /// </summary>
        public HtAxisLabel()
            : this(true, Color.Black, new HtFont())
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="HtAxisLabel"/> class.
        /// </summary>
        /// <param name="visible">show label or not</param>
        /// <param name="color">label color</param>
        /// <param name="font">label font</param>
        public HtAxisLabel(bool visible, Color color, HtFont font)
        {
            Visible = visible;
            Color = color;
            // The font is kept as the passed object, not a copy, and is never replaced; CopyFrom
            // changes it in place.
            _font = font;
        }

        #endregion

        #region Property

        /// <summary>
        /// show label or not
        /// </summary>
        public bool Visible
        {
            get => _visible;
            set => SetProperty(ref _visible, value);
        }
        /// <summary>
        /// label color
        /// </summary>
        public Color Color
        {
            get => _color;
            set => SetProperty(ref _color, value);
        }

        /// <summary>
        /// label font
        /// </summary>
        public HtFont Font => _font;

        #endregion

        #region Static Method

        /// <summary>
        /// Create an instance from DTO.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>Instance of this class</returns>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is null.</exception>
        public static HtAxisLabel FromDTO(IHtAxisLabelDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            // Only version 1 is read; other versions throw NotImplementedException.
            return (dto.Version == 1) ? FromDTO_V1(dto) : throw new NotImplementedException();
        }

        /// <summary>
        /// Create an instance from DTO. Interpret DTO as version 1.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is not null but broken.</exception>
        /// <returns>Instance of this class</returns>
        private static HtAxisLabel FromDTO_V1(IHtAxisLabelDTO dto)
        {
            // Both checks must pass: the version says 1 and the concrete type is the V1 class.
            if (!(dto is HtAxisLabelDTO_V1 htAxisLabelDTO))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            // A null or unsupported font DTO throws inside HtFont.FromDTO, so the whole label
            // fails to load.
            return new HtAxisLabel(htAxisLabelDTO.Visible, htAxisLabelDTO.Color, HtFont.FromDTO(htAxisLabelDTO.Font));
        }

        #endregion

        #region Method

        /// <summary>
        /// The font object stays the same instance; only its contents change.
        /// </summary>
        public void CopyFrom(HtAxisLabel from)
        {
            Visible = from.Visible;
            Color = from.Color;
            Font.CopyFrom(from.Font);
        }

        public IHtAxisLabelDTO ToDTO()
        {
            return new HtAxisLabelDTO_V1(Visible, Color, Font.ToDTO());
        }

        #endregion

        private bool _visible;
        private Color _color;
        private readonly HtFont _font;
    }
}
