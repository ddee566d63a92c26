using System.Collections.Generic;
using Microsoft.Win32;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Base of the adapters that ask the user where to save a file.
    /// </summary>
    public abstract class SaveFileDialogAdapterBase
    {
        private readonly SaveFileDialog _dialog;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="defaultExt">Default extension</param>
        /// <param name="fileName">Suggested file name</param>
        /// <param name="filter">Filter entries such as "(.csv)|*.csv"</param>
        /// <param name="initialDirectory">Folder the dialog opens in; empty for the default</param>
        protected SaveFileDialogAdapterBase(string defaultExt, string fileName, List<string> filter, string initialDirectory = "")
        {
            _dialog = new SaveFileDialog { DefaultExt = defaultExt, FileName = fileName, InitialDirectory = initialDirectory };
            if (filter != null)
            {
                _dialog.Filter = string.Join("|", filter);
            }
        }

        /// <summary>
        /// Shows the dialog
        /// </summary>
        /// <returns>The chosen file's path; empty when cancelled</returns>
        public string OpenDialog()
        {
            return _dialog.ShowDialog() == true ? _dialog.FileName : string.Empty;
        }
    }
}
