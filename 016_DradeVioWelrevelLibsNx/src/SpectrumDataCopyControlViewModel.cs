/*
 * Lets the user pick a start and end wavelength from a combo list built by SetComboBoxItems. It
 * copies the parent's spectrum values in that range to the clipboard as tab-separated text, and
 * passes split clipboard text back to the parent to paste from the chosen start wavelength.
 * ParentViewModel and the two clipboard delegates are set from outside. SetComboBoxItems must run
 * before either command, because the commands index into SpectrumWaveLength.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// Spectrum Copy Control ViewModel Class
    /// </summary>
    public class SpectrumDataCopyControlViewModel : BindableBase
    {
        /// <summary>
        /// Paste separators are tab, the platform newline and bare "\n", so tab-separated rows and
        /// CRLF or LF lines all break into single values; empty pieces are kept.
        /// </summary>
        private string[] _clipboardSplitStrings;

        /// <summary>
        /// Holds an index into SpectrumWaveLength, not a wavelength.
        /// </summary>
        private int _copyStartValue;
        /// <summary>
        /// コピー開始位置バインドプロパティ
        /// </summary>
        public int CopyStartIndex
        {
            get { return this._copyStartValue; }
            set { SetProperty(ref this._copyStartValue, value); }
        }

        private int _copyEndValue;
        /// <summary>
        /// コピー終了位置バインドプロパティ
        /// </summary>
        public int CopyEndIndex
        {
            get { return this._copyEndValue; }
            set { SetProperty(ref this._copyEndValue, value); }
        }

        /// <summary>
        /// 波長表示リスト
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<int>> SpectrumWaveLength { get; private set; }

        /// <summary>
        /// ペーストボタン表示フラグ
        /// </summary>
        public bool IsCopyOnly { get; private set; }

        private bool _isEnabled;
        /// <summary>
        /// IsEnabled
        /// </summary>
        public bool IsEnabled
        {
            get { return this._isEnabled; }
            set { SetProperty(ref this._isEnabled, value); }
        }

        /// <summary>
        /// TitleMargin
        /// </summary>
        public Thickness TitleMargin { get; set; }

        /// <summary>
        /// StartComboMargin
        /// </summary>
        public Thickness StartComboMargin { get; set; }

        /// <summary>
        /// HyphenMargin
        /// </summary>
        public Thickness HyphenMargin { get; set; }

        /// <summary>
        /// EndComboMargin
        /// </summary>
        public Thickness EndComboMargin { get; set; }

        /// <summary>
        /// CopyButtonMargin
        /// </summary>
        public Thickness CopyButtonMargin { get; set; }

        /// <summary>
        /// PasteButtonMargin
        /// </summary>
        public Thickness PasteButtonMargin { get; set; }

        /// <summary>
        /// 親VM
        /// </summary>
        public ISpectrumDataCopyControl ParentViewModel { get; set; }

        /// <summary>
        /// Bound to the copy button; the command can always execute.
        /// </summary>
        public ICommand CopyCommand { get; set; }

        public ICommand PasteCommand { get; set; }

        /// <summary>
        /// Receives the copied text; it is invoked without a null check, so it must be assigned
        /// before copying.
        /// </summary>
        public Action<string> SetClipboardAction { get; set; }

        /// <summary>
        /// Supplies the clipboard text for paste; any failure from it is swallowed in ExecutePaste.
        /// </summary>
        public Func<string> GetClipboardFunc { get; set; }

        /// <summary>
        /// Initializes a new instance of the SpectrumDataCopyControlViewModel class.
        /// </summary>
        /// <param name="isCopyOnly"></param>
        public SpectrumDataCopyControlViewModel(bool isCopyOnly)
        {
            this._clipboardSplitStrings = new string[] { Constants.TAB, System.Environment.NewLine, "\n" };

            this.IsCopyOnly = isCopyOnly;

            // Backs MyMessageWindowRequest, through which RaiseError shows its dialog.
            this.myMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            this.CopyCommand = new DelegateCommand(this.ExecuteCopy, () => true);
            this.PasteCommand = new DelegateCommand(this.ExecutePaste, () => true);
        }

        /// <summary>
        /// コンボボックス項目設定
        /// </summary>
        /// <param name="waveLengthFrom">開始波長</param>
        /// <param name="waveLengthTo">終了波長</param>
        /// <param name="waveLengthPitch">ピッチ</param>
        public void SetComboBoxItems(int waveLengthFrom, int waveLengthTo, int waveLengthPitch)
        {
            // Rebuilds the list inclusively, for example from 380 to 780 with pitch 10 gives 41
            // items. With 785 as the end the last item is still 780, and the pitch must be
            // positive for the loop to end.
            this.SpectrumWaveLength = new ObservableCollection<WelrevelComboBoxItem<int>>();

            for (var wavelength = waveLengthFrom; wavelength <= waveLengthTo; wavelength += waveLengthPitch)
            {
                this.SpectrumWaveLength.Add(new WelrevelComboBoxItem<int>(wavelength, wavelength + Constants.UNIT_nm));
            }

            // The default selection spans the whole list. An empty list (from greater than to)
            // leaves the end index at -1.
            this.CopyStartIndex = 0;
            this.CopyEndIndex = this.SpectrumWaveLength.Count - 1;
        }

        /// <summary>
        /// コピーボタン押下
        /// </summary>
        private void ExecuteCopy()
        {
            // A reversed range shows an error and copies nothing.
            if (this.CopyStartIndex > this.CopyEndIndex)
            {
                this.RaiseError(TheGlobalization.Default.T(Properties.Resources.E_HALADJ_SA_INPUT_VALUE));
                return;
            }

            Dictionary<int, double> spectrumData = this.ParentViewModel.GetSpectrumData();
            string copyText = string.Empty;
            bool isExecCopy = false;
            // Walks the parent's dictionary in enumeration order and starts appending at the key
            // equal to the start wavelength. It stops after the end key, so keys 380, 390, 400
            // with start 390 and end 400 yield "v390<TAB>v400". If the start key is absent,
            // nothing is copied.
            foreach (KeyValuePair<int, double> item in spectrumData)
            {
                if (item.Key == this.SpectrumWaveLength[this.CopyStartIndex].Value)
                {
                    isExecCopy = true;
                }

                if (isExecCopy)
                {
                    // The tab goes only between values, never before the first one.
                    if (!string.IsNullOrEmpty(copyText))
                    {
                        copyText += Constants.TAB;
                    }

                    // Numbers are formatted with the culture from ManualCultureInfo.
                    copyText += item.Value.ToString(ManualCultureInfo.GetCultureInfo());
                }

                if (item.Key == this.SpectrumWaveLength[this.CopyEndIndex].Value)
                {
                    break;
                }
            }

            // When nothing matched, the clipboard is left untouched.
            if (!string.IsNullOrEmpty(copyText))
            {
                this.SetClipboardAction.Invoke(copyText);
            }
        }

        /// <summary>
        /// ペーストボタン押下
        /// </summary>
        private void ExecutePaste()
        {
            // Any exception, including from the parent's paste, is ignored, and the user gets no
            // message.
            try
            {
                string[] clipboardDataSplitString = this.GetClipboardFunc.Invoke().Split(this._clipboardSplitStrings, StringSplitOptions.None);
                // The parent decides how the pieces map onto wavelengths from the start value
                // given here.
                this.ParentViewModel.PasteSpectrumData(clipboardDataSplitString, this.SpectrumWaveLength[this.CopyStartIndex].Value);
            }
            catch
            {
                /* クリップボードのアクセスに失敗したら無視 */
            }
        }

        /// <summary>
        /// Raise Error
        /// </summary>
        /// <param name="message">message</param>
        private void RaiseError(string message)
        {
            // The error dialog uses the application name as its title.
            this.MyMessageWindowRequest.Raise(MessageWindowRequest.Error(message, Constants.APPLICATION_NAME));
        }

        /// <summary>
        /// Message Request
        /// </summary>
        private readonly WelrevelInteractionRequest<MessageWindowRequest> myMessageWindowRequest;

        /// <summary>
        /// Exposed so the view can bind to the request and show the dialog.
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest
        {
            get
            {
                return this.myMessageWindowRequest;
            }
        }
    }
}
