/*
 * A plugin that exposes the current user and a user-admin window factory.
 */
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Runtime
{
    public interface IWelrevelUserAdminPlugin : IPlugin
    {
        IWelrevelUser CurrentUser { get; }

        IWelrevelUserAdminWindowFactory WindowFactory { get; }
    }
}
