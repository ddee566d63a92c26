/*
 * Fixes the filter, the initial directory and an empty default extension at construction.
 * FileDialogFileName starts empty, while FileName is never set here and stays null until assigned.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class SaveFileRequest : IWelrevelRequest
    {
     
        public SaveFileRequest(string initialPath, List<string> extFilter)
        {
            FileDialogDefaultExt = "";
            FileDialogFileName = "";
            // The caller's list instance is kept, not a new one.
            FileDialogFilter = extFilter;
            FileDialogInitialDirectory = initialPath;
        }

        public string FileName { get; set; }

        public string FileDialogDefaultExt { get;  }

        public string FileDialogFileName { get; set; }

        public List<string> FileDialogFilter { get; }

        public string FileDialogInitialDirectory { get; }
    }
}
