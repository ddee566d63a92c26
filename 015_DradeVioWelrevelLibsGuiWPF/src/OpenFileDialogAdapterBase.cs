using System.Collections.Generic;
using Microsoft.Win32;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    /// <summary>
    /// Base of the adapters that ask the user for a file to open.
    /// </summary>
    public abstract class OpenFileDialogAdapterBase
    {
        private readonly OpenFileDialog _dialog;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="defaultExt">Default extension</param>
        /// <param name="fileName">Suggested file name</param>
        /// <param name="extFilter">Filter entries such as "(.csv)|*.csv"</param>
        protected OpenFileDialogAdapterBase(string defaultExt, string fileName, List<string> extFilter = null)
        {
            _dialog = new OpenFileDialog { DefaultExt = defaultExt, FileName = fileName };
            if (extFilter != null)
            {
                _dialog.Filter = string.Join("|", extFilter);
            }
        }

        /// <summary>
        /// Sets the folder the dialog opens in
        /// </summary>
        public void SetInitialDirectory(string initialDirectory)
        {
            _dialog.InitialDirectory = initialDirectory;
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
