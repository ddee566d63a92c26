/*
 * Represents a graph title as a single HtLabel owned by the title and never replaced, so bindings
 * to Label stay valid. FromDTO checks for null, dispatches on version and type, reads the inner
 * label and rebuilds a title from its visibility, text, colour and font. ToDTO always writes
 * version 1, and CopyFrom copies into the existing label.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtGraphTitle : BindableBase
    {
        private readonly HtLabel _label;

        public HtGraphTitle()
        {
            _label = new HtLabel();
        }

        public HtGraphTitle(bool visible, string text, Color color, HtFont font)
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

        public static HtGraphTitle FromDTO(IHtGraphTitleDTO dto)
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

        private static HtGraphTitle FromDTO_V1(IHtGraphTitleDTO dto)
        {
            if (!(dto is HtGraphTitleDTO_V1 dtoV1))
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR, "");
            }

            var label = HtLabel.FromDTO(dtoV1.Label);

            return new HtGraphTitle(label.Visible, label.Text, label.Color, label.Font);
        }

        public void CopyFrom(HtGraphTitle from)
        {
            // Copies values rather than the label reference, so this title keeps its own label and
            // font objects and raises change notifications on them.
            this.Label.CopyFrom(from.Label);
        }

        public IHtGraphTitleDTO ToDTO()
        {
            return new HtGraphTitleDTO_V1(this.Label.ToDTO());
        }

    }
}
