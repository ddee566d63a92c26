namespace DradeVio.Welrevel.Libs.Infrastructure
{
    /// <summary>
    /// Invalid データアクセスアプリケーション例外クラス     
    /// </summary>
    public class InvalidReadDataApplicationException : WelrevelApplicationException
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="message">エラーメッセージ</param>
        /// <param name="idString">メッセージID</param>
        public InvalidReadDataApplicationException(string message, string idString = "") : base(message, idString) { }
    }
}
