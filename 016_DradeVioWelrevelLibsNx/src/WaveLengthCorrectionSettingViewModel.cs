using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// 波長校正設定の自動実行の実行間隔の設定画面のViewModel
    /// </summary>
    public class WaveLengthCorrectionSettingViewModel : BindableBase
    {
        /// <summary>
        /// The values are in the order they appear in the combo box, and the first entry becomes
        /// the default selection, so reordering the list changes the default.
        /// </summary>
        private static readonly List<int> ReinvokeSpan = new List<int>() { 1, 7, 30, 180, 365 };     // 選択可能な実行間隔

        private WelrevelComboBoxItem<int> _selectedSpan;

        /// <summary>
        /// 波長校正の自動実行の間隔を保存するコマンド
        /// </summary>
        public System.Windows.Input.ICommand SaveReInvokeSpanCommand { get; set; }

        /// <summary>
        /// 画面を閉じる処理
        /// </summary>
        public Action CloseAction { get; set; }
        /// <summary>
        /// 選択された実行間隔
        /// </summary>
        public WelrevelComboBoxItem<int> SelectedSpan
        {
            get { return _selectedSpan; }
            set { SetProperty(ref _selectedSpan, value); }
        }

        /// <summary>
        /// 実行間隔コンボボックス用リスト
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<int>> ReInvokeSpanList { get; set; }

        private readonly string warningMsg; //!< 初回実行間隔メッセージ

        /// <summary>
        /// 初回実行間隔メッセージ
        /// </summary>
        public string WarningMsg
        {
            get { return warningMsg; }
        }

        /// <summary>
        /// 入力された値をセットして、画面を閉じる
        /// </summary>
        private void SaveInvokeSpanMethod()
        {
            // The save command only closes the dialog and writes nothing back, so the caller has
            // to read SelectedSpan after it closes.
            CloseAction();
        }

        /// <summary>
        /// コンボボックスに実行間隔のリストを設定する
        /// </summary>
        private void LoadComboBox()
        {
            // A new collection replaces the property without raising a change notification, so
            // this is only safe while it runs from the constructor, before any binding reads the
            // property.
            ReInvokeSpanList = new ObservableCollection<WelrevelComboBoxItem<int>>();
            foreach (int span in ReinvokeSpan)
            {
                ReInvokeSpanList.Add(new WelrevelComboBoxItem<int>(span, span.ToString()));
            }
            // First() throws on an empty sequence, so ReinvokeSpan must never be empty.
            SelectedSpan = ReInvokeSpanList.First();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="mode">Noneの場合波長校正の設定項目のみ表示、Autoの場合有効期間も表示</param>
        public WaveLengthCorrectionSettingViewModel(WavelengthInvokeMode mode)
        {
            SaveReInvokeSpanCommand = new DelegateCommand(SaveInvokeSpanMethod);
            LoadComboBox();
            // Warning mode shows the warning text and every other mode shows the alternative text, so
            // any new mode value falls into the non-Warning branch.
            warningMsg = mode == WavelengthInvokeMode.Warning ? TheGlobalization.Default.T(IDString.DialogWLC_Warning) : TheGlobalization.Default.T(IDString.DialogWLC_Protention);
        }
    }
}
