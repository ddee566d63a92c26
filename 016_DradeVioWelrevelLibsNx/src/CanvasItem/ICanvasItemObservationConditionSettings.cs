using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// ObservationCondition settings interface
    /// </summary>
    public interface ICanvasItemObservationConditionSettings
    {
        /// <summary>
        /// Get observation condition.
        /// </summary>
        ObservationConditionItem GetObservationCondition();

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, SessionInfo sessionInfo);

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, ObservationConditionItem observationCondition, SessionInfo sessionInfo);
    }
}
