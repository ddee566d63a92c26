/*
 * Carries group judgement settings for Json.NET: a total-judgement rule enum and a
 * JudgementColorJudge object are written as JSON members, while Version is settable but
 * JSON-ignored. The parameterless constructor chains to the two-argument one with
 * PrioritizeVisualJudgement and null. As a result, new JudgementSettingsDTO_V1() yields that rule,
 * a null colour rule and Version 1.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// グループ判定基準（Libs化直前のVersion。PP-6000再生成機能対応前。JudgementSettingsDTOにConvert可能（全力））
    /// </summary>
    [JsonObject("JudgementSettings")]
    public class JudgementSettingsDTO_V1 : IJudgementSettingsDTO
    {
        private TotalJudgementJudge.TotalJudgementRule _totalJudgementRule;
        private JudgementColorJudge _judgementColorRule;

        private int _version;

        public JudgementSettingsDTO_V1() : this(TotalJudgementJudge.TotalJudgementRule.PrioritizeVisualJudgement, null) { }

        public JudgementSettingsDTO_V1(TotalJudgementJudge.TotalJudgementRule totalJudgementRule, JudgementColorJudge judgementColorRule)
        {
            this.TotalJudgementRule = totalJudgementRule;
            this.JudgementColorRule = judgementColorRule;

            // Assigned after the rule properties. Because the setter is public, callers can still
            // change it later, but Json.NET never reads it from JSON.
            this.Version = 1;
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
