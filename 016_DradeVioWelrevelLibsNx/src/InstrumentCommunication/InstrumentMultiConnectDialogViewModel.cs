/*
 * View model for a dialog that lists instrument communication settings, lets the user tick several
 * rows and connects them together as a group. Load copies the given settings into a bound
 * collection, subscribes to each row's change events and pads the list with unavailable rows up to
 * eight. A tick-order list records the selection, and its first entry is the main sensor. Connect
 * marks that entry as the parent of the others, checks the main sensor plugin's combination mask
 * and the sensor limit, then calls the model and closes the window. EventCancele must run when the
 * dialog closes to undo the subscriptions made in Load.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Exceptions;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Nx.Requests;
using DradeVio.Welrevel.Libs.Sensor;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Nx.InstrumentCommunication
{
    /// <summary>
    /// 計測器の複数接続可能な通信設定画面のViewModel
    /// </summary>
    public class InstrumentMultiConnectDialogViewModel : BindableBase
    {
        /// <summary>
        /// 接続可能な最大センサー数
        /// </summary>
        private static readonly int _maxConnectSensorsCount = 5;

        /// <summary>
        /// スクロールバーが表示される行数
        /// </summary>
        private static int _scrollBarVisibledRowCount = 8;

        /// <summary>
        /// Rows bound to the view: the real settings first, then the placeholder rows added by
        /// MergeCommunicationSettingModels.
        /// </summary>
        private ObservableCollection<InstrumentCommunicationSetting> _instrumentCommunicationSettings;
        private InstrumentCommunicationSetting _selectedInstrumentCommunicationSetting;

        /// <summary>
        /// Backing field for CanExecuteConnect, which ConnectCommand observes to enable or disable
        /// itself.
        /// </summary>
        private bool _canConnect;

        private bool _visibilityConnect;

        private bool _verticalScrollBarVisibility;

        /// <summary>
        /// Written by SetDisconnectButtonResult when the disconnect confirmation dialog reports
        /// which button was pressed.
        /// </summary>
        private WelrevelStandardButton _confirmButtonResult;

        private InstrumentCommunicationModel _model;

        private readonly bool _canEditSensorInformation;
        private readonly bool _canConnectSensor;
        private readonly bool _canDisconnectSensor;
        private bool _isConnected;

        /// <summary>
        /// A snapshot taken with ToList in the constructor, so padding rows are added to the bound
        /// collection and never to this list.
        /// </summary>
        private readonly List<InstrumentCommunicationSetting> _originalConeectedDeviceList;

        /// <summary>
        /// Ticked rows in the order they were ticked; index 0 is the main sensor and becomes the
        /// parent of the rest in Connect.
        /// </summary>
        private List<InstrumentCommunicationSetting> _selectedNumberList;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="model">モデル</param>
        /// <param name="settings">通信設定の一覧</param>
        public InstrumentMultiConnectDialogViewModel(InstrumentCommunicationModel model, IEnumerable<InstrumentCommunicationSetting> settings)
        {
            _model = model;
            // Both feature flags are read once, here; later changes in the model are not reflected
            // in the buttons.
            _canConnectSensor = _model.IsConnectSensorFeatureAvailable();
            _canDisconnectSensor = _model.IsDisConnectSensorFeatureAvailable();

            #region ICommand
            // ObservesProperty makes Prism raise CanExecuteChanged whenever CanExecuteConnect
            // changes, so the button follows UpdateAllButtonsVisibility without manual
            // notification.
            ConnectCommand = new DelegateCommand(Connect, CanConnect).ObservesProperty(() => CanExecuteConnect);

            #endregion
            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // Must be set before Load, which reads the list through OriginalConeectedDeviceList.
            _originalConeectedDeviceList = settings.ToList();

            Load();

            DisconnectConfirmMessageCommand = new DelegateCommand(DisconnectConfirmMessage, () => true);

        }

        /// <summary>
        /// 計測器情報が変更可能か
        /// </summary>
        public bool CanEditSensorInfomation
        {
            get { return _canEditSensorInformation; }
        }
        /// <summary>
        /// 計測器に接続可能か
        /// </summary>
        public bool CanConnectSensor
        {
            get { return _canConnectSensor; }
        }
        /// <summary>
        /// 計測器の接続解除が可能か
        /// </summary>
        public bool CanDisconnectSensor
        {
            get { return _canDisconnectSensor; }
        }
        /// <summary>
        /// 計測器に接続できたか
        /// </summary>
        public bool IsConnected
        {
            get { return _isConnected; }
            // Set to true only after the model's Connect returns without throwing, and to false on
            // either error path, so the dialog's owner can read the outcome once the window
            // closes.
            set { _isConnected = value; }
        }

        /// <summary>
        /// 元々の接続デバイス一覧
        /// </summary>
        public List<InstrumentCommunicationSetting> OriginalConeectedDeviceList
        {
            get { return _originalConeectedDeviceList; }
        }
        /// <summary>
        /// 選択された番号
        /// </summary>
        public List<InstrumentCommunicationSetting> SelectedNumberList
        {
            get { return _selectedNumberList; }
            set { _selectedNumberList = value; }
        }
        /// <summary>
        /// 通信設定モデル
        /// </summary>
        public ObservableCollection<InstrumentCommunicationSetting> InstrumentCommunicationSettings
        {
            get { return _instrumentCommunicationSettings; }
            set
            {
                SetProperty(ref _instrumentCommunicationSettings, value);
            }
        }

        /// <summary>
        /// 選択された通信設定モデル
        /// </summary>
        public InstrumentCommunicationSetting SelectedInstrumentCommunicationSetting
        {
            get { return _selectedInstrumentCommunicationSetting; }
            set
            {
                SetProperty(ref _selectedInstrumentCommunicationSetting, value);
            }
        }

        /// <summary>
        /// 接続ボタンクリック可否フラグ
        /// </summary>
        public bool CanExecuteConnect
        {
            get { return _canConnect; }
            set
            {
                SetProperty(ref _canConnect, value);
            }
        }

        /// <summary>
        /// 接続ボタンの表示可否フラグ
        /// </summary>
        public bool VisibilityConnect
        {
            get => _visibilityConnect;
            set => SetProperty(ref _visibilityConnect, value);
        }

        /// <summary>
        /// 垂直スクロールバーの表示可否フラグ
        /// </summary>
        public bool VerticalScrollBarVisibility
        {
            get => _verticalScrollBarVisibility;
            set => SetProperty(ref _verticalScrollBarVisibility, value);
        }

        public ICommand ConnectCommand { get; }
        public ICommand DisconnectConfirmMessageCommand { get; }
        public ICommand ConnectFailedErrorMessageCommand { get; }
        public ICommand DisconnectedInfoMessageCommand { get; }

        /// <summary>
        /// キャンセルコマンド
        /// </summary>
        public ICommand CloseWindowCommand { get; set; }

        /// <summary>
        /// ダイアログ表示用リクエスト
        /// </summary>
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; }

        public WelrevelInteractionRequest<InstrumentCommunicationSettingRequest> InstrumentCommunicationSettingsRequest { get; }

        /// <summary>
        /// 通信設定の一覧を読み込みます。
        /// </summary>
        private void Load()
        {
            // The highlighted row is cleared and then reset to the first row flagged
            // IsDefaultConnect, if there is one. It is a single highlight, separate from the
            // ticked rows.
            SelectedInstrumentCommunicationSetting = null;
            var communicationSettings = OriginalConeectedDeviceList;

            SelectedNumberList = new List<InstrumentCommunicationSetting>();
            var settings = communicationSettings.Where(x => x.IsDefaultConnect == true);
            if (settings.Any())
            {
                SelectedInstrumentCommunicationSetting = settings.First();
            }

            InstrumentCommunicationSettings = new ObservableCollection<InstrumentCommunicationSetting>(communicationSettings);
            foreach (var setting in InstrumentCommunicationSettings)
            {
                // Only the real settings are subscribed; placeholder rows are added afterwards and
                // raise nothing here.
                setting.PropertyChanged += SelectedInstrumentCommunicationSetting_PropertyChanged;
            }
            MergeCommunicationSettingModels();

            // Checked after padding, so it turns true only with more than eight real settings:
            // five settings pad to eight rows and show no bar, nine show one.
            VerticalScrollBarVisibility = IsVerticalScrollBarVisibility();
            UpdateAllButtonsVisibility();
        }


        /// <summary>
        /// 閉じるclick時にViewModelからイベントを解除
        /// </summary>
        public void EventCancele()
        {
            foreach (var setting in InstrumentCommunicationSettings)
            {
                // Undoes the subscriptions made in Load so the shared setting objects stop calling
                // into this view model after the dialog closes.
                setting.PropertyChanged -= SelectedInstrumentCommunicationSetting_PropertyChanged;
            }
        }

        #region Method(Protected)

        /// <summary>
        /// プロパティ変更通知イベント発行前の処理
        /// </summary>
        /// <param name="args">イベント結果</param>
        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            // The base call raises the event first; the highlighted row changing then refreshes
            // the connect button state.
            base.OnPropertyChanged(args);

            switch (args.PropertyName)
            {
                case "SelectedInstrumentCommunicationSetting":
                    UpdateAllButtonsVisibility();
                    break;
            }
        }

        #endregion

        #region Method(Private)

        /// <summary>
        ///ボタンの表示有無を更新します
        /// </summary>
        private void UpdateAllButtonsVisibility()
        {
            var isSelectedSetting = false;
            // The null guard lets this run before InstrumentCommunicationSettings is first
            // assigned, since the highlight change in Load comes before the collection exists.
            foreach (var outerKey in InstrumentCommunicationSettings ?? Enumerable.Empty<InstrumentCommunicationSetting>())
            {
                if (outerKey.IsSelected)
                {
                    isSelectedSetting = true;
                    break;
                }
            }

            // A null or empty list leaves the connect button disabled even if the loop above found
            // nothing.
            if (InstrumentCommunicationSettings == null || !InstrumentCommunicationSettings.Any())
            {
                isSelectedSetting = false;
            }

            // Connect is enabled only when at least one row is ticked and the model offers the
            // connect feature. The button itself is always shown.
            CanExecuteConnect = isSelectedSetting && CanConnectSensor;
            VisibilityConnect = true;
        }

        /// <summary>
        /// 選択している通信設定のプロパティ変更時のイベントです。
        /// </summary>
        /// <param name="sender">送信者</param>
        /// <param name="e">パラメータ</param>
        private void SelectedInstrumentCommunicationSetting_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var ins = sender as InstrumentCommunicationSetting;

            // Only tick changes matter; other property changes on a row are ignored.
            if (e.PropertyName == "IsSelected")
            {
                // Updates the tick-order list first so the main flag is already correct when the
                // button state is recomputed.
                UpdateSelectedNum(ins, ins.IsSelected);
                UpdateAllButtonsVisibility();
            }
        }

        private bool IsVerticalScrollBarVisibility()
        {
            return InstrumentCommunicationSettings.Count() > _scrollBarVisibledRowCount;
        }

        /// <summary>
        /// 通信設定モデルを足りないフィルターのモデルの分を統合して最終的に表示したい通信設定の一覧
        /// </summary>
        private void MergeCommunicationSettingModels()
        {
            // Fills the collection up to eight rows with IsAvailable false. For example, three
            // real settings get five placeholders, and ten get none.
            for (int cnt = InstrumentCommunicationSettings.Count(); cnt < _scrollBarVisibledRowCount;cnt++)
            {
                InstrumentCommunicationSettings.Add(new InstrumentCommunicationSetting() { IsAvailable = false });
            }
        }

        private bool CanConnect()
        {
            return CanExecuteConnect;
        }

        /// <summary>
        /// 接続します。
        /// </summary>
        private void Connect()
        {
            if (SelectedNumberList.Any())
            {
                // The first ticked row gives its serial number to every selected row, and then its
                // own Parent is reset to empty. With ticks A, B, C, A gets an empty Parent, while
                // B and C get A's serial, which is how CanConnectSensors finds the main.
                var mainSerialNumber = SelectedNumberList.FirstOrDefault().SerialNumber;
                foreach (var selected in SelectedNumberList)
                {
                    selected.Parent = mainSerialNumber;
                }

                SelectedNumberList.FirstOrDefault().Parent = string.Empty;
            }

            //接続可能なコンボの組み合わせの場合は接続
            if (!CanConnectSensors(SelectedNumberList))
            {//接続されているセンサーの中に組み合わせ不可のセンサーがある場合
                // The combination check runs before the count check, so a group of six that also
                // fails the mask shows only the combination error.
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.CanNotConnectErrorMessage), Properties.Resources.Error, WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.High));
                return;
            }

            //接続台数をオーバーしていたら発生するエラー
            //接続されるついていない限り発生しないはず
            if (SelectedNumberList.Count() > _maxConnectSensorsCount)
            {
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(Properties.Resources.OverMaxConnectSensorsMessage), Properties.Resources.Error, WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.High));
                return;
            }

            try
            {
                _model.Connect(SelectedNumberList);
                IsConnected = true;  // 接続が終わったことを親のモデルに通知します
                // Runs only after the model's Connect returns; any exception skips the close and
                // leaves the dialog open for another try.
                CloseWindowCommand.Execute(null);    // ウィンドウを閉じます
            }
            catch (WelrevelApplicationException exception) when (exception is FileLockApplicationException || exception is SaveDirectoryNotFoundApplicationException)
            {
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(exception.Message, Properties.Resources.Error, WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.High));
                IsConnected = false;
            }
            catch (Exception exception)
            {
                // The message is built from the highlighted row (set in Load to the
                // default-connect row), not from the main of the ticked group.
                var message = _model.GetCommunicationErrorString(exception, _selectedInstrumentCommunicationSetting, _model.GetSensorPlugin(_selectedInstrumentCommunicationSetting), null);
                MyMessageWindowRequest.Raise(MessageWindowRequest.Error(message, Properties.Resources.Error, WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageWindowRequest.MessageLevel.High));
                IsConnected = false;
            }
        }

        /// <summary>
        /// This works on the row that raised the IsSelected event, whatever row is
        /// highlighted.
        /// </summary>
        private void UpdateSelectedNum(InstrumentCommunicationSetting changedSetting, bool isSelected)
        {
            // Ticking adds a row once, at the end, so the order of ticks decides the main. Any
            // other case, including a repeated tick, goes to the removal branch.
            if (isSelected && !SelectedNumberList.Contains(changedSetting))
            {
                SelectedNumberList.Add(changedSetting);
            }
            else
            {
                // 解除対象がメインの場合は解除前にフラグを外しておく
                if (SelectedNumberList.FirstOrDefault().Equals(changedSetting))
                {
                    // The flag is cleared before removal, because after it the next row becomes
                    // first and is flagged as main below. For example, with ticks A then B,
                    // unticking A moves the main to B.
                    changedSetting.IsMain = false;
                }
                SelectedNumberList.Remove(changedSetting);
            }

            if (SelectedNumberList.Any())
            {
                // 最初に更新したやつをメインにする
                SelectedNumberList.FirstOrDefault().IsMain = true;
                return;
            }

            // Once nothing is ticked, every row, placeholders included, has IsMain cleared.
            foreach (var scs in InstrumentCommunicationSettings)
            {
                scs.IsMain = false;            
            }
        }

        private bool CanConnectSensors(IEnumerable<InstrumentCommunicationSetting> instComSettings)
        {

            // A single sensor needs no combination check and always passes.
            if ( instComSettings.Count() == 1)
            {
                return true;
            }

            //メインは確実に存在するので、これで求められる。first()でも良い
            var mainInstCommSetting = instComSettings.Where(x => x.Parent == string.Empty).First();

            //mainSettingから色々取得しておこう。
            var mainSensorPlugin = _model.GetSensorPlugin(mainInstCommSetting);
            var maskData = mainSensorPlugin.PermissionConnectSensors;//組み合わせを規定するmask情報の取得
            // A zero mask rejects any group of two or more.
            if(maskData == 0)
            {//power OFFなど何も接続できない
                return false;
            }

            //mainInstCommSettingとの比較ができるようにフラグをたてておく。
            var isSameEntity = (maskData & 0b111) == 0b111;
            var isSameModel  = (maskData & 0b010) == 0b010;
            var isSameSeries = (maskData & 0b001) == 0b001;

            var slaveInstCommSettings = instComSettings.Where(x => x.Parent != string.Empty);

            //センサープラグインからの共通情報を先に取得しておく
            var seriesName = mainSensorPlugin.SensorSeries;
            var instrumentName = mainSensorPlugin.InstrumentName;

            // Each slave must pass at least one enabled check, and the first slave that passes
            // none rejects the whole group.
            foreach (var slave in slaveInstCommSettings)
            {
                var isOK = false;
                var slaveSposr = _model.GetSensorPlugin(slave);
                if (isSameEntity) { isOK = true; }
                // The model flag is checked against the instrument name, and the series flag
                // against the series; a slave passes if any one of the enabled checks holds.
                if (isSameModel && instrumentName == slaveSposr.InstrumentName) {  isOK = true; }
                if (isSameSeries && seriesName == slaveSposr.SensorSeries) { isOK = true; }
                if ( isOK == false) { return false; }
            }
            //成功したのでOK
            return true;
        }

        #endregion

        private void DisconnectConfirmMessage()
        {
            // Both texts are passed through TheGlobalization before display.
            string confirmationMessage = TheGlobalization.Default.T(Properties.Resources.Option_Button_Confirm);
            string message = TheGlobalization.Default.T(Properties.Resources.GUIID_R20120481);
            // Reset before raising so an answer from an earlier confirmation is not carried over.
            _confirmButtonResult = WelrevelStandardButton.None;
            // The dialog offers Yes and No with No as the default; the answer is returned through
            // SetDisconnectButtonResult.
            MyMessageWindowRequest.Raise(MessageWindowRequest.Confirmation(message, confirmationMessage, WelrevelStandardButton.Yes | WelrevelStandardButton.No, WelrevelStandardButton.No, MessageWindowRequest.MessageLevel.High), SetDisconnectButtonResult);

        }

        private void SetDisconnectButtonResult(MessageWindowRequest request)
        {
            // Stores the pressed button; this is the only place the confirmation answer is
            // recorded.
            _confirmButtonResult = request.ButtonResult;
        }

    }
}
