/*
 * Main application window. The constructor checks the license, disables the panel behind a loading
 * indicator and starts an asynchronous initialization. That initialization builds the
 * SkinAppViewModel on a worker thread, then on the UI thread binds the views, subscribes to view
 * model change events, injects dialog and hardware-check delegates into the model, and finally
 * enables the panel. After that, data list changes are pushed into the graph detail view model,
 * and the graph row height follows the minimize and shrink flags. Closing asks the view model
 * whether the current document may be discarded, single letters open the top menus, and
 * DpiWindowChanged fits the window into the screen.
 */
using System;
using System.ComponentModel;
using System.Runtime;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Interop;
using System.Windows.Markup;
using DradeVio.NewCMSA.Core;
using System.Threading.Tasks;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.NewCMSA.Licensing;
using Point = System.Windows.Point;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Gui.WPF;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// SkinMainScreen.xaml の相互作用ロジック
    /// </summary>
    public partial class SkinMainScreen : Window
    {
        /// <summary>
        /// Row heights chosen by SetGraphAreaSize: 342 pixels in shrink mode, 4 star units for full
        /// display (the row takes four shares of the height left over by fixed rows), and 30 pixels
        /// when minimized.
        /// </summary>
        private static readonly int SHRINKMODE_GRAPHAREASIZE = 342;
        private static readonly double SCALINGMODE_GRAPHAREASIZE = 4;
        private static readonly double MINIMIZE_GRAPHAREASIZE = 30;

        /// <summary>
        /// MainViewModel
        /// </summary>
        private SkinAppViewModel _skinAppVM;

        // Async initialization task
        readonly Task _initializationTask;

        // Is initialized flag
        bool _isInitialized;


        //FirstのみOn
        private string _initialFilePath;

        private LayoutInfo _layoutInfo;

        /// <summary>
        /// Main画面Load完了時に実行するアクション
        /// （Startup.csで、CMSAプロジェクトファイルをダブルクリックしてアプリ起動した時などに使う）
        /// </summary>
        public Action MainWindowLoaded { get; set; }

        //DPI対応
        private double _systemDpiScale = new System.Windows.Forms.Form().DeviceDpi / 96.0;

        /// <summary>
        /// Mainウィンドウ
        /// </summary>
        public SkinMainScreen()
        {
            // InitializeComponent must run first, because DisableUIControls and the later steps
            // use the named elements MainPanel and LoadingIndicator created from the XAML.
            InitializeComponent();

            //ウィンドウのClosingイベントで分光データ修正内容の保存と破棄の選択を行うため
            this.Closing += SkinMainScreen_Closing;



            // App.csのInitialFilePathをセットします
            var app = Application.Current as global::NewCMSA.WPF.App;
            // Only a non-empty path is kept, and it is not loaded here; RegisterEventAction loads
            // it once the view model exists.
            if (!string.IsNullOrEmpty(app.InitialFilePath))
            {
                _initialFilePath = app.InitialFilePath;
            }

            // CMSAプロジェクトファイルがダブルクリックで選択された時などの処理
            global::NewCMSA.WPF.App.ArgsReceived += App_ArgsReceived;


            var licenseService =
                CMSALicenseService.Initialize(CMSALicenseService.GetEmsHostname(), CMSALicenseService.GetLmsHostname());
            // Any state other than ENABLE shows the activation reminder. ProductState is read
            // again after the dialog closes, so the process exits with code 0 only if the dialog
            // returned false and the state is DISABLE at that moment; a true or null result, or
            // any other state, lets startup continue.
            if (licenseService.ProductState != NewCMSA_ProductState.ENABLE)
            {
                // Exit-no license:
                //show activation reminder when product state not correct
                var remindActivation = new RemindActivation();
                bool? result = remindActivation.ShowDialog();
                if (result == false)
                {
                    if (licenseService.ProductState == NewCMSA_ProductState.DISABLE)
                    {
                        System.Environment.Exit(0);
                    }
                }
            }

            // The panel stays disabled behind the loading indicator until InitializeTask
            // re-enables it on the UI thread. Until then _skinAppVM is null, which the
            // ArgsReceived handler does not check.
            DisableUIControls();

            // The constructor does not await this. It returns while the view model is still being
            // built, and any exception is shown to the user by the continuation below.
            _initializationTask = InitializeTask(app.AppSetting);
            // OnlyOnFaulted makes this run only when InitializeTask throws. The message box is
            // marshalled to the UI thread because the continuation may run on a pool thread, and
            // GetBaseException unwraps the AggregateException to its innermost cause. If the fault
            // happens before the final UI step, the panel stays disabled and the loading indicator
            // stays visible.
            _initializationTask.ContinueWith(
                t => Dispatcher.InvokeAsync(() => MessageBox.Show(t.Exception.GetBaseException().Message)),
                TaskContinuationOptions.OnlyOnFaulted);
        }

        /// <summary>
        /// Load task
        /// </summary>
        /// <returns></returns>
        private async Task InitializeTask(AppSetting setting)
        {
            // View Model 生成
            _skinAppVM = await CreateViewModelAsync(setting);

            // ViewModel 等へ各種設定を実施
            await RegisterEventAction();

            // >> 初期化成功時の処理 ここから ----
            await Dispatcher.InvokeAsync(() =>
            {
                // Runs only after the view model is built and every binding and handler is in
                // place, so the user cannot act on a half-wired window. MainWindowLoaded is
                // invoked last, after any initial file has been loaded.
                MainPanel.IsEnabled = true;
                this.LoadingIndicator.Visibility = Visibility.Hidden;
                _isInitialized = true;
                this.MainWindowLoaded?.Invoke();
            });
            // << 初期化成功時の処理 ここまで ----
        }


        /// <summary>
        /// ウィンドウハンドルが有効な OS リソースを作成したときに発生
        /// → 起動時の初回のみ OnLoaded よりも前に実行される。
        /// その後の再起動時など、同じウィンドウオブジェクトが再利用される際は OnLoaded の方が前に実行される。
        /// </summary>
        /// <param name="e"></param>
        protected override void OnSourceInitialized(EventArgs e)
        {
            base.OnSourceInitialized(e);
        }


        /// <summary>
        /// ViewModelを生成
        /// </summary>
        /// <returns></returns>
        private async Task<SkinAppViewModel> CreateViewModelAsync(AppSetting setting)
        {
            // The view model, including its sensor plugin collection, is constructed on a thread
            // pool thread so the UI thread keeps drawing the loading indicator meanwhile; the
            // await yields the finished instance.
            return await Task.Run(
                () => new SkinAppViewModel(
                    new SensorPluginCollection("."),
                    new WaitCursorFactoryWPF(),
                    setting));
        }



        /// <summary>
        /// ViewModel 等へ各種設定を実施
        /// </summary>
        private async Task RegisterEventAction()
        {
            // >> UIスレッドでの処理 ここから ----
            await Dispatcher.InvokeAsync(() =>
            {
                // 翻訳：Executeで呼び出したいメソッド名を指定.
                this._skinAppVM.ExitAppAction = this.ExitApp;

                // 翻訳：DataContextの設定
                this.SkinDataDetailDisplayView.DataContext = this._skinAppVM.SkinDataDetailDisplayAreaVM;

                this.DisplayedSkinDataListView.DataContext = this._skinAppVM.DisplayedSDataListVM;
                this.DataContext = _skinAppVM;

                // Subscribing before SetGraphAreaSize means later flag changes resize the row,
                // while the call below applies the size for the flags the view model already
                // holds.
                this._skinAppVM.DisplayedSDataListVM.PropertyChanged += DataList_PropertyChanged;
                this._skinAppVM.SkinDataDetailDisplayAreaVM.PropertyChanged += SkinDataDetailDisplayArea_PropertyChanged;
                this.SetGraphAreaSize();

                // ObsConSp
                this._skinAppVM.ChangeObsConSetting = this.ObsConSettingExecute;

                // The model calls back into these window methods for hardware checks, which open
                // UI through each sensor plugin's window factory. When its remote measurement
                // request is raised, the model asks this window to start the measurement.
                this._skinAppVM.SkinAppModel.CheckHardwareSettingFunction = this.CheckHardwareSettingMethod;
                this._skinAppVM.SkinAppModel.PerformHardwareCheckFunction = this.PerformHardwareCheckInMeasCondiSettingMethod;
                this._skinAppVM.SkinAppModel.RemoteMeasurementRequest.Raised += this.RemoteMeasurementRequest_Raised;


                // CMSAプロジェクトファイルがダブルクリックで選択された時などの処理
                if (!String.IsNullOrEmpty(this._initialFilePath))
                {
                   
                    // Loaded on the UI thread after all handlers above are attached, so any change
                    // events raised while loading already reach them.
                    this._skinAppVM.LoadDocument(_initialFilePath);
                }
            });
            // << UIスレッドでの処理 ここまで ----
        }


        /// <summary>
        /// Disable UIコントロール
        /// </summary>
        private void DisableUIControls()
        {
            this.MainPanel.IsEnabled = false;
            this.LoadingIndicator.Visibility = Visibility.Visible;
        }

        #region ArgsReceivedイベント

        /// <summary>
        /// CMSAプロジェクトファイルがダブルクリックで選択された時などの処理
        /// </summary>
        /// <param name="args"></param>
        private void App_ArgsReceived(string[] args)
        {
            // Only the first argument is treated as a file path; an empty array is ignored.
            if (args.Length >= 1)
            {
                _skinAppVM.LoadDocument(args[0]);
            }
        }
        #endregion

        #region Closingイベント

        private void SkinMainScreen_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // A null view model means initialization has not finished, so the window closes with
            // no discard prompt and no disconnect.
            if (this._skinAppVM == null)
            {
                return;
            }
            // ConfirmDiscardDocument returning false cancels the close and keeps the window open.
            // On true the sensor connection is force-disconnected before the window goes away, and
            // ExitApp reaches this same path through Close.
            if (!(this._skinAppVM.ConfirmDiscardDocument()))
            {
                e.Cancel = true;
            }
            else
            {
                this._skinAppVM.ForceDisconnect();
            }
        }

        #endregion


        #region ウインドウサイズ変更




        /// <summary>
        /// グラフ表示エリアの最小サイズ
        /// </summary>
        private void SetGraphAreaSize()
        {
            // When minimized, both flags are recorded in the app setting history and the row
            // collapses to 30 pixels. When restored, only IsMinimize is recorded, and the row gets
            // 342 pixels in shrink mode or 4 star units otherwise. Example: IsMinimize false and
            // ShrinkMode true give a fixed 342-pixel row.
            if (this._skinAppVM.SkinDataDetailDisplayAreaVM.IsMinimize)
            {
                //グラフ最小化
                this._skinAppVM.SkinAppModel.AppSetting.GraphSettingParametersAppHistory.IsMinimize = true;
                this._skinAppVM.SkinAppModel.AppSetting.GraphSettingParametersAppHistory.ShrinkMode = this._skinAppVM.SkinDataDetailDisplayAreaVM.ShrinkMode;
                SkinDetaliDisplayArea.Height = new GridLength(MINIMIZE_GRAPHAREASIZE, System.Windows.GridUnitType.Pixel);
            }
            else
            {
                //グラフ最小化から元に戻した時
                this._skinAppVM.SkinAppModel.AppSetting.GraphSettingParametersAppHistory.IsMinimize = false;

                if (this._skinAppVM.SkinDataDetailDisplayAreaVM.ShrinkMode)
                {
                    //短縮表示
                    SkinDetaliDisplayArea.Height = new GridLength(SHRINKMODE_GRAPHAREASIZE, System.Windows.GridUnitType.Pixel);
                }
                else
                {
                    //全体表示
                    SkinDetaliDisplayArea.Height = new GridLength(SCALINGMODE_GRAPHAREASIZE, System.Windows.GridUnitType.Star);
                }
            }
        }

        #endregion

        #region　PropertyChangedイベント

        /// <summary>
        /// Only these three property names trigger a refresh; any other change on the data list
        /// view model is ignored.
        /// </summary>
        private void DataList_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //--- 表示項目が変更された場合
            if (e.PropertyName == "IsCheckSelectedRowSkinData" || e.PropertyName == "SelectedItems"
                                                                    || e.PropertyName == "ObservationCondition")
            {
                // Stays null when any link in the null-conditional chain below is null or the
                // properties hold no SampleImage code, and that case clears the displayed image.
                IProperty sampleImageProp = null;

                //データリスト側の設定をグラフ詳細表示側のViewModelに渡す
                _skinAppVM.SkinDataDetailDisplayAreaVM.SkinDataCollection = _skinAppVM.DisplayedSDataListVM.SkinDataCollection;

                //グラフ詳細表示の選択値の更新(設定された値と同じものが存在しない場合先頭行の値が適用されるため)
                _skinAppVM.SkinDataDetailDisplayAreaVM.UpdateSelectedItem(_skinAppVM.DisplayedSDataListVM.SkinDataCollection.SelectedEvaluations);

                //グラフ詳細表示の観測条件
                _skinAppVM.SkinDataDetailDisplayAreaVM.UpdateObservationCondition(_skinAppVM.SkinAppModel.DocumentSetting.ObservationConditionDocHistory);

                //グラフ詳細表示のデータ更新
                foreach (ICanvasItemModel graphItem in _skinAppVM.SkinDataDetailDisplayAreaVM.GraphItems)
                {
                    // Each graph item receives the full evaluation list, the selected evaluations
                    // and the average, after the selection and observation condition above have
                    // been updated.
                    graphItem.UpdateEvaluations(_skinAppVM.DisplayedSDataListVM.SkinDataCollection.Evaluations, _skinAppVM.DisplayedSDataListVM.SkinDataCollection.SelectedEvaluations, _skinAppVM.DisplayedSDataListVM.SkinDataCollection.AverageEvaluation);
                }

                _skinAppVM.DisplayedSDataListVM.SkinDataCollection?.SelectedData?.MeasData?.Properties?.TryGetValue(PropertyCode.SampleImage, out sampleImageProp);

                if (sampleImageProp != null)
                {
                    var sampleImg = sampleImageProp as SampleImage;
                    // A new Bitmap is built from the stored image, so the display area holds its
                    // own bitmap object rather than the measurement's image.
                    _skinAppVM.SkinDataDetailDisplayAreaVM.SampleImage = new System.Drawing.Bitmap(sampleImg.Value);
                }
                else
                {
                    _skinAppVM.SkinDataDetailDisplayAreaVM.SampleImage = null;
                }
            }
            //--------
        }


        #endregion

        #region SkinDataDetailDisplayAreaPropertyChangedイベント

        /// <summary>
        /// グラフ詳細表示側でプロパティの処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void SkinDataDetailDisplayArea_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            //--- 表示変更された場合

            if (e.PropertyName == "ShrinkMode" || e.PropertyName == "IsMinimize")
            {
                // The row is resized first, then the app settings are saved, so the minimize and
                // shrink state just recorded by SetGraphAreaSize is written out.
                SetGraphAreaSize();

                //ファイルをそのまま開いた場合
                this._skinAppVM.SkinAppModel.AppSetting.SaveAs("");
            };

            //--------
        }

        #endregion

        /// <summary>
        /// 観測条件ダイアログ表示
        /// </summary>
        /// <param name="obsConItem"></param>
        private ObservationConditionItem ObsConSettingExecute(ObservationConditionItem obsConItem)
        {
            // ダイアログ表示

            ObsConSettingView obsConSettingView = new ObsConSettingView(obsConItem);

            // Owner and CenterOwner keep the dialog centred over this window. ShowDialog blocks
            // until it closes, and the returned condition is then read from the dialog's view
            // model; the dialog result itself is not consulted.
            obsConSettingView.Owner = this;
            obsConSettingView.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            obsConSettingView.ShowDialog();
            
            return obsConSettingView.ObsConSettingVM.GetUpdatedObservationCondition();
        }


        bool CheckHardwareSettingMethod(ISensor sensor, ISensorPlugin sensorPlugin, IMeasurementCondition condition)
        {
            // Hands the check to the sensor plugin's window factory and passes its bool back to
            // the model unchanged.
            return sensorPlugin.WindowFactory.Cast().CheckHardwareSetting(sensor, condition);
        }

        /// <summary>
        /// MeasCondiWizardUIを呼び出す
        /// </summary>
        /// <param name="measurementCondition">測定条件項目 Measurement condition for update </param>
        /// <param name="trigger">Setting save when setting ok</param>
        /// <returns></returns>
        bool PerformHardwareCheckInMeasCondiSettingMethod(ISensor sensor, ISensorPlugin sensorPlugin,
            IMeasurementCondition condition, bool trigger, HardwareCheckStep step)
        {
            // trigger and step are forwarded to the plugin's hardware setting wizard as given, and
            // the wizard's result is returned to the model unchanged.
            return sensorPlugin.WindowFactory.Cast()
                .PerformHardwareSettingWizard(sensor, condition, trigger, step);
        }

        /// <summary>
        /// Puts an instrument that measures remotely into trigger mode. Its readings and errors
        /// come on the instrument's thread and are handed on on the UI thread.
        /// </summary>
        private void RemoteMeasurementRequest_Raised(object sender, WelrevelInteractionArgs e)
        {
            // The event's request is cast to RemoteMeasurementRequest. When the sensor lacks the
            // RemoteMeasurement capability, nothing is started and neither callback is called from
            // here.
            var request = (DradeVio.Welrevel.Libs.Sensor.Request.RemoteMeasurementRequest)e.Request;
            if (request.Sensor.Capability.RemoteMeasurement)
            {
                // Dispatcher.Invoke is synchronous, so the instrument's thread waits until
                // OnMeasured or OnMeasuredError has finished on the UI thread.
                request.Sensor.StartSensorTriggerMeasurementMode(
                    data => Dispatcher.Invoke(() => request.OnMeasured(data)),
                    error => Dispatcher.Invoke(() => request.OnMeasuredError(error)));
            }
        }

        private void ExitApp()
        {
            // Close raises Closing, so an exit requested by the view model still goes through the
            // discard confirmation and the disconnect.
            this.Close();
        }

        private void Window_PreviewKeyDown(object sender, KeyEventArgs e)
        {
            // Keys typed into a text box, or pressed while a menu item has focus, are left alone.
            if (e.OriginalSource is System.Windows.Controls.TextBox || e.OriginalSource is System.Windows.Controls.MenuItem)
            {
                return;
            }

            // Exactly Alt, exactly Control, or exactly Alt+Control skips the shortcuts. Shift
            // alone, or any combination that includes Shift, falls through to the letter checks.
            if ((Keyboard.Modifiers == ModifierKeys.Alt || Keyboard.Modifiers == ModifierKeys.Control) || Keyboard.Modifiers == (ModifierKeys.Alt | ModifierKeys.Control))
            {
                return;
            }

            // Plain letters open a top menu: F File, V Display, I Inst, D Data, A AppSetting, H
            // Help. The menu is opened, focused and the key marked handled only when the menu is
            // closed; if it is already open, the key passes on.
            if (e.Key == Key.F)
            {
                if (!MenuBar.FileTopMenu.IsSubmenuOpen)
                {
                    MenuBar.FileTopMenu.IsSubmenuOpen = true;
                    MenuBar.FileTopMenu.Focus();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.V)
            {
                if (!MenuBar.DisplayTopMenu.IsSubmenuOpen)
                {
                    MenuBar.DisplayTopMenu.IsSubmenuOpen = true;
                    MenuBar.DisplayTopMenu.Focus();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.I)
            {
                if (!MenuBar.InstTopMenu.IsSubmenuOpen)
                {
                    MenuBar.InstTopMenu.IsSubmenuOpen = true;
                    MenuBar.InstTopMenu.Focus();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.D)
            {
                if (!MenuBar.DataTopMenu.IsSubmenuOpen)
                {
                    MenuBar.DataTopMenu.IsSubmenuOpen = true;
                    MenuBar.DataTopMenu.Focus();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.A)
            {
                if (!MenuBar.AppSettingTopMenu.IsSubmenuOpen)
                {
                    MenuBar.AppSettingTopMenu.IsSubmenuOpen = true;
                    MenuBar.AppSettingTopMenu.Focus();
                    e.Handled = true;
                }
            }
            else if (e.Key == Key.H)
            {
                if (!MenuBar.HelpTopMenu.IsSubmenuOpen)
                {
                    MenuBar.HelpTopMenu.IsSubmenuOpen = true;
                    MenuBar.HelpTopMenu.Focus();
                    e.Handled = true;
                }
            }

        }

        /// <summary>
        /// Window sizes are in device-independent units, so multiplying by _systemDpiScale (the DPI
        /// of a newly created WinForms Form divided by 96) gives physical pixels to compare with
        /// the screen, and results are divided back. Example: at 144 DPI the scale is 1.5, so a
        /// 1400-wide window needs 2100 pixels; on a screen 1920 pixels wide it is set to 1920 / 1.5
        /// = 1280.
        /// </summary>
        public void DpiWindowChanged()
        {
            var screen = System.Windows.Forms.Screen.FromHandle(new WindowInteropHelper(this).Handle);

            // At a scale of exactly 1.0 nothing is adjusted, not even a negative Top.
            if (_systemDpiScale != 1.0)
            {
                if (screen.WorkingArea.Width < this.Width * _systemDpiScale)
                {
                    // The working area excludes docked items such as the taskbar. It is used when
                    // it is smaller than the full bounds; otherwise the bounds size is used.
                    if (screen.WorkingArea.Width < screen.Bounds.Width)
                    {
                        this.Width = screen.WorkingArea.Width / _systemDpiScale;
                    }
                    else
                    {
                        this.Width = screen.Bounds.Width / _systemDpiScale;
                    }
                }
                if (screen.WorkingArea.Height < this.Height * _systemDpiScale)
                {
                    if (screen.WorkingArea.Height < screen.Bounds.Height)
                    {
                        this.Height = screen.WorkingArea.Height / _systemDpiScale;
                    }
                    else
                    {
                        this.Height = screen.Bounds.Height / _systemDpiScale;
                    }
                }
                // After any resizing, a negative Top is set to 0.
                if (this.Top < 0)
                {
                    this.Top = 0;
                }
            }
        }
    }
}
