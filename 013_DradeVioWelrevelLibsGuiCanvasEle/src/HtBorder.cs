/*
 * Describes a border as a colour and a thickness, raising change notifications through Prism's
 * BindableBase whenever either value actually changes. ToDTO always writes a version 1 record.
 * FromDTO reads it back by dispatching on the record's version and then checking its concrete
 * type. CopyFrom updates an existing border in place, so objects bound to it keep the same
 * instance.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtBorder : BindableBase
    {
        private Color _borderColor;
        private HtNumericalValue _borderThickness;

        // DTO compatible
        public Color BorderColor
        {
            get
            {
                return _borderColor;
            }
            set
            {
                SetProperty(ref _borderColor, value, nameof(BorderColor));
            }
        }

        // DTO compatible
        public HtNumericalValue BorderThickness
        {
            get
            {
                return _borderThickness;
            }
            set
            {
                SetProperty(ref _borderThickness, value, nameof(BorderThickness));
            }
        }

        /// <summary>
        /// A black border of the default thickness.
        /// </summary>
        public HtBorder()
            : this(Color.Black, new HtNumericalValue())
        {
        }

        public HtBorder(Color borderColor, HtNumericalValue borderThickness)
        {
            this.BorderColor = borderColor;
            this.BorderThickness = borderThickness;
        }

        public static HtBorder FromDTO(IHtBorderDTO dto)
        {
            if (dto is null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            // Null input and a version-1 record of the wrong type raise the read error; any
            // version other than 1 raises NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Assigns through the properties, so a change notification fires for each value that
        /// differs.
        /// </summary>
        public void CopyFrom(HtBorder from)
        {
            this.BorderColor = from.BorderColor;
            this.BorderThickness = from.BorderThickness;
        }

        public IHtBorderDTO ToDTO()
        {
            // The thickness goes through its own ToDTO, and HtNumericalValue.FromDTO reverses it
            // when reading.
            return new HtBorderDTO_V1(this.BorderColor, this.BorderThickness.ToDTO());
        }

        private static HtBorder FromDTO_V1(IHtBorderDTO dto)
        {
            if (!(dto is HtBorderDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            return new HtBorder(dtoV1.BorderColor, HtNumericalValue.FromDTO(dtoV1.BorderThickness));
        }
    }
}
