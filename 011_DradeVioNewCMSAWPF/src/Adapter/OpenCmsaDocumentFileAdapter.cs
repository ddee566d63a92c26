using Microsoft.Win32;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Gui.WPF;

namespace DradeVio.NewCMSA.WPF.Adapter
{
    /// <summary>
    /// CMSADocumentを開くダイアログのAdapter
    /// </summary>
    public class OpenCmsaDocumentfileAdapter : OpenFileDialogAdapterBase
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="defaultExt"></param>
        /// <param name="fileName"></param>
        /// <param name="extFilter"></param>
        public OpenCmsaDocumentfileAdapter(string defaultExt, string fileName, List<string> extFilter = null) : base(defaultExt, fileName, extFilter)
        {
        }
    }
}
