/*
 * Carries group judgement settings for Json.NET, keeping the two members of version 1 and adding a
 * ColorAssessmentRule object under its own JSON name. Both constructors end by setting Version to
 * 2, which is public to set but excluded from JSON. The three rule values are stored by plain
 * setters with no validation.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// グループ判定基準（判定色を判定ルールの列挙体に変更したバージョン（PP-6000再生成機能対応前。JudgementSettingsDTOにConvert可能））
    /// </summary>
    [JsonObject("JudgementSettings")]
    public class JudgementSettingsDTO_V2 : IJudgementSettingsDTO
    {
        private TotalJudgementJudge.TotalJudgementRule _totalJudgementRule;
        private JudgementColorJudge _judgementColorRule;
        private ColorAssessmentRule _colorAssessmentRule;

        private int _version;

        /// <summary>
        /// Chains to the full constructor, so a default instance holds PrioritizeVisualJudgement,
        /// null for both JudgementColorRule and ColorAssessmentRule, and Version 2; code reading a
        /// default instance has to allow for those two nulls.
        /// </summary>
        public JudgementSettingsDTO_V2() : this(TotalJudgementJudge.TotalJudgementRule.PrioritizeVisualJudgement, null, null) { }

        public JudgementSettingsDTO_V2(TotalJudgementJudge.TotalJudgementRule totalJudgementRule, JudgementColorJudge judgementColorRule, ColorAssessmentRule colorAssessmentRule)
        {
            this.TotalJudgementRule = totalJudgementRule;
            this.JudgementColorRule = judgementColorRule;
            this.ColorAssessmentRule = colorAssessmentRule;

            this.Version = 2;
        }

        [JsonProperty("TotalJudgementRule")]
        public TotalJudgementJudge.TotalJudgementRule TotalJudgementRule
        {
            get
            {
                return _totalJudgementRule;
            }

            set
            {
                _totalJudgementRule = value;
            }
        }

        [JsonProperty("JudgementColorRule")]
        public JudgementColorJudge JudgementColorRule
        {
            get
            {
                return _judgementColorRule;
            }

            set
            {
                _judgementColorRule = value;
            }
        }

        /// <summary>
        /// Added alongside JudgementColorRule, which is still kept, so both remain separate JSON
        /// members with independent values.
        /// </summary>
        [JsonProperty("ColorAssessmentRule")]
        public ColorAssessmentRule ColorAssessmentRule
        {
            get
            {
                return _colorAssessmentRule;
            }

            set
            {
                _colorAssessmentRule = value;
            }
        }

        [JsonIgnore]
        public int Version
        {
            get
            {
                return _version;
            }

            set
            {
                _version = value;
            }
        }
    }
}
