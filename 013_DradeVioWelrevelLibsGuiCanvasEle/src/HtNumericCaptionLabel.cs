/*
 * Pairs a label (visibility, text, colour and font) with a separate caption text and horizontal
 * alignment, and converts the set to and from versioned DTOs. FromDTO picks a reader by the DTO's
 * Version field; each reader checks the concrete DTO type and builds a new instance. ToDTO always
 * writes version 2, so loading a version-1 record and saving it again stores it as version 2.
 * CopyFrom overwrites an existing instance in place and keeps its Label object.
 */
namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Prism.Mvvm;
    using System;
    using System.Drawing;

    /// <summary>
    /// NumericLabel has a LabelDoNotSaveStrings as its label.
    /// </summary>
    /// <seealso cref="Prism.Mvvm.BindableBase" />
    public class HtNumericCaptionLabel : BindableBase
    {
        #region Private member variables
        private HtLabelDoNotSaveStrings label;
        private string _textLabel;
        private HtHorizontalAlignment _textHorizontalAlignment;

        #endregion

        #region Constructor, Destructors
        public HtNumericCaptionLabel()
        {
            Label = new HtLabelDoNotSaveStrings();
            TextLabel = string.Empty;
            TextHorizontalAlignment = HtHorizontalAlignment.Center;
        }

        public HtNumericCaptionLabel(
            bool visible,
            string text,
            Color color,
            HtFont font,
            string textLabel,
            HtHorizontalAlignment horizontalAlignment)
        {
            Label = new HtLabelDoNotSaveStrings(visible, text, color, font);

            TextLabel = textLabel;

            TextHorizontalAlignment = horizontalAlignment;
        }
        #endregion

        #region Public Properties
        /// <summary>
        /// Unlike the two properties below, this setter stores the reference without raising
        /// PropertyChanged, so listeners are not told when Label is replaced. CopyFrom copies into
        /// the existing label instead.
        /// </summary>
        public HtLabelDoNotSaveStrings Label
        {
            get
            {
                return label;
            }
            set
            {
                label = value;
            }
        }

        public string TextLabel
        {
            get { return _textLabel; }
            // SetProperty raises PropertyChanged only when the new value differs from the stored
            // one.
            set { SetProperty(ref _textLabel, value); }
        }

        public HtHorizontalAlignment TextHorizontalAlignment
        {
            get { return _textHorizontalAlignment; }
            set { SetProperty(ref _textHorizontalAlignment, value); }
        }
        #endregion

        #region Public Functions
        public static HtNumericCaptionLabel FromDTO(IHtNumericCaptionLabelDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            // A null DTO, or any version other than 1 or 2, ends in the same
            // InvalidReadDataApplicationException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            }
        }

        public IHtNumericCaptionLabelDTO ToDTO()
        {
            return new HtNumericCaptionLabelDTO_V2(Label.ToDTO(), TextLabel, TextHorizontalAlignment);
        }

        /// <summary>
        /// A null argument throws NullReferenceException. The label is copied first, then the
        /// caption text and alignment, each raising PropertyChanged only if its value changes.
        /// </summary>
        public void CopyFrom(HtNumericCaptionLabel from)
        {
            Label.CopyFrom(from.Label);

            TextLabel = from.TextLabel;

            TextHorizontalAlignment = from.TextHorizontalAlignment;
        }
        #endregion

        #region Private Functions
        private static HtNumericCaptionLabel FromDTO_V1(IHtNumericCaptionLabelDTO dto)
        {
            var castedDto = dto as HtNumericCaptionLabelDTO_V1;
            // A DTO whose Version says 1 but whose type is not the V1 class fails this cast and is
            // rejected rather than misread.
            if (castedDto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            var label = HtLabel.FromDTO(castedDto.Label);
            // The V1 label is read through HtLabel.FromDTO and its text is dropped. The new label
            // is given an empty text and keeps only visibility, colour and font.
            return new HtNumericCaptionLabel(
                label.Visible,
                string.Empty,
                label.Color,
                label.Font,
                castedDto.TextLabel,
                castedDto.TextHorizontalAlignment);
        }

        private static HtNumericCaptionLabel FromDTO_V2(IHtNumericCaptionLabelDTO dto)
        {
            var castedDto = dto as HtNumericCaptionLabelDTO_V2;
            if (castedDto == null) throw new InvalidReadDataApplicationException(Properties.Resources.WS_READ_ERROR);
            var label = HtLabelDoNotSaveStrings.FromDTO(castedDto.Label);
            return new HtNumericCaptionLabel(
                label.Visible,
                label.Text,
                label.Color,
                label.Font,
                castedDto.TextLabel,
                castedDto.TextHorizontalAlignment);
        }
        #endregion
    }
}
