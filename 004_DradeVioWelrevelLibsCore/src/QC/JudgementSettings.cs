/*
 * Holds the four rules used in judgement: the total judgement rule, the colour judgement, the
 * colour assessment rule and the signal colour index rule. FromDTO accepts versions 1 to 4, and
 * each later version carries one more rule; version 4 stores the index rule in DTO form. Rules
 * that a version lacks, or that arrive null, are replaced by fresh default instances. ToDTO always
 * writes version 4, so any loaded settings are saved in the newest layout.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class JudgementSettings
    {
        public static JudgementSettings FromDTO(IJudgementSettingsDTO dto)
        {
            // A null DTO is reported as invalid read data rather than as ArgumentNullException; an
            // unknown version throws NotImplementedException.
            if (dto == null) throw new InvalidReadDataApplicationException(nameof(dto), "");
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                case 3:
                    return FromDTO_V3(dto);
                case 4:
                    return FromDTO_V4(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private TotalJudgementJudge.TotalJudgementRule _totalJudgementRule;

        public TotalJudgementJudge.TotalJudgementRule TotalJudgementRule
        {
            get => _totalJudgementRule;
            set => _totalJudgementRule = value;
        }

        private JudgementColorJudge _judgementColorRule;

        public JudgementColorJudge JudgementColorRule
        {
            get => _judgementColorRule;
            set => _judgementColorRule = value;
        }

        private ColorAssessmentRule _colorAssessmentRule;

        public ColorAssessmentRule ColorAssessmentRule
        {
            get => _colorAssessmentRule;
            set => _colorAssessmentRule = value;
        }
        
        private SignalColorIndexRule _signalColorIndexRule;
        
        public SignalColorIndexRule SignalColorIndexRule
        {
            get => _signalColorIndexRule;
            set => _signalColorIndexRule = value;
        }

        /// <summary>
        /// Defaults: total judgement by visual judgement and tolerance, with new default instances
        /// of the other three rules.
        /// </summary>
        public JudgementSettings()
        {
            TotalJudgementRule = TotalJudgementJudge.TotalJudgementRule.JudgeByVisualJudgementAndTolerance;
            JudgementColorRule = new JudgementColorJudge();
            ColorAssessmentRule = new ColorAssessmentRule();
            SignalColorIndexRule = new SignalColorIndexRule();
        }

        /// <summary>
        /// A null colorJudgementRule is replaced by a default instance, so the property is set
        /// after construction.
        /// </summary>
        public JudgementSettings(TotalJudgementJudge.TotalJudgementRule totalJudgementRule,
            JudgementColorJudge colorJudgementRule)
        {
            TotalJudgementRule = totalJudgementRule;

            JudgementColorRule = colorJudgementRule;
            if (JudgementColorRule == null) JudgementColorRule = new JudgementColorJudge();

            // In a new object ColorAssessmentRule and SignalColorIndexRule are still null at this
            // point, so these checks always create defaults; this is how version 1 data gets them.
            if (ColorAssessmentRule == null) ColorAssessmentRule = new ColorAssessmentRule();
            
            if (SignalColorIndexRule == null) SignalColorIndexRule = new SignalColorIndexRule();
        }

        public JudgementSettings(TotalJudgementJudge.TotalJudgementRule totalJudgementRule,
            JudgementColorJudge colorJudgementRule, ColorAssessmentRule colorAssessmentRule)
        {
            TotalJudgementRule = totalJudgementRule;

            JudgementColorRule = colorJudgementRule;
            if (JudgementColorRule == null) JudgementColorRule = new JudgementColorJudge();

            ColorAssessmentRule = colorAssessmentRule;
            if (ColorAssessmentRule == null) ColorAssessmentRule = new ColorAssessmentRule();
            
            // Version 2 data carries no index rule, so this check always supplies a default.
            if (SignalColorIndexRule == null) SignalColorIndexRule = new SignalColorIndexRule();
        }

        public JudgementSettings(TotalJudgementJudge.TotalJudgementRule totalJudgementRule,
            JudgementColorJudge colorJudgementRule, ColorAssessmentRule colorAssessmentRule, SignalColorIndexRule signalColorIndexRule)
        {
            TotalJudgementRule = totalJudgementRule;

            JudgementColorRule = colorJudgementRule;
            if (JudgementColorRule == null) JudgementColorRule = new JudgementColorJudge();

            ColorAssessmentRule = colorAssessmentRule;
            if (ColorAssessmentRule == null) ColorAssessmentRule = new ColorAssessmentRule();
            
            SignalColorIndexRule = signalColorIndexRule;
            if (SignalColorIndexRule == null) SignalColorIndexRule = new SignalColorIndexRule();
        }
        
        /// <summary>
        /// Changes only the total rule; the other three rule objects stay as they are.
        /// </summary>
        public void Update(TotalJudgementJudge.TotalJudgementRule totalJudgementRule)
        {
            TotalJudgementRule = totalJudgementRule;
        }

        private static JudgementSettings FromDTO_V1(IJudgementSettingsDTO dto)
        {
            // The as-cast yields null when the DTO's concrete type does not match its Version, and
            // that case is rejected as invalid read data.
            var d = dto as JudgementSettingsDTO_V1;
            if (d == null) throw new InvalidReadDataApplicationException(nameof(dto), "");

            return new JudgementSettings(d.TotalJudgementRule, d.JudgementColorRule);
        }
        
        private static JudgementSettings FromDTO_V2(IJudgementSettingsDTO dto)
        {
            var d = dto as JudgementSettingsDTO_V2;
            if (d == null) throw new InvalidReadDataApplicationException(nameof(dto), "");

            return new JudgementSettings(d.TotalJudgementRule, d.JudgementColorRule, d.ColorAssessmentRule);
        }
        
        private static JudgementSettings FromDTO_V3(IJudgementSettingsDTO dto)
        {
            var d = dto as JudgementSettingsDTO_V3;
            if (d == null) throw new InvalidReadDataApplicationException(nameof(dto), "");

            return new JudgementSettings(d.TotalJudgementRule, d.JudgementColorRule, d.ColorAssessmentRule, d.SignalColorIndexRule);
        }
        
        private static JudgementSettings FromDTO_V4(IJudgementSettingsDTO dto)
        {
            var d = dto as JudgementSettingsDTO_V4;
            if (d == null) throw new InvalidReadDataApplicationException(nameof(dto), "");

            // Version 4 stores the index rule as its own DTO, so it is rebuilt through
            // SignalColorIndexRule.FromDTO; version 3 supplied the rule object directly.
            return new JudgementSettings(d.TotalJudgementRule, d.JudgementColorRule, d.ColorAssessmentRule, SignalColorIndexRule.FromDTO(d.SignalColorIndexRule));
        }

        public IJudgementSettingsDTO ToDTO()
        {
            // Always version 4, matching FromDTO_V4, with the index rule converted to its DTO
            // form.
            return new JudgementSettingsDTO_V4(TotalJudgementRule, JudgementColorRule, ColorAssessmentRule, SignalColorIndexRule.ToDTO());
        }
    }
}
