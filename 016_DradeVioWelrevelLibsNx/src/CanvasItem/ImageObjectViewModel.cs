/*
 * Holds the ImageObjectModel behind an image canvas item, starting from a fresh default model that
 * SetImageObjectModel can swap out; the typed property and GetCanvasItemModel both return
 * whichever model was set last.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using DradeVio.Welrevel.Libs.Runtime;
using System.Windows.Threading;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class ImageObjectViewModel
    {
        private ImageObjectModel _imageObjectModel;

        public ImageObjectViewModel()
        {
            this._imageObjectModel = new ImageObjectModel();
        }

        public void SetImageObjectModel(ImageObjectModel imageObject)
        {
            this._imageObjectModel = imageObject;
        }

        public ImageObjectModel ImageObjectModel { get => this._imageObjectModel; }

        public ICanvasItemModel GetCanvasItemModel()
        {
            return this._imageObjectModel;
        }
    }
}
