/*
 * Passes an additional-control view model to an image edit dialog and carries back the image,
 * marker drawing info, original bitmap and load choices. Both constructors start IsCanceled as
 * true, so the request reads as canceled unless something later sets it to false.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core;
using System.Drawing;
using System.Windows.Media.Imaging;

namespace DradeVio.Welrevel.Libs.Nx.Requests
{
    /// <summary>
    /// Provides source image to DataPropertyImageEditDialog
    /// </summary>
    public class DataPropertyImageEditDialogRequest : IWelrevelRequest
    {
        #region Constructor        
        public DataPropertyImageEditDialogRequest()
        {
            // The parameterless form leaves ViewModel null, so code reading ViewModel must handle
            // null.
            ViewModel = null;
            IsCanceled = true;
        }

        public DataPropertyImageEditDialogRequest(DataPropertyAddtionalControlViewModel vm)
        {
            ViewModel = vm;
            IsCanceled = true;
        }
        #endregion

        #region IWelrevelRequest Members

        public DataPropertyAddtionalControlViewModel ViewModel { get; set; }

        /// <summary>
        /// Not set by either constructor, so it stays null until assigned.
        /// </summary>
        public BitmapImage ImageSource { get; set; }

        public MarkerDrawInfo MarkerDrawInfo { get; set; }

        public Bitmap OriginalImage { get; set; }

        public bool IsCanceled { get; set; }

        public bool OnOtherLoad { get; set; }

        public string OtherLoad { get; set; }

        #endregion
    }
}
