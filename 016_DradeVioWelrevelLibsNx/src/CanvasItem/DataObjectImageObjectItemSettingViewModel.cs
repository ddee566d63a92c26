/*
 * Backs the image settings dialog. SetImageObjectItem copies an existing item's display type, file
 * name and master flags into the dialog, the bound properties track the user's choices, and the OK
 * command writes them back into that same item before raising CloseView. Choosing a display type
 * through SelectedImageDisplayItem sets the three enabled flags so that only the control matching
 * Target, SampleViewerTarget or Image is enabled, with all three disabled for any other value.
 * SetImageObjectItem must be called before OK runs, since the write-back goes to the item it
 * stored.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;

using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    //====================================================================================
    /// <summary>
    /// 画像表示のダイアログのViewModel
    /// </summary>
    //====================================================================================
    public class DataObjectImageObjectItemSettingViewModel : BindableBase
    {
        #region インスタンス変数宣言

        /// <summary>
        /// 画像表示形式
        /// </summary>
        private ImageDisplayTypeEnum _selectedDisplayItem = ImageDisplayTypeEnum.None;

        /// <summary>
        /// マスター情報を利用するか
        /// </summary>
        private bool _isTarget = false;

        /// <summary>
        /// マスターターゲット情報が設定されているか
        /// </summary>
        private bool _masterTargetEnabled = false;

        /// <summary>
        /// サンプルビューマスター情報を利用するか
        /// </summary>
        private bool _sampleViewerMasterTargetEnabled = false;

        /// <summary>
        /// 画像ファイル参照が有効か
        /// </summary>
        private bool _isImageFileReferenceEnabled = false;

        /// <summary>
        /// OKボタン押下イベント
        /// </summary>
        public event EventHandler<EventArgs> CloseView;

        /// <summary>
        /// OKボタン
        /// </summary>
        private readonly ICommand _okCommand;

        /// <summary>
        /// マスターターゲットが設定されているか
        /// </summary>
        public bool HasMasterTarget { get; set; }

        /// <summary>
        /// サンプルビューイマスターが設定されているか
        /// </summary>
        public bool HasSampleViewerMasterTarget { get; set; }

        public bool IsImageFile { get; set; }

        /// <summary>
        /// 画像ファイル名
        /// </summary>
        public string ImageFileName { get; set; }

        /// <summary>
        /// 元のアイテム
        /// </summary>
        public ImageObjectItem ImageObjectItem { get; private set; }

        #endregion インスタンス変数宣言

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DataObjectImageObjectItemSettingViewModel()
        {            
            //OKボタン押下イベント設定
            _okCommand = new DelegateCommand(ExecuteOk, () => true);
        }

        #endregion コンストラクタ

        #region プロパティ

        /// <summary>
        /// OKボタンコマンド
        /// </summary>
        public ICommand OkCommand
        {
            get { return _okCommand; }
        }

        /// <summary>
        /// 画像表示種別
        /// </summary>
        public ImageDisplayTypeEnum SelectedImageDisplayItem
        {
            get
            {
                return this._selectedDisplayItem;
            }
            set
            {
                // SetProperty raises the change notification. SetDisplayItem then runs on every
                // assignment, even when the value is unchanged, so the enabled flags are
                // recomputed each time.
                SetProperty(ref _selectedDisplayItem, value);                
                SetDisplayItem(_selectedDisplayItem);
            }
        }

        /// <summary>
        /// 表示項目を設定する
        /// </summary>
        /// <param name="displayType"></param>
        private void SetDisplayItem(ImageDisplayTypeEnum displayType)
        {
            // Every case sets all three flags: exactly one is true for Target, SampleViewerTarget
            // or Image, and none for None or any other value. Each private setter raises its own
            // notification.
            switch (displayType)
            {
                case ImageDisplayTypeEnum.Target:
                    {
                        MasterTargetEnabled = true;
                        SampleViewerMasterTargetEnabled = false;
                        ImageFileReferenceEnabled = false;
                        break;
                    }
                case ImageDisplayTypeEnum.SampleViewerTarget:
                    {
                        SampleViewerMasterTargetEnabled = true;
                        MasterTargetEnabled = false;                        
                        ImageFileReferenceEnabled = false;
                        break;
                    }
                case ImageDisplayTypeEnum.Image:
                    {
                        MasterTargetEnabled = false;
                        SampleViewerMasterTargetEnabled = false;
                        ImageFileReferenceEnabled = true;
                        break;
                    }
                default:
                    {
                        MasterTargetEnabled = false;
                        SampleViewerMasterTargetEnabled = false;
                        ImageFileReferenceEnabled = false;
                        break;
                    }
            }

        }

        /// <summary>
        /// マスター情報を利用するか
        /// </summary>
        public bool IsTarget
        {
            get
            {
                return this._isTarget;
            }
            set
            {
                // The enabled flag follows the checkbox value directly and is set before
                // _isTarget, so its notification fires first.
                MasterTargetEnabled = value;
                SetProperty(ref _isTarget, value);
            }
        }

        /// <summary>
        /// マスター情報を利用するか
        /// </summary>
        public bool MasterTargetEnabled
        {
            get
            {
                return this._masterTargetEnabled;
            }
            // Writable only from inside the dialog, through SetDisplayItem, IsTarget and
            // SetImageObjectItem.
            private set
            {
                SetProperty(ref _masterTargetEnabled, value);
            }
        }

        /// <summary>
        /// マスター情報を利用するか
        /// </summary>
        public bool IsSampleViewerTarget
        {
            get
            {
                // Reads and writes the same _isTarget field as IsTarget, so changing either
                // changes what both report. SetProperty notifies only the name of the property
                // being set, and each property drives a different enabled flag.
                return this._isTarget;
            }
            set
            {
                SampleViewerMasterTargetEnabled = value;
                SetProperty(ref _isTarget, value);
            }
        }

        /// <summary>
        /// サンプルビューマスター情報を利用するか
        /// </summary>
        public bool SampleViewerMasterTargetEnabled
        {
            get
            {
                return this._sampleViewerMasterTargetEnabled;
            }
            private set
            {
                SetProperty(ref _sampleViewerMasterTargetEnabled, value);
            }
        }

        /// <summary>
        /// 画像ファイル参照が有効か
        /// </summary>
        public bool ImageFileReferenceEnabled
        {
            get
            {
                return this._isImageFileReferenceEnabled;
            }
            private set
            {
                SetProperty(ref _isImageFileReferenceEnabled, value);
            }
        }
        #endregion プロパティ

        #region メソッド

        //******************************************************************************
        /// <summary>
        /// 元の<see cref="ImageObjectItem"/>の値をダイアログに設定する
        /// </summary>
        /// <param name="imageItem"></param>
        //******************************************************************************
        public void SetImageObjectItem(ImageObjectItem imageItem)
        {
            ImageObjectItem = imageItem;
            // These are plain auto-properties, so loading them raises no change notification.
            HasMasterTarget = imageItem.HasMasterTarget;
            HasSampleViewerMasterTarget = imageItem.HasSampleViewerMasterTarget;
            ImageFileName = imageItem.ImageFileName;
            // The enabled flags are computed straight from the item's display type, matching what
            // SetDisplayItem would produce for the same value.
            MasterTargetEnabled = imageItem.ImageDisplayItem == ImageDisplayTypeEnum.Target;
            SampleViewerMasterTargetEnabled = imageItem.ImageDisplayItem == ImageDisplayTypeEnum.SampleViewerTarget;
            ImageFileReferenceEnabled  = imageItem.ImageDisplayItem == ImageDisplayTypeEnum.Image;
            // The backing field is written directly, bypassing the setter, so no notification for
            // SelectedImageDisplayItem is raised and SetDisplayItem is not called again.
            _selectedDisplayItem = imageItem.ImageDisplayItem;
        }

        //******************************************************************************
        /// <summary>
        ///  現在の状況を取り出し元の<see cref="ImageObjectItem"/>に設定します
        /// </summary>
        //******************************************************************************
        private void SetImageObjectDisplay()
        {
            // Writes the current choices into the item stored by SetImageObjectItem, which is null
            // until that method has run.
            ImageObjectItem.ImageDisplayItem = SelectedImageDisplayItem;

            ImageObjectItem.HasMasterTarget = HasMasterTarget;
            ImageObjectItem.HasSampleViewerMasterTarget = HasSampleViewerMasterTarget;
            ImageObjectItem.ImageFileName = ImageFileName;
        }

        //******************************************************************************
        /// <summary>
        /// OKボタン押下時の処理
        /// </summary>
        //******************************************************************************
        private void ExecuteOk()
        {
            // Values are written back before CloseView is raised, so a handler that closes the
            // dialog and reads the item sees the updated state.
            SetImageObjectDisplay();
            CloseView(this, EventArgs.Empty);
        }

        #endregion メソッド
    }
}
