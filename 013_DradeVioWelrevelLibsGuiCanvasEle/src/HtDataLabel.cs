/*
 * Wraps one HtLabel that is created with the data label and never replaced, so bindings to Label
 * stay valid. Reading a DTO goes through HtLabel.FromDTO and then rebuilds the label from its
 * parts. Writing always produces a version 1 record, and CopyFrom copies values into the existing
 * label rather than swapping it.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtDataLabel : BindableBase
    {
        private readonly HtLabel _label;

        public HtDataLabel()
        {
            _label = new HtLabel();
        }

        public HtDataLabel(bool visible, string text, Color color, HtFont font)
        {
            // HtLabel copies the font it is given, so the caller's font object is not shared.
            _label = new HtLabel(visible, text, color, font);
        }

        // DTO compatible
        public HtLabel Label
        {
            get
            {
                return _label;
            }
        }

        public static HtDataLabel FromDTO(IHtDataLabelDTO dto)
        {
            if (dto is null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            // Versions other than 1 are not read; null input gives the read error.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private static HtDataLabel FromDTO_V1(IHtDataLabelDTO dto)
        {
            if (!(dto is HtDataLabelDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            var label = HtLabel.FromDTO(dtoV1.Label);

            return new HtDataLabel(label.Visible, label.Text, label.Color, label.Font);
        }

        public void CopyFrom(HtDataLabel from)
        {
            this.Label.CopyFrom(from.Label);
        }

        public IHtDataLabelDTO ToDTO()
        {
            return new HtDataLabelDTO_V1(this.Label.ToDTO());
        }

    }
}
