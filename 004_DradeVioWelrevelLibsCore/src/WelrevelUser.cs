/*
 * Models who is using the application and what they may run: a user pairs a display name with a
 * role, and a role answers CanExecute for an integer feature number. WelrevelUser carries a name
 * and a role given by its caller. AnonymousUser offers two shared instances whose name comes from
 * the localization table. WelrevelUserRole decides from a per-feature dictionary and treats
 * unlisted features as allowed, while the two internal roles return false or true for every
 * feature.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// アプリケーションを操作するユーザを表すクラス．再利用性向上のためインスタンス生成はApplicationService内で行う．
    /// </summary>
    public class WelrevelUser : IWelrevelUser
    {
        /// <summary>
        /// Both fields are set only in the constructor; no member changes them afterwards.
        /// </summary>
        string _name;
        IWelrevelUserRole _role;

        /// <summary>
        /// アプリケーションを操作するユーザを表すクラス．インスタンス生成はApplicationService内で行う．
        /// </summary>
        /// <param name="name"></param>
        /// <param name="role"></param>
        public WelrevelUser(string name, IWelrevelUserRole role) {
            _name = name;
            _role = role;
        }

        /// <summary>
        /// ユーザ名．
        /// </summary>
        public string Name { get => _name; }

        /// <summary>
        /// ユーザのロール．
        /// </summary>
        public IWelrevelUserRole Role { get => _role;  }
    }

    /// <summary>
    /// いかなるアカウントでも認証できないユーザを表すクラス．
    /// </summary>
    public class AnonymousUser : IWelrevelUser
    {
        /// <summary>
        /// このユーザの権限．
        /// </summary>
        private IWelrevelUserRole _role;

        /// <summary>
        /// Shared instances created once in the static constructor before the class is first used;
        /// because the constructor is private, these two are the only AnonymousUser objects.
        /// </summary>
        public static readonly AnonymousUser SuperUser;
        public static readonly AnonymousUser InvalidUser;

        /// <summary>
        /// いかなるアカウントでも認証できないユーザを表すクラス．
        /// </summary>
        private AnonymousUser(IWelrevelUserRole role)
        {
            _role = role;
        }

        /// <summary>
        /// ユーザ名．
        /// </summary>
        public string Name { get => TheGlobalization.Default.T(IDString.ID_AnonymousUserName); }

        /// <summary>
        /// ユーザのロール．
        /// </summary>
        public IWelrevelUserRole Role { get => _role;  }

        /// <summary>
        /// 静的コンストラクタ．
        /// </summary>
        static AnonymousUser()
        {
            // SuperUser gets a role that allows every feature and InvalidUser gets one that allows
            // none; both report the same localized anonymous name.
            SuperUser = new AnonymousUser(new SuperUserRole());
            InvalidUser = new AnonymousUser(new InvalidUserRole());
        }
    }

    /// <summary>
    /// アプリケーションでのユーザの役割を示すクラス．
    /// </summary>
    public class WelrevelUserRole : IWelrevelUserRole
    {
        string _name;
        string _description;

        /// <summary>
        /// 機能番号をkeyにしてbool値で権限を持つかどうかを管理するプロパティ
        /// </summary>
        private Dictionary<int, bool> _permissions;

        /// <summary>
        /// アプリケーションでのユーザの役割を示すクラスを初期化する．
        /// </summary>
        /// <param name="name"></param>
        public WelrevelUserRole(string name, string description)
        {
            // The permission map starts empty, so until SetPermission is called, CanExecute
            // returns true for every feature number.
            _name = name;
            _description = description;
            _permissions = new Dictionary<int, bool>();
        }

        /// <summary>
        /// ロール名．
        /// </summary>
        public string Name { get => _name; }

        public string Description { get => _description; }

        /// <summary>
        /// 指定された機能番号(featureId)に機能の実行権限ありの場合true, なしの場合falseをbool値で設定する．
        /// 設定ファイルの機能番号に権限の有無を書き換える．
        /// </summary>
        /// <param name="featureId">UseCaseで使用している機能番号</param>
        /// <param name="b">機能の実行権限の有無のbool値</param>
        public void SetPermission(int featureId, bool b)
        {
            // Indexer assignment adds a new feature or overwrites an earlier setting, so the last
            // call for a feature number wins.
            _permissions[featureId] = b;
        }


        /// <summary>
        /// 指定された機能番号(featureId)に機能の実行権限が存在する場合true, しない場合falseを返す．
        /// 設定ファイルに機能番号と権限に関するデータが存在しない場合はtrueを返す．
        /// </summary>
        /// <param name="featureId">UseCaseで使用している機能番号</param>
        /// <returns>指定された機能の機能の実行権限の有無のbool値</returns>
        public bool CanExecute(int featureId)
        {
            bool b = false;
            // 機能が登録されていない場合はtrueを返す
            if (!_permissions.TryGetValue(featureId, out b))
            {
                // A missing entry counts as allowed, and only a feature explicitly set to false is
                // denied. For example, after SetPermission(3, false), CanExecute(3) is false while
                // CanExecute(4) is true.
                return true;
            }
            return b;
        }
    }

    /// <summary>
    /// いかなる機能も実行できない権限を示すクラス．
    /// </summary>
    internal class InvalidUserRole : IWelrevelUserRole
    {
        public string Name { get { return TheGlobalization.Default.T(IDString.ID_InvalidUserRoleName); } }
        public string Description {
            get { return TheGlobalization.Default.T(IDString.ID_InvalidUserRoleDescription); }
        }

        public bool CanExecute(int featureId)
        {
            // Denies every feature number, whatever settings exist elsewhere.
            return false;

        }
    }

    /// <summary>
    /// すべての機能を実行できる権限を示すクラス．
    /// </summary>
    internal class SuperUserRole : IWelrevelUserRole
    {
        public string Name { get { return TheGlobalization.Default.T(IDString.ID_SuperUserRoleName); } }
        public string Description { get { return TheGlobalization.Default.T(IDString.ID_SuperUserRoleDescription); } }

        /// <summary>
        /// Allows every feature number; AnonymousUser.SuperUser uses this role.
        /// </summary>
        public bool CanExecute(int featureId)
        {
            return true;
        }
    }
    
}
