/*
 * Shows an open-file dialog for a document-open request, configured from the request's default
 * extension, file name and filter. The name the dialog returns is stored back into the request.
 */
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.Requests;
using DradeVio.NewCMSA.WPF.Adapter;
using System;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// 「ドキュメントを開く」リクエストアクション
    /// </summary>
    public class OpenCMSADocumentAction : WelrevelTriggerAction<System.Windows.DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            if (args != null && args.Request is OpenCMSADocumentRequest request)
            {
                OpenCmsaDocumentfileAdapter adapter = new OpenCmsaDocumentfileAdapter(
                    request.FileDialogDefaultExt,
                    request.FileDialogFileName,
                    request.FileDialogFilter);
                // The initial directory is set only when the request supplies a non-empty one;
                // otherwise the adapter keeps its own starting folder.
                if (!String.IsNullOrEmpty(request.FileDialogInitialDirectory))
                {
                    adapter.SetInitialDirectory(request.FileDialogInitialDirectory);
                }
                // The same property that seeded the dialog receives its result, replacing the
                // starting name.
                request.FileDialogFileName = adapter.OpenDialog();
            }
        }
    }
}
