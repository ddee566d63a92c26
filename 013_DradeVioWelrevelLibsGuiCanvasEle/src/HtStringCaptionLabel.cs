/*
 * Pairs an HtLabel (visibility, text, color, font) with a horizontal text alignment and converts
 * the pair to and from versioned DTOs. Reading goes through FromDTO, which dispatches on the DTO's
 * Version to a per-version reader; that reader rebuilds the label and passes its parts to a
 * constructor. Writing through ToDTO always yields a version 2 DTO, so a version 1 input is saved
 * back as version 2. Only the alignment raises a change notification through SetProperty;
 * replacing Label does not.
 */
using System;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    public class HtStringCaptionLabel : BindableBase
    {
        HtAlignment
            _textHorizontalAlignment;

        HtLabel
            _label;

        /// <summary>
        /// Defaults to a new HtLabel and centered text.
        /// </summary>
        public HtStringCaptionLabel()
        {
            Label = new HtLabel();
            TextHorizontalAlignment = HtAlignment.Center;
        }

        public HtStringCaptionLabel(bool visible,
                                    string text,
                                    System.Drawing.Color color,
                                    HtFont font,
                                    HtHorizontalAlignment horizontalAlignment)
        {
            Label = new HtLabel(visible, text, color, font);

            // Maps the horizontal-only enum onto HtAlignment: Left and Right keep their names,
            // while Center and any other value become Center.
            HtAlignment alignment;
            switch (horizontalAlignment)
            {
                case HtHorizontalAlignment.Left:   alignment = HtAlignment.Left;   break;
                case HtHorizontalAlignment.Right:  alignment = HtAlignment.Right;  break;

                default:
                case HtHorizontalAlignment.Center: alignment = HtAlignment.Center; break;
            }
            TextHorizontalAlignment = alignment;
        }

        public HtStringCaptionLabel(bool visible,
                                    string text,
                                    System.Drawing.Color color,
                                    HtFont font,
                                    HtAlignment textAlignment)
        {
            Label = new HtLabel(visible, text, color, font);
            TextHorizontalAlignment = textAlignment;
        }

        public HtLabel Label
        {
            get { return _label; }
            set { _label = value; }
        }

        public HtAlignment TextHorizontalAlignment
        {
            get { return _textHorizontalAlignment; }
            set { SetProperty(ref _textHorizontalAlignment, value); }
        }

        /// <summary>
        /// Throws the read error for null, accepts versions 1 and 2, and throws
        /// NotSupportedException for any other version number.
        /// </summary>
        public static HtStringCaptionLabel FromDTO(IHtStringCaptionLabelDTO dto)
        {
            if (dto == null) { throw new InvalidReadDataApplicationException(/* "Invalid （ {0} ) input！" */ Properties.Resources.WS_READ_ERROR, ""); }

            switch (dto.Version)
            {
                case 1:   return FromDTO_V1(dto);
                case 2:   return FromDTO_V2(dto);

                default: throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Copies values into the existing Label object instead of replacing the reference, so
        /// holders of the current Label keep the same instance; both from and this Label must be
        /// non-null.
        /// </summary>
        public void CopyFrom(HtStringCaptionLabel from)
        {
            Label.CopyFrom(from.Label);
            TextHorizontalAlignment = from.TextHorizontalAlignment;
        }

        public IHtStringCaptionLabelDTO ToDTO()
        {
            return new HtStringCaptionLabelDTO_V2(Label.ToDTO(), TextHorizontalAlignment);
        }

        //
        // ----- Private methods
        //

        static HtStringCaptionLabel FromDTO_V1(IHtStringCaptionLabelDTO dto)
        {
            // The Version number and the concrete class must agree: a DTO that reports version 1
            // but is not HtStringCaptionLabelDTO_V1 fails the cast and throws.
            HtStringCaptionLabelDTO_V1 dto1 = dto as HtStringCaptionLabelDTO_V1;
            if (dto1 == null) { throw new InvalidReadDataApplicationException(/* "Invalid （ {0} ) input！" */ Properties.Resources.WS_READ_ERROR, ""); }

            HtLabel label = HtLabel.FromDTO(dto1.Label);
            return new HtStringCaptionLabel(label.Visible, label.Text, label.Color, label.Font, dto1.TextHorizontalAlignment);
         }

        static HtStringCaptionLabel FromDTO_V2(IHtStringCaptionLabelDTO dto)
        {
            HtStringCaptionLabelDTO_V2 dto1 = dto as HtStringCaptionLabelDTO_V2;
            if (dto1 == null) { throw new InvalidReadDataApplicationException(/* "Invalid （ {0} ) input！" */ Properties.Resources.WS_READ_ERROR, ""); }

            // The result gets a fresh HtLabel built by the constructor from these parts, not the
            // object HtLabel.FromDTO returned.
            HtLabel label = HtLabel.FromDTO(dto1.Label);
            return new HtStringCaptionLabel(label.Visible, label.Text, label.Color, label.Font, dto1.TextHorizontalAlignment);
        }
    }
}
