using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// GroupSettings interface
    /// </summary>
    public interface ICanvasItemGroupSettings
    {
        /// <summary>
        /// Get group setting.
        /// </summary>
        IReadOnlyDictionary<GroupTrait, bool> GetGroupSetting();

        /// <summary>
        /// UpdateData
        ///data base has new data
        /// </summary>
        void UpdateGroupList(IReadOnlyDictionary<GroupTrait, bool> groupSetting);

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, Libs.Runtime.SessionInfo sessionInfo);

        /// <summary>
        /// Update
        /// </summary>
        /// <param name="dataTree">This parameter input sample data.</param>
        void UpdateData(DataTree dataTree, IReadOnlyDictionary<GroupTrait, bool> groupSetting, JudgementSettings judgementSettings, Libs.Runtime.SessionInfo sessionInfo);
    }
}
