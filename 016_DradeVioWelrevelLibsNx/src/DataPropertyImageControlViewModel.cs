/*
 * Prepares a stored sample image for display in an image tab and places a measurement circle over
 * it. The constructor fixes a circle centre from the stored image size. SetPropertyItem then
 * scales the image, sets the canvas size and sets MeasurementAreaSize, whose setter places the
 * circle's top-left from that centre, so the centre must be set before SetPropertyItem runs. A
 * 480×480 image is first shrunk to 320×320 by ResizeBitmap; a 240×240 image is shown at full size
 * and every other size at half size.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using Microsoft.Win32;
using Prism.Commands;

using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 測定条件の測定対象のViewModelです。
    /// </summary>
    public class DataPropertyImageControlViewModel : ViewModelBase, IMeasurementTypeControlViewModel
    {
        private readonly int _imageReductionRatio;   // 縮小比
        private readonly int _sampleImageHeight;     // 元画像の高さ
        private readonly int _sampleImageWidth;      // 元画像の幅
        private readonly int _sampleImageHeight36dG; // 360°対応の元画像の高さ
        private readonly int _sampleImageWidth36dG;  // 360°対応の元画像の幅

        /// <summary>
        /// Top-left corner of the measurement circle on the canvas; only the MeasurementAreaSize
        /// setter writes these.
        /// </summary>
        private int _measurementAreaCircleTop;
        private int _measurementAreaCircleLeft;
        /// <summary>
        /// Circle centre on the canvas, fixed in the constructor: 120,120 for a 240×240 image,
        /// otherwise 80,80.
        /// </summary>
        private int _centerTop;
        private int _centerLeft;
        private int _measurementAreaSize;
        private Bitmap _sampleImage;

        /// <summary>
        /// データプロパティ名を取得します
        /// </summary>
        public string TabName
        {
            get
            {
                return TheGlobalization.Default.T(Nx.Properties.Resources.頭出し画像.T());
            }
        }

        /// <summary>
        /// データの種類を取得します
        /// </summary>
        public MeasurementTypeControlType TabType
        {
            get
            {
                return MeasurementTypeControlType.Image;
            }
        }

        /// <summary>
        /// 頭出し画像コントロールViewModelのコンストラクタです。
        /// </summary>
        /// <param name="sample">画面の初期値、及び、選択した頭出し画像を表すイメージデータプロパティを管理する測定条件。</param>
        public DataPropertyImageControlViewModel(Sample sample)
        {
            _imageReductionRatio = 2;
            _sampleImageHeight = 240;
            _sampleImageWidth = 240;
            _sampleImageHeight36dG = 320;
            _sampleImageWidth36dG = 320;
            // Only the 240×240 case is told apart here; any other stored size, including 480×480,
            // takes the 320×320 centre, matching the shrink SetPropertyItem applies to that size.
            // A sample without an image also takes that centre, and SetPropertyItem leaves the
            // rest unchanged.
            if (sample.Data.Properties.TryGetValue(PropertyCode.SampleImage, out IProperty image)
                && new Bitmap((image as SampleImage).Value).Size == new System.Drawing.Size(240, 240)) {
                // 240 / 2 = 120: the image is shown unscaled on a 240-wide canvas, so its middle
                // is at 120.
                _centerTop = (_sampleImageHeight / _imageReductionRatio);
                _centerLeft = (_sampleImageWidth / _imageReductionRatio); ;
            }
            else { 
                // 320 / 2 / 2 = 80: the middle of a 320-wide image once it is halved onto a
                // 160-wide canvas.
                _centerTop = ((_sampleImageHeight36dG / 2) / _imageReductionRatio);
                _centerLeft = ((_sampleImageWidth36dG / 2) / _imageReductionRatio);
            }
            // Must run after the centre is set, because the MeasurementAreaSize setter reads it to
            // place the circle.
            SetPropertyItem(sample);
        }

        /// <summary>
        /// 画面に表示するサンプル画像を取得もしくは設定します。
        /// </summary>
        public Bitmap SampleImage
        {
            get { return _sampleImage; }
            set { SetProperty(ref _sampleImage, value, nameof(SampleImage)); }
        }

        /// <summary>
        /// 測定エリアのサイズを取得もしくは設定します。
        /// </summary>
        public int MeasurementAreaSize
        {
            get { return _measurementAreaSize; }
            // Keeps the circle centred: setting the diameter puts its top-left half a diameter
            // from the centre, with integer division. For example, size 30 at centre 80 gives top
            // and left 65, and an odd size 31 also gives 80 - 15 = 65.
            private set
            {
                SetProperty(ref _measurementAreaSize, value, nameof(MeasurementAreaSize));
                MeasurementAreaCircleLeft = _centerLeft - (_measurementAreaSize / 2);
                MeasurementAreaCircleTop = _centerTop - (_measurementAreaSize / 2);
            }
        }

        /// <summary>
        /// 測定エリアの上部コンテンツとの距離を取得もしくは設定します。
        /// </summary>
        public int MeasurementAreaCircleTop
        {
            get { return _measurementAreaCircleTop; }
            private set { SetProperty(ref _measurementAreaCircleTop, value, nameof(MeasurementAreaCircleTop)); }
        }

        /// <summary>
        /// 測定エリアの左部コンテンツとの距離を取得もしくは設定します。
        /// </summary>
        public int MeasurementAreaCircleLeft
        {
            get { return _measurementAreaCircleLeft; }
            private set { SetProperty(ref _measurementAreaCircleLeft, value, nameof(MeasurementAreaCircleLeft)); }
        }

        /// <summary>
        /// Imageの高さを取得する
        /// </summary>
        public int CanvasHeight { get; private set; }

        /// <summary>
        /// Imageの幅を取得する
        /// </summary>
        public int CanvasWidth { get; private set; }

        /// <summary>
        /// Does nothing when the sample has no image, so the canvas size and circle stay at 0 and
        /// SampleImage stays null.
        /// </summary>
        private void SetPropertyItem(Sample sample)
        {


            if (sample.Data.Properties.TryGetValue(PropertyCode.SampleImage, out IProperty image)) {
                var imageProperty = image as SampleImage;
                Bitmap resizedImage = new Bitmap(imageProperty.Value);
                int pixelSize = imageProperty.CenterCirclePixelSize;
               
                // 画像サイズが480×480(Env36.4°対応)の場合はリサイズをおこない320×320の大きさに変更する
                if (resizedImage.Size == new System.Drawing.Size(480, 480))
                {
                    // resizedImage now refers to a new 320×320 24-bit bitmap. The circle diameter
                    // is scaled by the same 2/3 and truncated, so 90 becomes 60.
                    ResizeBitmap(ref resizedImage, width: 320, height: 320);
                    pixelSize = (int)(pixelSize * (2.0 / 3.0));
                }
               
                // A 240×240 image is shown unscaled, so the circle keeps the stored pixel size.
                if (resizedImage.Size == new System.Drawing.Size(240, 240)) {
                    CanvasHeight = resizedImage.Height;
                    // The fixed 240 width equals the image width in this branch.
                    CanvasWidth = _sampleImageWidth;
                    SampleImage = new Bitmap(resizedImage, width: _sampleImageWidth, height: resizedImage.Height);
                    MeasurementAreaSize = pixelSize;
                }
                else {
                    // Every size other than 240×240 is halved, including a shrunk 480×480 image.
                    // The canvas width is fixed at 160 while the height follows the image, so a
                    // 320×320 image shows as 160×160 and a diameter of 60 becomes 30.
                    CanvasHeight = (resizedImage.Height / _imageReductionRatio);
                    CanvasWidth = (_sampleImageWidth36dG / _imageReductionRatio);
                    SampleImage = new Bitmap(resizedImage, (_sampleImageWidth36dG / _imageReductionRatio), (resizedImage.Height / _imageReductionRatio));
                    MeasurementAreaSize = (pixelSize / _imageReductionRatio);
                }
            }

        }

        /// <summary>
        /// 指定した解像度の画像にリサイズを行う
        /// </summary>
        /// <param name="originalImage">リサイズ対象のBitmapImage</param>
        /// <param name="width">リサイズ後の幅</param>
        /// <param name="height">リサイズ後の高さ</param>
        private void ResizeBitmap(ref System.Drawing.Bitmap originalImage, int width = 320, int height = 320)
        {
            // Draws the whole source stretched into a new width×height 24-bit bitmap that keeps
            // the source's DPI, then hands the new bitmap back through the ref argument. The
            // source bitmap object itself is not changed.
            System.Drawing.Rectangle destRect = new System.Drawing.Rectangle(0, 0, width, height);
            System.Drawing.Bitmap destImage = new System.Drawing.Bitmap(width, height, PixelFormat.Format24bppRgb);
            destImage.SetResolution(originalImage.HorizontalResolution , originalImage.VerticalResolution);

            using (System.Drawing.Graphics graphics = System.Drawing.Graphics.FromImage(destImage))
            {
                // SourceCopy writes pixels straight in instead of blending them with the empty
                // destination.
                graphics.CompositingMode = CompositingMode.SourceCopy;
                graphics.CompositingQuality = CompositingQuality.HighQuality;
                graphics.InterpolationMode = InterpolationMode.HighQualityBicubic;

                using (ImageAttributes wrapMode = new ImageAttributes())
                {
                    // Mirroring the edges gives bicubic sampling real pixels to read past the
                    // border, so no faint frame forms around the result.
                    wrapMode.SetWrapMode(WrapMode.TileFlipXY);
                    graphics.DrawImage(originalImage, destRect,0,0, originalImage.Width , originalImage.Height, GraphicsUnit.Pixel, wrapMode);
                }
            }
            originalImage = destImage;
        }
    }
}
