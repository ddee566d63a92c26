/*
 * Holds a font and background color pair for a display rule and raises property-change
 * notifications through Prism's BindableBase when either color changes. It also converts the rule
 * to and from a versioned DTO. FromDTO dispatches on the DTO's Version: a null DTO gives a rule
 * built by the parameterless constructor, version 1 goes to FromDTO_V1, and any other version
 * throws NotImplementedException. ToDTO always writes a V1 DTO, so a saved rule is always read
 * back through the version 1 path.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using Prism.Mvvm;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Core
{
    public partial class InstrumentScreenDisplayColorRule : BindableBase
    {
        private System.Drawing.Color _fontColor;
        private System.Drawing.Color _backColor;

        public InstrumentScreenDisplayColorRule(System.Drawing.Color fontColor, System.Drawing.Color backColor)
        {
            FontColor = fontColor;
            BackColor = backColor;
        }

        public System.Drawing.Color FontColor
        {
            get
            {
                return _fontColor;
            }
            set
            {
                // SetProperty stores the value and raises PropertyChanged only when the new color
                // differs from the current one.
                SetProperty(ref _fontColor, value);
            }
        }

        public System.Drawing.Color BackColor
        {
            get
            {
                return _backColor;
            }
            set
            {
                SetProperty(ref _backColor, value);
            }
        }

        public static InstrumentScreenDisplayColorRule FromDTO(IInstrumentScreenDisplayColorRuleDTO dto)
        {
            if (dto == null)
            {
                return new InstrumentScreenDisplayColorRule();
            }

            if (1 == dto.Version)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        private static InstrumentScreenDisplayColorRule FromDTO_V1(IInstrumentScreenDisplayColorRuleDTO dto)
        {
            // A DTO that reports Version 1 but is a different implementation makes "as" yield
            // null, which gives a rule from the parameterless constructor instead of an exception.
            var tmpDTO = dto as InstrumentScreenDisplayColorRuleDTO_V1;
            if (tmpDTO == null)
            {
                return new InstrumentScreenDisplayColorRule();
            }
            else
            {
                return new InstrumentScreenDisplayColorRule
                {
                    FontColor = tmpDTO.FontColor,
                    BackColor = tmpDTO.BackColor
                };
            }
        }

        public IInstrumentScreenDisplayColorRuleDTO ToDTO()
        {
            return new InstrumentScreenDisplayColorRuleDTO_V1(FontColor, BackColor);
        }
    }
}
