/*
 * Lists the possible color assessment outcomes, each with a fixed integer from 0 to 21, so a
 * stored number always maps to the same member.
 */
namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>
    /// 色評価
    /// </summary>
    public enum ColorAssessmentEnum
    {
        /// <summary>
        /// Values are explicit, so reordering members keeps their numbers unchanged.
        /// </summary>
        Lighter = 0,
        Darker = 1,
        LessSaturated = 2,
        MoreSaturated = 3,
        Redder = 4,
        Yellower = 5,
        Greener = 6,
        Bluer = 7,
        LessRed = 8,
        LessGreen = 9,
        LessYellow = 10,
        LessBlue = 11,
        MoreRed = 12,
        MoreGreen = 13,
        MoreYellow = 14,
        MoreBlue = 15,
        RedderLessRed = 16,
        GreenerLessGreen = 17,
        YellowerLessYellow = 18,
        BluerLessBlue = 19,
        SameColor = 20,
        /// <summary>No assessment; no native counterpart.</summary>
        None = 21,
    }
}
