/*
 * Pairs a GroupTrait with the MarkerLineSeriesStyleInfo for that group. Both properties are
 * settable after construction and are stored as given.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class MarkerLineSeriesStyleInfoItem
    {
        public GroupTrait GroupTrait { get; set; }

        public MarkerLineSeriesStyleInfo MarkerSeriesStyleInfo { get; set; } 


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MarkerLineSeriesStyleInfoItem(GroupTrait groupTrait, MarkerLineSeriesStyleInfo markerSeriesStyleInfo)
        {
            GroupTrait = groupTrait;
            MarkerSeriesStyleInfo = markerSeriesStyleInfo;
        }
    }
}
