/*
 * Turns a colour-difference text into an assessment category and a chart resource ID, and keeps
 * the full text and its leading number. The constructor tests the text for fixed markers in a set
 * order, and the first match wins. For the bare "Chroma" and "Hue" texts, isAstarOrBstar chooses
 * between the one-sided "Less…" categories and the two-sided "…/Less…" ones. If no test matches,
 * ColorAssess keeps the enum's default value and IDS stays null. Judgement is always
 * NotApplicable, and Accept hands the object to the visitor.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class ColorAssessmentEvaluationResult : IEvaluationResult
    {
        private readonly ColorAssessmentEnum _ColorAssess;
        private readonly string _IDS;
        private readonly string _value;
        private readonly string _totalValue;
        public ColorAssessmentEvaluationResult(string s, bool isAstarOrBstar)
        {
            _totalValue = s;
            // The first space-separated token becomes Value only when there are at least two
            // tokens. For example, "1.25 L+" gives Value "1.25", while a single token such as "L+"
            // leaves Value null.
            string[] ss = s.ToString().Split(' ');
            if (ss.Length > 1)
            {
                _value = ss[0];
            }
            /// <summary>
            /// Lighter
            /// </summary>
            if (s.Contains("L+"))
            {
                // The branches are tested top to bottom. A text that holds both "L+" and "CWC+" is
                // therefore classed Lighter, and later markers are never checked.
                _ColorAssess = ColorAssessmentEnum.Lighter;
                _IDS = "IDS_CHART_LIGHTER";
            }
            /// <summary>
            /// Darker
            /// </summary>
            else if (s.Contains("L-"))
            {
                _ColorAssess = ColorAssessmentEnum.Darker;
                _IDS = "IDS_CHART_DARKER";
            }
            /// <summary>
            /// LessSaturated
            /// </summary>
            else if (s.Contains("CWC+"))
            {
                _ColorAssess = ColorAssessmentEnum.LessSaturated;
                _IDS = "IDS_CHART_LESS_SATURATED";
            }
            /// <summary>
            /// MoreSaturated
            /// </summary>
            else if (s.Contains("CWC-"))
            {
                _ColorAssess = ColorAssessmentEnum.MoreSaturated;
                _IDS = "IDS_CHART_MORE_SATURATED";
            }
            /// <summary>
            /// RedderLessRed
            /// </summary>
            else if (s.Contains("H)+") && !s.Contains("(-H)+"))
            {
                // "H)+" is also a substring of "(-H)+", so that form is excluded here and falls
                // through to the GreenerLessGreen branch below.
                _ColorAssess = ColorAssessmentEnum.RedderLessRed;
                _IDS = "IDS_CHART_RLESSR";
            }
            /// <summary>
            /// GreenerLessGreen
            /// </summary>
            else if (s.Contains("(-H)+"))
            {
                _ColorAssess = ColorAssessmentEnum.GreenerLessGreen;
                _IDS = "IDS_CHART_GLESSG";
            }
            /// <summary>
            /// YellowerLessYellow
            /// </summary>
            else if (s.Contains("(-H)-"))
            {
                // "(-H)-" must be tested before the broader "H)-" test below, or BluerLessBlue
                // would take it.
                _ColorAssess = ColorAssessmentEnum.YellowerLessYellow;
                _IDS = "IDS_CHART_YLESSY";
            }
            /// <summary>
            /// BluerLessBlue
            /// </summary>
            else if (s.Contains("H)-"))
            {
                // Only "H)-" texts that do not contain "(-H)-" reach this branch, because the
                // previous test takes those.
                _ColorAssess = ColorAssessmentEnum.BluerLessBlue;
                _IDS = "IDS_CHART_BLESSB";
            }
            else if (s.Contains("-a*)+"))
            {
                _ColorAssess = ColorAssessmentEnum.LessRed;
                _IDS = "IDS_CHART_LRED";
            }
            else if (s.Contains("+a*)+"))
            {
                _ColorAssess = ColorAssessmentEnum.LessGreen;
                _IDS = "IDS_CHART_LGREEN";
            }
            else if (s.Contains("+b*)-"))
            {
                _ColorAssess = ColorAssessmentEnum.LessYellow;
                _IDS = "IDS_CHART_LYELLOW";
            }
            else if (s.Contains("-b*)-"))
            {
                _ColorAssess = ColorAssessmentEnum.LessBlue;
                _IDS = "IDS_CHART_LBLUE";
            }
            else if (s.Contains("Chroma") && !s.Contains("-"))
            {
                // Contains("-") looks at the whole text, so a minus sign anywhere, including in a
                // negative number, sends it to the next branch. With isAstarOrBstar true this
                // gives LessYellow, otherwise YellowerLessYellow.
                _ColorAssess = isAstarOrBstar ? ColorAssessmentEnum.LessYellow : ColorAssessmentEnum.YellowerLessYellow;
                _IDS = isAstarOrBstar ? "IDS_CHART_LYELLOW" : "IDS_CHART_YLESSY";
            }
            else if (s.Contains("Chroma") && s.Contains("-"))
            {
                // Same minus rule as above: isAstarOrBstar true gives LessBlue, false gives
                // BluerLessBlue.
                _ColorAssess = isAstarOrBstar ? ColorAssessmentEnum.LessBlue : ColorAssessmentEnum.BluerLessBlue;
                _IDS = isAstarOrBstar ? "IDS_CHART_LBLUE" : "IDS_CHART_BLESSB";
            }
            else if (s.Contains("Hue") && s.Contains("-"))
            {
                // A "Hue" text with any minus sign gives LessGreen when isAstarOrBstar is true,
                // otherwise GreenerLessGreen.
                _ColorAssess = isAstarOrBstar ? ColorAssessmentEnum.LessGreen : ColorAssessmentEnum.GreenerLessGreen;
                _IDS = isAstarOrBstar ? "IDS_CHART_LGREEN" : "IDS_CHART_GLESSG";
            }
            else if (s.Contains("Hue") && !s.Contains("-"))
            {
                _ColorAssess = isAstarOrBstar ? ColorAssessmentEnum.LessRed : ColorAssessmentEnum.RedderLessRed;
                _IDS = isAstarOrBstar ? "IDS_CHART_LRED" : "IDS_CHART_RLESSR";
            }
            /// <summary>
            /// Same Color
            /// </summary>
            else if (s.Contains("0.0"))
            {
                // This is a plain substring test that runs only after every marker test has
                // failed, so "0.0 L+" is classed Lighter, not SameColor.
                _ColorAssess = ColorAssessmentEnum.SameColor;
                _IDS = "IDS_CHART_SAME_COLOR";
            }
        }

        public ColorAssessmentEnum ColorAssess
        {
            get { return _ColorAssess; }
        }

        public string IDS
        {
            get { return _IDS; }
        }

        /// <summary>
        /// Holds the leading token from the constructor, or null when the text had no space.
        /// </summary>
        public string Value
        {
            get { return _value;}
        }

        /// <summary>
        /// Holds the unmodified constructor argument.
        /// </summary>
        public string TotalValue
        {
            get { return _totalValue; }
        }

        #region IEvaluationResult
        public Judgement Judgement
        {
            get
            {
                return Judgement.NotApplicable;
            }
        }

        public void Accept(IEvaluationResultVisitor visitor)
        {
            visitor.Visit(this);
        }
        #endregion
    }
}
