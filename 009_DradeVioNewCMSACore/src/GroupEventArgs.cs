using System;

namespace DradeVio.NewCMSA.Core
{
    /// <summary>
    /// Carries the group that raised a group operation.
    /// </summary>
    public class GroupEventArgs : EventArgs
    {
        public GroupEventArgs(GroupItem groupItem)
        {
            GroupItem = groupItem;
        }

        public GroupItem GroupItem { get; }
    }
}
