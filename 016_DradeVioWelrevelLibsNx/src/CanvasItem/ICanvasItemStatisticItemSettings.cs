using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// StatisticItem settings interface
    /// </summary>
    public interface ICanvasItemStatisticItemSettings
    {
        /// <summary>
        /// Get StatisticItem.
        /// </summary>
        StatisticItem GetStatisticItem();

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, SessionInfo sessionInfo);
    }
}
