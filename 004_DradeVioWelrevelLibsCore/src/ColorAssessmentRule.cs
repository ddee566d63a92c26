/*
 * Holds a set of display styles for color-evaluation labels, each made of a foreground color, a
 * background color and a display text. There are twelve categories: two for lightness, two for
 * saturation, four for hue, and two each for a* and b*. The constructor runs InitailizeSettings,
 * so every new instance starts with the same defaults. Calling InitailizeSettings again later
 * overwrites every property, including any values a caller has changed.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ColorAssessmentRule
    {
        /// <summary>
        /// Defaults to true in InitailizeSettings; nothing in this class reads it.
        /// </summary>
        public bool IsShowEvaluationTextOnly { get; set; }

        /// <summary>
        /// Colors are stored as "#RRGGBB" hex strings. For example, "#ededed" is red, green and
        /// blue each 0xED (237), a light gray. Nothing here checks the format, so any string a
        /// caller assigns is kept as is.
        /// </summary>
        public string ColorCode_LightnessEvaluationBright_ForeGround { get; set; }
        public string ColorCode_LightnessEvaluationBright_BackGround { get; set; }
        public string ColorCode_LightnessEvaluationBright_DisplayText { get; set; }

        /// <summary>
        /// Dark reuses Bright's light gray background but defaults to a white foreground, while
        /// Bright uses a black one.
        /// </summary>
        public string ColorCode_LightnessEvaluationDark_ForeGround { get; set; }
        public string ColorCode_LightnessEvaluationDark_BackGround { get; set; }
        public string ColorCode_LightnessEvaluationDark_DisplayText { get; set; }

        /// <summary>
        /// Saturation mirrors lightness: LessSaturated defaults to black text and MoreSaturated to
        /// white text, both on "#ededed".
        /// </summary>
        public string ColorCode_SaturationEvaluationLessSaturated_ForeGround { get; set; }
        public string ColorCode_SaturationEvaluationLessSaturated_BackGround { get; set; }
        public string ColorCode_SaturationEvaluationLessSaturated_DisplayText { get; set; }

        public string ColorCode_SaturationEvaluationMoreSaturated_ForeGround { get; set; }
        public string ColorCode_SaturationEvaluationMoreSaturated_BackGround { get; set; }
        public string ColorCode_SaturationEvaluationMoreSaturated_DisplayText { get; set; }

        /// <summary>
        /// Each hue category defaults to the pure primary in its name. For example, red is
        /// "#ff0000" (255, 0, 0) and yellow is "#ffff00" (255, 255, 0).
        /// </summary>
        public string ColorCode_HueEvaluatingByRed_ForeGround { get; set; }
        public string ColorCode_HueEvaluatingByRed_BackGround { get; set; }
        public string ColorCode_HueEvaluatingByRed_DisplayText { get; set; }

        public string ColorCode_HueEvaluatingByYellow_ForeGround { get; set; }
        public string ColorCode_HueEvaluatingByYellow_BackGround { get; set; }
        public string ColorCode_HueEvaluatingByYellow_DisplayText { get; set; }

        public string ColorCode_HueEvaluatingByGreen_ForeGround { get; set; }
        public string ColorCode_HueEvaluatingByGreen_BackGround { get; set; }
        public string ColorCode_HueEvaluatingByGreen_DisplayText { get; set; }

        public string ColorCode_HueEvaluatingByBlue_ForeGround { get; set; }
        public string ColorCode_HueEvaluatingByBlue_BackGround { get; set; }
        public string ColorCode_HueEvaluatingByBlue_DisplayText { get; set; }

        /// <summary>
        /// The a* pair covers the red and green ends and the b* pair covers the yellow and blue
        /// ends, reusing the same primary colors as the hue categories.
        /// </summary>
        public string ColorCode_AStarEvaluatingRed_ForeGround { get; set; }
        public string ColorCode_AStarEvaluatingRed_BackGround { get; set; }
        public string ColorCode_AStarEvaluatingRed_DisplayText { get; set; }

        public string ColorCode_AStarEvaluatingGreen_ForeGround { get; set; }
        public string ColorCode_AStarEvaluatingGreen_BackGround { get; set; }
        public string ColorCode_AStarEvaluatingGreen_DisplayText { get; set; }

        public string ColorCode_BStarEvaluatingYellow_ForeGround { get; set; }
        public string ColorCode_BStarEvaluatingYellow_BackGround { get; set; }
        public string ColorCode_BStarEvaluatingYellow_DisplayText { get; set; }

        public string ColorCode_BStarEvaluatingBlue_ForeGround { get; set; }
        public string ColorCode_BStarEvaluatingBlue_BackGround { get; set; }
        public string ColorCode_BStarEvaluatingBlue_DisplayText { get; set; }

        /// <summary>
        /// Property values are ready as soon as construction finishes.
        /// </summary>
        public ColorAssessmentRule()
        {
            InitailizeSettings();
        }

        /// <summary>
        /// Colors are set first and display texts last. Each group of three properties is filled
        /// apart, so adding a category means setting its foreground, background and text here.
        /// </summary>
        public void InitailizeSettings()
        {
            // This is the only non-color default.
            IsShowEvaluationTextOnly = true;

            // The background for every category is "#ededed", so changing the shared background
            // means editing all twelve lines.
            ColorCode_LightnessEvaluationBright_ForeGround = "#000000";
            ColorCode_LightnessEvaluationBright_BackGround = "#ededed";
            ColorCode_LightnessEvaluationDark_ForeGround = "#FFFFFF";
            ColorCode_LightnessEvaluationDark_BackGround = "#ededed";

            ColorCode_SaturationEvaluationLessSaturated_ForeGround = "#000000";
            ColorCode_SaturationEvaluationLessSaturated_BackGround = "#ededed";
            ColorCode_SaturationEvaluationMoreSaturated_ForeGround = "#FFFFFF";
            ColorCode_SaturationEvaluationMoreSaturated_BackGround = "#ededed";

            // Hue foregrounds match the category name, so red text appears on a light gray
            // background.
            ColorCode_HueEvaluatingByRed_ForeGround = "#ff0000";
            ColorCode_HueEvaluatingByRed_BackGround = "#ededed";
            ColorCode_HueEvaluatingByYellow_ForeGround = "#ffff00";
            ColorCode_HueEvaluatingByYellow_BackGround = "#ededed";
            ColorCode_HueEvaluatingByGreen_ForeGround = "#00ff00";
            ColorCode_HueEvaluatingByGreen_BackGround = "#ededed";
            ColorCode_HueEvaluatingByBlue_ForeGround = "#0000ff";
            ColorCode_HueEvaluatingByBlue_BackGround = "#ededed";

            // These a* colors repeat the hue red and green values exactly.
            ColorCode_AStarEvaluatingRed_ForeGround = "#ff0000";
            ColorCode_AStarEvaluatingRed_BackGround = "#ededed";
            ColorCode_AStarEvaluatingGreen_ForeGround = "#00ff00";
            ColorCode_AStarEvaluatingGreen_BackGround = "#ededed";

            ColorCode_BStarEvaluatingYellow_ForeGround = "#ffff00";
            ColorCode_BStarEvaluatingYellow_BackGround = "#ededed";
            ColorCode_BStarEvaluatingBlue_ForeGround = "#0000ff";
            ColorCode_BStarEvaluatingBlue_BackGround = "#ededed";

            // Each display text is the string returned by TheGlobalization.Default.T for a fixed
            // key at the moment this runs. Later changes on that object do not reach these
            // properties unless InitailizeSettings is called again.
            ColorCode_LightnessEvaluationBright_DisplayText = TheGlobalization.Default.T("LIGHTNESS_EVALUATING_BRIGHT");
            ColorCode_LightnessEvaluationDark_DisplayText = TheGlobalization.Default.T("LIGHTNESS_EVALUATING_DARK");
            ColorCode_SaturationEvaluationLessSaturated_DisplayText = TheGlobalization.Default.T("SATURATION_EVALUATING_LESSSATURATED");
            ColorCode_SaturationEvaluationMoreSaturated_DisplayText = TheGlobalization.Default.T("SATURATION_EVALUATING_MORESATURATED");
            ColorCode_HueEvaluatingByRed_DisplayText = TheGlobalization.Default.T("HUE_EVALUATING_BYRED");
            ColorCode_HueEvaluatingByYellow_DisplayText = TheGlobalization.Default.T("HUE_EVALUATING_BYYELLOW");
            ColorCode_HueEvaluatingByGreen_DisplayText = TheGlobalization.Default.T("HUE_EVALUATING_BYGREEN");
            ColorCode_HueEvaluatingByBlue_DisplayText = TheGlobalization.Default.T("HUE_EVALUATING_BYBLUE");
            // The a* and b* keys contain the "*" character and follow the same
            // "..._EVALUATING_BY..." pattern as the hue keys.
            ColorCode_AStarEvaluatingRed_DisplayText = TheGlobalization.Default.T("A*_EVALUATING_BYRED");
            ColorCode_AStarEvaluatingGreen_DisplayText = TheGlobalization.Default.T("A*_EVALUATING_BYGREEN");
            ColorCode_BStarEvaluatingYellow_DisplayText = TheGlobalization.Default.T("B*_EVALUATING_BYYELLOW");
            ColorCode_BStarEvaluatingBlue_DisplayText = TheGlobalization.Default.T("B*_EVALUATING_BYBLUE");
        }
    }
}
