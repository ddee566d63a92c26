/*
 * Maps a value to one of six category labels using the descending strict thresholds 55, 41, 28, 10
 * and −30. A value exactly on a threshold falls to the lower label, so 41 gives "中間", and NaN
 * reaches the last branch.
 */
namespace DradeVio.Welrevel.Libs.Core.Calculation
{
    public class ITAConverter
    {
        public static string ConvertToCategory(double ita)
        {
            var category = "-";

            if (ita > 55)
            {
                category = "白人";
            }
            else if (ita > 41)
            {
                category = "淡色";
            }
            else if (ita > 28)
            {
                category = "中間";
            }
            else if (ita > 10)
            {
                category = "小麦色";
            }
            else if (ita > -30)
            {
                category = "褐色";
            }
            else
            {
                category = "黒人";
            }

            return category;
        }
    }
}
