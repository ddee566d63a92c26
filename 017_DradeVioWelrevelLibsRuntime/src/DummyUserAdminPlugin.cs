/*
 * Answers the user admin plugin interface with fixed values: the super user captured in the
 * constructor, plugin ID 0, always available, and a name looked up through globalization on each
 * read.
 */
namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// ユーザ管理プラグインのダミー
    /// </summary>
    internal class DummyUserAdminPlugin : IWelrevelUserAdminPlugin
    {
        /// <summary>
        /// スーパーユーザ
        /// </summary>
        private DradeVio.Welrevel.Libs.Core.IWelrevelUser _currentUser;

        public DummyUserAdminPlugin()
        {
            this._currentUser = DradeVio.Welrevel.Libs.Core.AnonymousUser.SuperUser;
        }

        public DradeVio.Welrevel.Libs.Core.IWelrevelUser CurrentUser => this._currentUser;

        /// <summary>
        /// No window factory is offered; this always returns null, so callers must handle that.
        /// </summary>
        public IWelrevelUserAdminWindowFactory WindowFactory => null;

        public int PluginId => 0;

        public string PluginName => DradeVio.Welrevel.Libs.Infrastructure.TheGlobalization.Default.T("DummyUserAdminPlugin_Message_1");

        /// <summary>
        /// 有効なプラグインか
        /// </summary>
        public bool Available => true;

        /// <summary>
        /// The setter discards whatever licence service is assigned.
        /// </summary>
        public ILicenseService LicenceService { set { } }
    }
}
