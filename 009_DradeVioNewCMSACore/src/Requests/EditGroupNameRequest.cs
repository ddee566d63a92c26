/*
 * Holds a group name that stays writable, so a handler can replace it, and an IsCompleted flag
 * that starts false.
 */
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class EditGroupNameRequest : IWelrevelRequest
    {
        public EditGroupNameRequest(string groupName)
        {
            IsCompleted = false;
            GroupName = groupName;
        }

        public string GroupName { get; set; }
        public bool IsCompleted { get; set; }

    }
}
