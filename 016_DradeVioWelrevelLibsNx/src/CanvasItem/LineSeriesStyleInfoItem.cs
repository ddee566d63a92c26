/*
 * Pairs a GroupTrait with the LineSeriesStyleInfo for that group. LineSeriesStyleInfoCollection
 * uses the GroupTrait as the item's key.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class LineSeriesStyleInfoItem
    {
        public GroupTrait GroupTrait { get; set; }

        public LineSeriesStyleInfo LineSeriesStyleInfo { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public LineSeriesStyleInfoItem(GroupTrait groupTrait, LineSeriesStyleInfo lineSeriesStyleInfo)
        {
            GroupTrait = groupTrait;
            LineSeriesStyleInfo = lineSeriesStyleInfo;
        }


    }
}
