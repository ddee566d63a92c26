using System.Runtime.CompilerServices;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// セッション情報。ユーザ情報とライセンス情報を持つ。
    /// </summary>
    public class SessionInfo : IFeatureFilter
    {
        /// <summary>
        /// ユーザ情報
        /// </summary>
        private IWelrevelUser _user;

        /// <summary>
        /// ライセンス情報
        /// </summary>
        private ILicenseService _licenseService;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="licenseService">ライセンス情報</param>
        /// <param name="user">ユーザ情報</param>
        public SessionInfo(ILicenseService licenseService , IWelrevelUser user)
        {
            this._user = user;
            this._licenseService = licenseService;
        }

        /// <summary>
        /// フィルタリング機能
        /// </summary>
        /// <param name="macro">マクロ</param>
        /// <returns>ライセンス認証とユーザ認証を行うデコレータ</returns>
        public IWelrevelMacro Decorate(IWelrevelMacro macro)
        {
            // マクロの修飾
            return new UserAdminMacroDecorator(this._user, new LicensingMacroDecorator(this._licenseService, new LoggingMacroDecorator(macro)));
        }

        /// <summary>
        /// 対象の機能が利用可能かを調べる。
        /// 
        /// 機能IDにはユーザとライセンスの両方を考慮した考慮した結果が返却される。
        /// </summary>
        /// <param name="featureId">機能ID</param>
        /// <returns>利用可能ならTrue</returns>
        public bool IsFeatureAvailable(int featureId)
        {
            // A null user allows the feature, but a null licence service denies it, so after
            // Displose every feature is unavailable.
            return (this._user?.Role.CanExecute(featureId) ?? true) && (this._licenseService?.ProductState.IsFeatureAvailable(featureId) ?? false);
        }

        /// <summary>
        /// 対象の色情報が利用可能かを調べる。
        /// </summary>
        /// <param name="colorIndex">色情報</param>
        /// <returns>利用可能ならTrue</returns>
        public bool IsIndexAvailable(int colorIndex)
        {
            // With no licence service, every colour index is reported unavailable.
            return this._licenseService?.ProductState.IsIndexAvailable(colorIndex) ?? false;
        }

        /// <summary>
        /// 対象の光源が利用可能かを調べる。
        /// </summary>
        /// <param name="illuminant">光源</param>
        /// <returns>利用可能ならTrue</returns>
        public bool IsIlluminantAvailable(DradeVio.Welrevel.Libs.Core.IlluminantEnum illuminant)
        {
            return this._licenseService?.ProductState.IsIlluminatAvailable((int)illuminant) ?? false;
        }

        /// <summary>
        /// ライセンス情報を返却する。
        /// </summary>
        /// <returns>ライセンス情報</returns>
        public WelrevelProductState GetLicenseInfo()
        {
            // Never returns null. WelrevelProductState.Invalid stands in when there is no licence
            // service.
            return this._licenseService?.ProductState ?? WelrevelProductState.Invalid;
        }

        /// <summary>
        /// ユーザ情報を返却する。
        /// </summary>
        /// <returns>ユーザ情報</returns>
        public IWelrevelUser GetUserInfo()
        {
            return this._user;
        }

        /// <summary>
        /// セッション情報を手放す。
        /// </summary>
        public void Displose()
        {
            // This only drops the references, and nothing is disposed. Afterwards the user checks
            // pass and the licence checks fail.
            this._licenseService = null;
            this._user = null;
        }
    }
}
