/*
 * Holds the logged-in user's name in process-wide static state; SetLoginUser replaces it, and
 * until first set it reads as an empty string.
 */
namespace DradeVio.Welrevel.Libs.Core
{
    public class LoginUser
    {
        /// <summary>
        /// ログイン中のユーザー名を表すプロパティ。
        /// </summary>
        public static string LoginUserName { get; private set; } = string.Empty;

        /// <summary>
        /// ログイン中のユーザー名をセットする。
        /// </summary>
        public static void SetLoginUser( string name )
        {
            LoginUserName = name;
        }
    }
}
