/*
 * Backs a dialog that shows a sample image with drawn markers, lets the user load another image
 * file, and writes the result back to the DataPropertyAddtionalControlViewModel it is given. The
 * view supplies the delegates ExportCanvasImage, ExportMarkerInfo, ImportMarkerInfo,
 * ClearImageMarker and CloseWindow, through which this class reads and resets what is drawn on the
 * canvas. Loading a file runs GetImageFromFile, then GetImageSourceFromFile, then
 * ResizeBitmapImage. OK copies the markers, the displayed image and OriginalImage into the control
 * view model. Images pass between System.Drawing and WPF types by BMP encoding in memory.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using Microsoft.Win32;
using Prism.Commands;
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Media.Imaging;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class DataPropertyImageEditDialogViewModel : ViewModelBase
    {
        private DelegateCommand _pressBrowseButtonCommand;
        private DelegateCommand _pressOkButtonCommand;
        private DelegateCommand _pressCancelButtonCommand;
        private WelrevelInteractionRequest<SelectOpenFileRequest> _selectOpenFileRequest;
        private readonly WelrevelInteractionRequest<MessageWindowRequest> _myMessageWindowRequest;
        /// <summary>
        /// Stays true until OK is pressed, so closing the dialog any other way counts as a cancel.
        /// </summary>
        private bool _isCanceled;
        private readonly string _imageFileFilter;
        /// <summary>
        /// Source and target of the edited data; when it is null the dialog starts empty and OK
        /// writes nothing back.
        /// </summary>
        private readonly DataPropertyAddtionalControlViewModel _vm;
        private System.Action _closeWindow;
        /// <summary>
        /// Filled in from outside to read and reset the canvas. The ones called without a null
        /// check must be assigned before the action that uses them.
        /// </summary>
        private Func<BitmapImage> _ExportCanvasImage;
        private Func<MarkerDrawInfo> _ExportMarkerInfo;
        private Action<MarkerDrawInfo> _ImportMarkerInfo;
        private Action _ClearImageMarker;
        /// <summary>
        /// Bitmap written back on OK: the control's own image at start, or the rendered canvas
        /// after a file is loaded.
        /// </summary>
        private Bitmap _originalImage;
        private MarkerDrawInfo _markerDrawInfo;
        /// <summary>
        /// Set when a file is chosen and cleared after OK.
        /// </summary>
        private bool _isModified;
        private Color _markerColor;
        private int _thicknessSize;
        private BitmapImage _imageSource;
        private bool _isEnableEditPanel;
        private bool _isImageLoaded;
        /// <summary>
        /// When set, the file dialog opens in the OtherLoad folder or its nearest existing parent.
        /// </summary>
        private bool _onOtherLoad;
        private string _otherLoad;

        public DelegateCommand PressBrowseButtonCommand
        {
            get { return _pressBrowseButtonCommand; }
            private set { _pressBrowseButtonCommand = value; }
        }

        public DelegateCommand PressOkButtonCommand
        {
            get { return _pressOkButtonCommand; }
            private set { _pressOkButtonCommand = value; }
        }

        public DelegateCommand PressCancelButtonCommand
        {
            get { return _pressCancelButtonCommand; }
            private set { _pressCancelButtonCommand = value; }
        }

        public WelrevelInteractionRequest<SelectOpenFileRequest> SelectOpenFileRequest
        {
            get { return _selectOpenFileRequest; }
            private set { _selectOpenFileRequest = value; }
        }

        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get
            {
                return _myMessageWindowRequest;
            }
        }

        public bool IsCanceled
        {
            get { return _isCanceled; }
            set { _isCanceled = value; }
        }

        public Action CloseWindow
        {
            get { return _closeWindow; }
            set { _closeWindow = value; }
        }

        public Func<BitmapImage> ExportCanvasImage
        {
            get { return _ExportCanvasImage; }
            set { _ExportCanvasImage = value; }
        }

        public Func<MarkerDrawInfo> ExportMarkerInfo
        {
            get { return _ExportMarkerInfo; }
            set { _ExportMarkerInfo = value; }
        }

        public Action<MarkerDrawInfo> ImportMarkerInfo
        {
            get { return _ImportMarkerInfo; }
            set { _ImportMarkerInfo = value; }
        }

        public Action ClearImageMarker
        {
            get { return _ClearImageMarker; }
            set { _ClearImageMarker = value; }
        }

        public Bitmap OriginalImage
        {
            get { return _originalImage; }
            set { _originalImage = value; }
        }

        public MarkerDrawInfo MarkerDrawInfo
        {
            get { return _markerDrawInfo; }
            set { _markerDrawInfo = value; }
        }

        public bool IsModified
        {
            get { return _isModified; }
            set { _isModified = value; }
        }

        public Color MarkerColor
        {
            get { return _markerColor; }
            set { SetProperty(ref _markerColor, value, nameof(MarkerColor)); }
        }

        public int ThicknessSize
        {
            get { return _thicknessSize; }
            set { SetProperty(ref _thicknessSize, value, nameof(ThicknessSize)); }
        }

        public BitmapImage ImageSource
        {
            get { return _imageSource; }
            set
            {
                // Keeps IsImageLoaded and IsEnableEditPanel matched to whether an image is shown.
                // IsImageLoaded in turn refreshes the OK command.
                SetProperty(ref _imageSource, value, nameof(ImageSource));
                if (ImageSource == null)
                {
                    IsImageLoaded = false;
                    IsEnableEditPanel = false;
                }
                else
                {
                    IsImageLoaded = true;
                    IsEnableEditPanel = true;
                }
            }
        }

        /// <summary>
        /// 編集パネルが有効か
        /// </summary>
        public bool IsEnableEditPanel
        {
            get { return _isEnableEditPanel; }
            set { SetProperty(ref _isEnableEditPanel, value, nameof(IsEnableEditPanel)); }
        }

        /// <summary>
        /// 画像読み込み済みか
        /// </summary>
        public bool IsImageLoaded
        {
            get { return _isImageLoaded; }
            set { SetProperty(ref _isImageLoaded, value, nameof(IsImageLoaded)); }
        }

        public bool OnOtherLoad
        {
            get { return _onOtherLoad; }
            set { _onOtherLoad = value; }
        }

        public string OtherLoad
        {
            get { return _otherLoad; }
            set { _otherLoad = value; }
        }

        /// <summary>
        /// 画像表示拡大画面のコンストラクタです
        /// </summary>
        /// <param name="vm">頭出し画像コントロール</param>
        public DataPropertyImageEditDialogViewModel(DataPropertyAddtionalControlViewModel vm)
        {
            _imageFileFilter = "【BitmapImageパス】*.bmp;*.dib;*.tif;*.tiff;*.jpg;*.jpeg;*.gif;*.png|全てのファイル (*.*)|*.*";
            // Default result until OK sets it to false.
            IsCanceled = true;
            PressBrowseButtonCommand = new DelegateCommand(PressBrowseButton);
            // ObservesProperty re-checks CanPressOkButtonCommand whenever IsImageLoaded changes,
            // so OK is enabled only while an image is loaded.
            PressOkButtonCommand = new DelegateCommand(PressOkButton, CanPressOkButtonCommand).ObservesProperty(() => IsImageLoaded);
            PressCancelButtonCommand = new DelegateCommand(PressCancelButton);
            SelectOpenFileRequest = new WelrevelInteractionRequest<SelectOpenFileRequest>();
            _myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            if (vm != null)
            {
                _vm = vm;
                SetSampleImage();
                // The other-load settings are copied once here; later changes on the control view
                // model are not picked up.
                OnOtherLoad = _vm.OnOtherLoad;
                OtherLoad = _vm.OtherLoad;
            }
            IsModified = false;
        }

        /// <summary>
        /// OKボタンの可／不可
        /// </summary>
        /// <returns>OKボタンが押下可能か</returns>
        private bool CanPressOkButtonCommand()
        {
            return IsImageLoaded;
        }

        /// <summary>
        /// 画像のValue（データ）が読み込まれているか
        /// </summary>
        private void SetSampleImage()
        {
            // OriginalImage takes the control's bitmap object itself, while ImageSource is a
            // converted copy made for display.
            if (_vm.Image != null && _vm.Image.Value != null)
            {
                ImageSource = Bitmap2BitmapImage(_vm.Image.Value);
                OriginalImage = _vm.Image.Value;
                IsImageLoaded = true;
                IsEnableEditPanel = true;
            }
            else
            {
                ImageSource = null;
                IsImageLoaded = false;
                IsEnableEditPanel = false;
            }
        }

        /// <summary>
        /// マーカー情報をリセットする
        /// </summary>
        public void SetMarkerImageFromVM()
        {
            // The marker source is chosen in this order. Markers saved on the control view model
            // are copied and drawn first. Otherwise markers already held here are drawn again.
            // Failing both, a new default MarkerDrawInfo is created but not sent to the view.
            if (_vm != null && _vm.MarkerDrawInfo != null && _vm.MarkerDrawInfo.Value != null)
            {
                this.MarkerDrawInfo = new MarkerDrawInfo(_vm.MarkerDrawInfo.Value);
                ImportMarkerInfo(MarkerDrawInfo);
            }
            else if (MarkerDrawInfo != null)
            {
                ImportMarkerInfo(MarkerDrawInfo);
            }
            else
            {
                this.MarkerDrawInfo = new MarkerDrawInfo();
            }
            // The thickness and colour pickers follow the chosen markers. The stroke colour is
            // copied channel by channel from the WPF colour into a System.Drawing.Color.
            ThicknessSize = MarkerDrawInfo.StrokeThickness;
            var Bbrush = MarkerDrawInfo.Stroke;
            var color = System.Drawing.Color.FromArgb(Bbrush.Color.A, Bbrush.Color.R, Bbrush.Color.G, Bbrush.Color.B);
            MarkerColor = color;
        }

        /// <summary>
        /// 参照ボタン押下
        /// </summary>
        private void PressBrowseButton()
        {
            try
            {
                var filePath = GetImageFromFile();

                // A cancelled dialog or a rejected file both give an empty path, which leaves the
                // current image and markers as they are.
                if (string.IsNullOrEmpty(filePath))
                {
                    return;
                }

                IsModified = true;

                var imageSource = GetImageSourceFromFile(filePath);
                // Scaled to fit 180×180 with its aspect ratio kept before it is shown.
                ImageSource = ResizeBitmapImage(imageSource, 180, 180);

                IsImageLoaded = true;
                IsEnableEditPanel = true;

                // Removes markers drawn on the old image and drops the local copy, so
                // SetMarkerImageFromVM does not redraw it.
                ClearImageMarker?.Invoke();
                MarkerDrawInfo = null;
                // OriginalImage becomes what the canvas now renders, read back from the view, not
                // the file as it was loaded. ExportCanvasImage must be set by this point.
                var canvasImage = ExportCanvasImage();
                OriginalImage = BitmapImage2Bitmap(canvasImage);
            }
            catch (System.NotSupportedException)
            {
                // WPF decoding raises NotSupportedException for a file it has no decoder for, and
                // that case gets its own message. Any other failure is logged by type and shows a
                // general message.
                RaiseErrorMessage(TheGlobalization.Default.T(Nx.Properties.Resources.KEY_IMAGECONTROL104));
            }
            catch (Exception e)
            {
                TheLogger.Info($"BrowseImageClick End ", this.GetType().Name, "BrowseImageClick", 230);
                TheLogger.Info(e.GetType().ToString(), this.GetType().Name, "BrowseImageClick", 231);
                TheLogger.Info(e.InnerException?.GetType().Name, this.GetType().Name, "BrowseImageClick", 232);

                RaiseErrorMessage(TheGlobalization.Default.T(Nx.Properties.Resources.KEY_IMAGECONTROL103));
            }
        }

        /// <summary>
        /// 指定されたサイズにBitmapImageをリサイズする
        /// </summary>
        /// <param name="src_image">リサイズ対象のイメージ</param>
        /// <param name="new_height">リサイズ後の高さ</param>
        /// <param name="new_width">リサイズ後の幅</param>
        /// <returns>リサイズ後のBitmapImage</returns>
        public BitmapImage ResizeBitmapImage(BitmapImage src_image, int new_height, int new_width)
        {
            // The smaller of the two ratios fits the image inside the box with its aspect ratio
            // kept. For example, 640×480 into 180×180 gives min(0.28125, 0.375) = 0.28125 and a
            // 180×135 result. A smaller image is enlarged the same way. Width and Height here are
            // WPF device-independent units.
            float resizeRatio = Math.Min((float)new_width / (float)src_image.Width, (float)new_height / (float)src_image.Height);
            var resizedBitmap = new TransformedBitmap(src_image, new System.Windows.Media.ScaleTransform(resizeRatio, resizeRatio));
            // Passes through a BMP in memory so that a plain BitmapImage is returned instead of a
            // TransformedBitmap.
            var bitmap = BitmapSource2Bitmap(resizedBitmap);
            return Bitmap2BitmapImage(bitmap);
        }
        /// <summary>
        /// OKボタン押下
        /// </summary>
        public void PressOkButton()
        {
            IsCanceled = false;

            // Markers are read from the view at this moment, so ExportMarkerInfo must be set.
            MarkerDrawInfo = ExportMarkerInfo();

            if (_vm != null)
            {
                // 今までユーザーが画面上で行った変更をデータに適用する
                _vm.MarkerDrawInfo.Value = MarkerDrawInfo;
                _vm.ImageSource = ImageSource;
                _vm.Image.Value = OriginalImage;
            }

            IsModified = false;
            CloseWindow?.Invoke();
        }

        /// <summary>
        /// キャンセルボタン押下
        /// </summary>
        private void PressCancelButton()
        {
            IsCanceled = true;
            CloseWindow?.Invoke();
        }

        /// <summary>
        /// ファイルパスから読み込んだ画像のImageSourceを取得する
        /// </summary>
        /// <param name="filePath">読み込むファイルパス</param>
        /// <returns>ImageSource</returns>
        public BitmapImage GetImageSourceFromFile(string filePath)
        {
            BitmapImage bitmap = new BitmapImage();
            using (FileStream stream = File.OpenRead(filePath))
            {
                bitmap.BeginInit();
                // OnLoad decodes the whole file inside EndInit, so the image stays usable after
                // the using block closes the file.
                bitmap.CacheOption = BitmapCacheOption.OnLoad;
                bitmap.StreamSource = stream;
                bitmap.EndInit();
            }
            return bitmap;
        }

        /// <summary>
        /// ファイルパスを取得する
        /// </summary>
        public string GetImageFromFile()
        {
            var data = new SelectOpenFileRequest
            {
                Filter = new System.Collections.Generic.List<string> { _imageFileFilter }
            };

            // その他読み込みのフォルダパスを取得
            if (OnOtherLoad)
            {
                // Starts the dialog in the nearest existing folder on the OtherLoad path, or
                // passes an empty folder when none exists.
                data.FileDialogInitialDirectory = FolderPathChecked(OtherLoad);
            }

            // FileName is read right after Raise, so the request must be answered before Raise
            // returns. An empty name means the dialog was cancelled.
            SelectOpenFileRequest.Raise(data);
            if (string.IsNullOrEmpty(data.FileName))
            {
                return string.Empty;
            }

            try
            {
                #region ファイルのチェック
                // ファイルが存在するか
                // 対応している画像ファイルか
                if (!File.Exists(data.FileName))
                {
                    // Both checks throw into the catch below, which shows the exception message
                    // and returns an empty path. The caller therefore treats a rejected file the
                    // same as a cancelled dialog.
                    throw new OpenFileNotFoundApplicationException(Nx.Properties.Resources.KEY_MESD1_MESSAGE015, data.FileName);
                }
                if (!FileChecker.IsSupportedImageFile(data.FileName))
                {
                    throw new WrongFileContentException(Nx.Properties.Resources.KEY_MESSAGE126, data.FileName);
                }
                #endregion
                return data.FileName;
            }
            catch (Exception e)
            {
                TheLogger.Info($"OpenImgFile End ", this.GetType().Name, "BrowseImageClick", 333);
                TheLogger.Info(e.GetType().ToString(), this.GetType().Name, "BrowseImageClick", 334);
                TheLogger.Info(e.InnerException?.GetType().Name, this.GetType().Name, "BrowseImageClick", 335);
                RaiseErrorMessage(e.Message);
                return string.Empty;
            }
        }

        /// <summary>
        /// BitmapをBitmapImageに変換する（WPFで表示するため）
        /// </summary>
        /// <param name="bitmap">変換するBitmapクラスのスナップ</param>
        private BitmapImage Bitmap2BitmapImage(Bitmap bitmap)
        {

            // Encodes a copy of the bitmap as BMP into memory, then decodes that stream into a
            // BitmapImage.
            Bitmap bmp = new Bitmap(bitmap);
            BitmapImage bmp_image = new BitmapImage();
            MemoryStream st = new MemoryStream();
            bmp.Save(st, ImageFormat.Bmp);
            bmp_image.BeginInit();
            // Save leaves the position at the end of the stream, where the decoder would find no
            // data, so it is rewound first.
            st.Seek(0, SeekOrigin.Begin);
            bmp_image.StreamSource = st;
            bmp_image.EndInit();

            return bmp_image;
        }

        /// <summary>
        /// BitmapSourceをBitmapに変換する（System.Drawingの処理を行うため）
        /// </summary>
        /// <param name="bitmapsource">変換するBitmapSourceクラスのスナップ</param>
        public System.Drawing.Bitmap BitmapSource2Bitmap(BitmapSource bitmapsource)
        {
            System.Drawing.Bitmap bitmap;
            using (MemoryStream stream = new MemoryStream())
            {
                BmpBitmapEncoder encoder = new BmpBitmapEncoder();
                encoder.Frames.Add(BitmapFrame.Create(bitmapsource));
                encoder.Save(stream);
                // The bitmap is copied while the stream is still open, so the copy does not depend
                // on the stream the using block disposes.
                using (System.Drawing.Bitmap temp = new System.Drawing.Bitmap(stream))
                {
                    bitmap = new System.Drawing.Bitmap(temp);
                }
            }

            return bitmap;
        }

        /// <summary>
        /// BitmapImageをBitmapに変換する
        /// </summary>
        /// <param name="bitmapimage">変換するBitmapImageクラスのスナップ</param>
        public System.Drawing.Bitmap BitmapImage2Bitmap( BitmapImage bitmapimage )
        {
            // BitmapImageをBitmapSourceに変換可能
            BitmapSource bitmapsource = bitmapimage as BitmapSource;
            return BitmapSource2Bitmap(bitmapsource);
        }

        /// <summary>
        /// エラーメッセージを表示する
        /// </summary>
        /// <param name="message"></param>
        public void RaiseErrorMessage(string message)
        {
            // Shows an error window with a localized title; the empty callback means nothing
            // follows when it is closed.
            MyMessageWindowRequest.Raise(MessageWindowRequest.Error(message, TheGlobalization.Default.T(Nx.Properties.Resources.KEY_MESSAGE133)), request => { });
        }

        /// <summary>
        /// Returns the folder if it exists, otherwise its nearest existing ancestor. It returns an
        /// empty string for a null or empty path, or when no ancestor exists. For example, a path
        /// whose last two folders are missing yields its grandparent.
        /// </summary>
        private string FolderPathChecked(string folder)
        {
            string tempfolder = folder;
            if (string.IsNullOrEmpty(folder))
            {
                tempfolder = string.Empty;
                return tempfolder;
            }

            while (true)
            {
                if (System.IO.Directory.Exists(tempfolder))
                {
                    break;
                }

                // GetParent returns null at the root, which ends the climb with an empty result.
                var parentFolder = System.IO.Directory.GetParent(tempfolder);

                if (parentFolder == null)
                {
                    tempfolder = string.Empty;
                    break;
                }

                tempfolder = parentFolder.FullName;
            }

            return tempfolder;
        }
    }
}
