using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// NumericItem settings interface
    /// </summary>
    public interface ICanvasItemNumericItemSetting
    {
        /// <summary>
        /// Get NumericItem.
        /// </summary>
        NumericItem GetNumericItem();

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, SessionInfo sessionInfo);
    }
}
