using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Runtime;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// MultiObservationCondition settings interface
    /// </summary>
    public interface ICanvasItemMultiObservationConditionSettings
    {
        /// <summary>
        /// Get observation condition.
        /// </summary>
        IReadOnlyList<MultiObservationConditionItem> GetObservationCondition();

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        /// <param name="observationCondition">Observation condition.</param>
        void UpdateData(DataTree dataTree, IReadOnlyList<ObservationConditionItem> observationCondition, SessionInfo sessionInfo);

        /// <summary>
        /// UpdateData
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        /// <param name="observationCondition">Observation condition of list.</param>
        void UpdateData(DataTree dataTree, IReadOnlyList<MultiObservationConditionItem> observationCondition, SessionInfo sessionInfo);
    }
}
