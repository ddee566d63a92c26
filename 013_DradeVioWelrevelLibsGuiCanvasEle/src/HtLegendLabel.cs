/*
 * Wraps one HtLabel for a legend caption; the label is created with the object and never replaced,
 * so bindings to Label stay valid. FromDTO reads a version 1 record through HtLabel.FromDTO and
 * rebuilds the legend label from its parts. ToDTO always writes version 1, and CopyFrom copies
 * values into the existing label.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtLegendLabel : BindableBase
    {
        private readonly HtLabel _label;

        public HtLegendLabel()
        {
            _label = new HtLabel();
        }

        public HtLegendLabel(bool visible, string text, Color color, HtFont font)
        {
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

        public static HtLegendLabel FromDTO(IHtLegendLabelDTO dto)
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

        private static HtLegendLabel FromDTO_V1(IHtLegendLabelDTO dto)
        {
            // A record that reports version 1 but is not an HtLegendLabelDTO_V1 raises the same
            // read error as a null record.
            if (!(dto is HtLegendLabelDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            var label = HtLabel.FromDTO(dtoV1.Label);

            return new HtLegendLabel(label.Visible, label.Text, label.Color, label.Font);
        }

        public void CopyFrom(HtLegendLabel from)
        {
            this.Label.CopyFrom(from.Label);
        }

        public IHtLegendLabelDTO ToDTO()
        {
            return new HtLegendLabelDTO_V1(this.Label.ToDTO());
        }

    }
}
