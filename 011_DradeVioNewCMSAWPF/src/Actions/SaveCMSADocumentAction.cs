/*
 * Shows a save-file dialog for a document save request and stores the returned file name in the
 * request.
 */
using System.Windows;
using DradeVio.Welrevel.Libs.Gui.WPF;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.NewCMSA.Core.Requests;
using DradeVio.NewCMSA.WPF.Adapter;

namespace DradeVio.NewCMSA.WPF.Actions
{
    /// <summary>
    /// ドキュメント保存ダイアログアクション
    /// </summary>
    public class SaveCMSADocumentAction : WelrevelTriggerAction<DependencyObject>
    {
        /// <summary>
        /// Defines the <see cref="Invoke(object)"/>
        /// </summary>
        /// <param name="parameter"></param>
        protected override void Invoke(object parameter)
        {
            WelrevelInteractionArgs args = parameter as WelrevelInteractionArgs;
            // A parameter that is not interaction args carrying a SaveFileRequest is ignored.
            if (args != null && args.Request is SaveFileRequest request)
            {
                ShowDocumentSaveDialog(request);
            }
        }

        /// <summary>
        /// ドキュメント保存ダイアログ表示
        /// </summary>
        /// <param name="request">ドキュメント保存ダイアログ要求<see cref="SaveFileRequest"/></param>
        private void ShowDocumentSaveDialog(SaveFileRequest request)
        {
            // Unlike the open action, the initial directory goes straight to the constructor even
            // when it is empty. The starting name comes from FileName, while the dialog's result
            // is written to FileDialogFileName, so the original name is kept.
            SaveCMSADocumentDialogAdapter adapter = new SaveCMSADocumentDialogAdapter(
                    request.FileDialogDefaultExt,
                    request.FileName,
                    request.FileDialogFilter,
                    request.FileDialogInitialDirectory);
            request.FileDialogFileName = adapter.OpenDialog();
        }
    }
}
