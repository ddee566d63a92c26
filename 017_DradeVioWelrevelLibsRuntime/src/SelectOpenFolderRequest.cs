/*
 * Holds a single folder name, set to an empty string by the constructor so it is never null unless
 * null is assigned later.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Runtime.CompilerServices;

namespace DradeVio.Welrevel.Libs.Runtime
{
    /// <summary>
    /// フォルダ選択
    /// </summary>
    public class SelectOpenFolderRequest : IWelrevelRequest
    {
        private string _filename;

        public SelectOpenFolderRequest()
        {
            this.FolderName = string.Empty;
        }

        /// <summary>
        /// ユーザーが選択したフォルダ
        /// </summary>
        public string FolderName { get => _filename; set => _filename = value; }
    }
}
