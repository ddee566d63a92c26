/*
 * Carries group judgement settings for Json.NET under the same JSON object id and four member
 * names as version 3, but holds SignalColorIndexRule as ISignalColorIndexRuleDTO rather than a
 * concrete class. Unlike versions 1 to 3 it has no parameterless constructor, so every instance is
 * built by passing all four rules, after which Version is set to 4. Version stays settable but
 * excluded from JSON.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// グループ判定基準（指標を分かり易く表示する設定を追加した版（PP-6000再生成機能対応前。JudgementSettingsDTOにConvert可能））
    /// </summary>
    [JsonObject("JudgementSettings")]
    public class JudgementSettingsDTO_V4 : IJudgementSettingsDTO
    {
        private TotalJudgementJudge.TotalJudgementRule _totalJudgementRule;
        private JudgementColorJudge _judgementColorRule;
        private ColorAssessmentRule _colorAssessmentRule;
        private ISignalColorIndexRuleDTO _signalColorIndexRule;

        private int _version;


        /// <summary>
        /// The only constructor. Its setters store the arguments unchanged, so null passed for any
        /// of the three reference-type rules is kept.
        /// </summary>
        public JudgementSettingsDTO_V4(
            TotalJudgementJudge.TotalJudgementRule totalJudgementRule,
            JudgementColorJudge judgementColorRule,
            ColorAssessmentRule colorAssessmentRule,
            ISignalColorIndexRuleDTO signalColorIndexRule)
        {
            this.TotalJudgementRule = totalJudgementRule;
            this.JudgementColorRule = judgementColorRule;
            this.ColorAssessmentRule = colorAssessmentRule;
            this.SignalColorIndexRule = signalColorIndexRule;

            this.Version = 4;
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

        /// <summary>
        /// Because the member is an interface, any implementing object can be stored here, and
        /// Json.NET writes it using that object's runtime type.
        /// </summary>
        [JsonProperty("SignalColorIndexRule")]
        public ISignalColorIndexRuleDTO SignalColorIndexRule
        {
            get
            {
                return _signalColorIndexRule;
            }

            set
            {
                _signalColorIndexRule = value;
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
