using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// InformationDisplayItemisplayItem settings interface
    /// </summary>
    public interface ICanvasItemInformationDisplayItemSettings
    {
        /// <summary>
        /// Get InformationDisplayItem.
        /// </summary>
        InformationDisplayItem GetInformationDisplayItem();

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, SessionInfo sessionInfo);
    }
}
