using DradeVio.Welrevel.Libs.Gui.WPF;
using System.Collections.Generic;

namespace DradeVio.NewCMSA.WPF.Adapter
{
    /// <summary>
    /// CMSADocumentの保存ダイアログ
    /// </summary>
    public class SaveCMSADocumentDialogAdapter : SaveFileDialogAdapterBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defaultExt"></param>
        /// <param name="fileName"></param>
        /// <param name="filter"></param>
        /// <param name="initialDirectory"></param>
        public SaveCMSADocumentDialogAdapter(string defaultExt, string fileName, List<string> filter, string initialDirectory = "") : base(defaultExt, fileName, filter, initialDirectory)
        {
        }
    }
}
