using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Background.
    /// </summary>
    public class HtBackGround : BindableBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="HtBackGround"/> class with a white background.
        /// </summary>
        public HtBackGround()
            : this(Color.White)
        {
        }

        /// <summary>
        /// Initializes a new instance of <see cref="HtBackGround"/> class.
        /// </summary>
        /// <param name="backColor">background color</param>
        public HtBackGround(Color backColor)
        {
            // Going through the property raises a change notification during construction, but no
            // one can be subscribed yet.
            BackColor = backColor;
        }

        #endregion

        #region Static Method

        /// <summary>
        /// Create an instance from DTO.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>Instance of this class</returns>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is null.</exception>
        public static HtBackGround FromDTO(IHtBackGroundDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            // Only version 1 is read; any other version throws NotImplementedException.
            return (dto.Version == 1) ? FromDTO_V1(dto) : throw new NotImplementedException();
        }

        /// <summary>
        /// Create an instance from DTO. Interpret DTO as version 1.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is not null but broken.</exception>
        /// <returns>Instance of this class</returns>
        private static HtBackGround FromDTO_V1(IHtBackGroundDTO dto)
        {
            if (!(dto is HtBackGroundDTO_V1 htBackGroundDTO))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            // The V1 DTO calls this value Color, while this class calls it BackColor; both names
            // refer to the same setting.
            return new HtBackGround(htBackGroundDTO.Color);
        }

        #endregion

        #region Property

        public Color BackColor
        {
            get => _backColor;
            set => SetProperty(ref _backColor, value);
        }

        #endregion

        #region Method

        /// <summary>
        /// The copy raises a change notification only when the color actually differs.
        /// </summary>
        public void CopyFrom(HtBackGround from)
        {
            BackColor = from.BackColor;
        }

        public IHtBackGroundDTO ToDTO()
        {
            return new HtBackGroundDTO_V1(BackColor);
        }

        #endregion

        private Color _backColor;
    }
}
