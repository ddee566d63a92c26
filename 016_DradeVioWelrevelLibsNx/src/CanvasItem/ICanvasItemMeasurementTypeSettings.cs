using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// MeasurementType settings interface
    /// </summary>
    public interface ICanvasItemMeasurementTypeSettings
    {
        /// <summary>
        /// Get MeasurementType.
        /// </summary>
        MeasurementType GetMeasurementType();

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, SessionInfo sessionInfo);
    }
}
