/*
 * Pairs an HtLabel with a horizontal text alignment for a caption; the parameterless constructor
 * gives a hidden default label centred horizontally. ToDTO writes the label and alignment into a
 * version 1 record. FromDTO reads it back through HtLabel.FromDTO, and CopyFrom copies values into
 * the existing label and alignment.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtInformationCaptionLabel : BindableBase
    {
        private HtHorizontalAlignment _textHorizontalAlignment;
        private HtLabel _label;

        public HtInformationCaptionLabel()
        {
            this.Label = new HtLabel();
            this.TextHorizontalAlignment = HtHorizontalAlignment.Center;
        }

        public HtInformationCaptionLabel(bool visible, string text, Color color, HtFont font,
                    HtHorizontalAlignment textAlignment)
        {
            this.Label = new HtLabel(visible, text, color, font);
            this.TextHorizontalAlignment = textAlignment;
        }

        // DTO compatible
        public HtLabel Label
        {
            get
            {
                return _label;
            }
            // Unlike the alignment, assigning a new label raises no PropertyChanged notification;
            // CopyFrom keeps the current label and copies into it.
            set
            {
                _label = value;
            }
        }

        // DTO compatible
        public HtHorizontalAlignment TextHorizontalAlignment
        {
            get
            {
                return _textHorizontalAlignment;
            }
            set
            {
                // Raises PropertyChanged only when the new alignment differs from the stored one.
                SetProperty(ref _textHorizontalAlignment, value, nameof(TextHorizontalAlignment));
            }
        }

        public static HtInformationCaptionLabel FromDTO(IHtInformationCaptionLabelDTO dto)
        {
            if (dto is null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            // Only version 1 is read; other versions throw NotImplementedException, and null
            // throws the read error.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        public void CopyFrom(HtInformationCaptionLabel from)
        {
            this.Label.CopyFrom(from.Label);
            this.TextHorizontalAlignment = from.TextHorizontalAlignment;
        }

        public IHtInformationCaptionLabelDTO ToDTO()
        {
            return new HtInformationCaptionLabelDTO_V1(this.Label.ToDTO(), this.TextHorizontalAlignment);
        }

        private static HtInformationCaptionLabel FromDTO_V1(IHtInformationCaptionLabelDTO dto)
        {
            if (!(dto is HtInformationCaptionLabelDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            var label = HtLabel.FromDTO(dtoV1.Label);

            // The HtLabel constructor copies the font again, so the result shares no font object
            // with the label read from the DTO.
            return new HtInformationCaptionLabel(label.Visible, label.Text, label.Color, label.Font, dtoV1.TextHorizontalAlignment);
        }
    }
}
