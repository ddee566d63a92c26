/*
 * Carries group judgement settings for Json.NET: the three members of version 2 plus a
 * SignalColorIndexRule object, each with a JSON name and a plain getter and setter. The
 * constructor sets Version to 3, and Version is JSON-ignored, so it reflects which class was built
 * rather than anything in the JSON. Nothing checks or links the four rule values; they are held
 * exactly as passed or as assigned later.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// グループ判定基準（指標を分かり易く表示する設定を追加した版（PP-6000再生成機能対応前。JudgementSettingsDTOにConvert可能））
    /// </summary>
    [JsonObject("JudgementSettings")]
    public class JudgementSettingsDTO_V3 : IJudgementSettingsDTO
    {
        private TotalJudgementJudge.TotalJudgementRule _totalJudgementRule;
        private JudgementColorJudge _judgementColorRule;
        private ColorAssessmentRule _colorAssessmentRule;
        private SignalColorIndexRule _signalColorIndexRule;

        private int _version;

        /// <summary>
        /// With no arguments, the instance gets PrioritizeVisualJudgement, then null for the
        /// colour, colour-assessment and signal-colour-index rules, and Version 3.
        /// </summary>
        public JudgementSettingsDTO_V3() : this(TotalJudgementJudge.TotalJudgementRule.PrioritizeVisualJudgement, null, null, null) { }

        /// <summary>
        /// Takes the rules in the same order as the JSON members and assigns them in that order
        /// before fixing Version. Each assignment only stores a field, so reordering them changes
        /// nothing.
        /// </summary>
        public JudgementSettingsDTO_V3(
            TotalJudgementJudge.TotalJudgementRule totalJudgementRule,
            JudgementColorJudge judgementColorRule,
            ColorAssessmentRule colorAssessmentRule,
            SignalColorIndexRule signalColorIndexRule)
        {
            this.TotalJudgementRule = totalJudgementRule;
            this.JudgementColorRule = judgementColorRule;
            this.ColorAssessmentRule = colorAssessmentRule;
            this.SignalColorIndexRule = signalColorIndexRule;

            this.Version = 3;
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
        /// Typed here as the SignalColorIndexRule class, whereas version 4 holds the same JSON
        /// member as an interface type.
        /// </summary>
        [JsonProperty("SignalColorIndexRule")]
        public SignalColorIndexRule SignalColorIndexRule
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
