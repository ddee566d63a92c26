using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ImageObjectItem settings interface
    /// </summary>
    public interface ICanvasItemImageObjectItemSettings
    {
        /// <summary>
        /// Get imageObjectItem.
        /// </summary>
        ImageObjectItem GetImageObjectItem();

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data</param>
        void UpdateData(DataTree dataTree, SessionInfo sessionInfo);
    }
}
