using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Title in axis.
    /// </summary>
    public class HtAxisTitle : BindableBase
    {
        #region Constructor

        /// <summary>
        /// Initializes a new instance of <see cref="HtAxisTitle"/> class.
        /// </summary>
        public HtAxisTitle()
        {
            // The label is created once and never replaced; CopyFrom edits it in place.
            _label = new HtLabel();
        }

        /// <summary>
        /// Initializes a new instance of <see cref="HtAxisTitle"/> class.
        /// </summary>
        /// <param name="visible">visible or not</param>
        /// <param name="text">title text</param>
        /// <param name="color">font color</param>
        /// <param name="font">font</param>
        public HtAxisTitle(bool visible, string text, Color color, HtFont font)
        {
            _label = new HtLabel(visible, text, color, font);
        }

        #endregion

        #region Read-only Property

        /// <summary>
        /// Setting of title label, include visibility, text, color and font.
        /// </summary>
        public HtLabel Label => _label;

        #endregion

        #region Static Method

        /// <summary>
        /// Create an instance from DTO.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>Instance of this class</returns>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is null.</exception>
        public static HtAxisTitle FromDTO(IHtAxisTitleDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            // Only version 1 is supported; other versions throw NotImplementedException.
            return (dto.Version == 1) ? FromDTO_V1(dto) : throw new NotImplementedException();
        }

        /// <summary>
        /// Create an instance from DTO. Interpret DTO as version 1.
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <exception cref="InvalidReadDataApplicationException">Occurs when DTO is not null but broken.</exception>
        /// <returns>Instance of this class</returns>
        private static HtAxisTitle FromDTO_V1(IHtAxisTitleDTO dto)
        {
            if (!(dto is HtAxisTitleDTO_V1 htAxisTitleDTO))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }
            // The title is rebuilt from the restored label's parts, so the HtLabel returned here
            // is not kept itself. Its font object is passed on as it is.
            var htLabel = HtLabel.FromDTO(htAxisTitleDTO.Label);
            return new HtAxisTitle(htLabel.Visible, htLabel.Text, htLabel.Color, htLabel.Font);
        }

        #endregion

        #region Method

        public void CopyFrom(HtAxisTitle from)
        {
            // The title's label keeps its identity; only its values are copied.
            Label.CopyFrom(from.Label);
        }

        public IHtAxisTitleDTO ToDTO()
        {
            return new HtAxisTitleDTO_V1(Label.ToDTO());
        }

        #endregion

        private readonly HtLabel _label;
    }
}
