/*
 * Holds the master record chosen in a user-defined information reference dialog and a cancel flag;
 * SelectedMasterRecord stays null until assigned.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// 参照用ユーザ定義情報の編集ウインドウリクエストクラス
    /// </summary>
    public class UserDefinedInfoItemReferenceDialogRequest : IWelrevelRequest
    {
        /// <summary>
        /// ユーザが選択したマスターレート
        /// </summary>
        public UserDefinedInformationRecord SelectedMasterRecord { get; set; }

        /// <summary>
        /// キャンセルされたならTrue
        /// </summary>
        public bool IsCanceled { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public UserDefinedInfoItemReferenceDialogRequest()
        {
            // Starts cancelled, so a request left untouched reads as cancelled.
            this.IsCanceled = true;
        }
    }
}
