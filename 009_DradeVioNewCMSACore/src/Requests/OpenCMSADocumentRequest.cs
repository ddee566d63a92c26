/*
 * Holds file-dialog settings and an IsSuccess result, all writable. The name and extension start
 * empty, the filter starts null and the initial directory is left null.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Requests
{
    public class OpenCMSADocumentRequest : IWelrevelRequest
    {
        public OpenCMSADocumentRequest()
        {
            FileDialogDefaultExt = "";
            FileDialogFileName = string.Empty;
            FileDialogFilter = null;
            IsSuccess = false;
        }

        public string FileDialogFileName { get; set; }

        public string FileDialogDefaultExt { get; set; }

        public List<string> FileDialogFilter { get; set; }

        public string FileDialogInitialDirectory { get; set; }


        public bool IsSuccess { get; set; }
    }
}
