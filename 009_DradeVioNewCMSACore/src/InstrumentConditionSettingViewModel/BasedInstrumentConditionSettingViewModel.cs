/*
 * Backs the basic instrument-settings dialog. It loads the outlier-calculation state from the
 * current InstrumentMeasurementParameters and offers three outlier parameters in a combo box.
 * Complete runs the host-supplied PerformHardwareCheckFunction and then ApplyInstrumentSetting
 * under a waiter scope; a false result from either stops the sequence. Errors are shown through
 * MyMessageWindowRequest, and disconnect-type exceptions also set ForceDisconnect and close the
 * dialog. After CloseAction runs, the host reads IsCompleted, ForceDisconnect and
 * GetOutlinerCalculator to decide what to keep.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using DradeVio.Welrevel.Libs.Runtime;
using DradeVio.Welrevel.Libs.Sensor;
using DradeVio.Welrevel.Libs.Sensor.Exceptions;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.NewCMSA.Core.InstrumentConditionSettingViewModel
{
    /// <summary>
    /// 基本の装置設定ViewModel
    /// </summary>
    public class BasedInstrumentConditionSettingViewModel : BindableBase
    {
        /// <summary>
        /// Combo item currently chosen; null until UpdateParameter finds a matching entry in
        /// Parameters.
        /// </summary>
        private WelrevelComboBoxItem<OutlinerParameter> _selectedParameters;
        /// <summary>
        /// Sensor condition passed in at construction and handed back unchanged through
        /// MeasurementCondition.
        /// </summary>
        private IMeasurementCondition _condition;
        private double _numberOfOutlinerRange;
        private bool _isWorkingFunction;
        private bool _isOutlierWarning;
        /// <summary>
        /// Creates the progress waiter whose scope wraps both hardware steps in ExecuteComplete.
        /// </summary>
        private IWaiterFactory _waiterFactory;

        /// <summary>
        /// 基本の装置設定ViewModel
        /// </summary>
        /// <param name="parameter">現在の装置測定パラメータ</param>
        /// <param name="sensor">現在接続されているセンサインスタンス</param>
        /// <param name="plugin">接続プラグイン</param>
        /// <param name="condition">設定条件インスタンス</param>
        /// <param name="waiterFactory">プログレス情報インスタンス</param>
        public BasedInstrumentConditionSettingViewModel(InstrumentMeasurementParameters parameter, ISensor sensor, ISensorPlugin plugin, IMeasurementCondition condition, IWaiterFactory waiterFactory)
        {
            MeasurementParameters = parameter;
            IsWorkingFunction = parameter.OutlinerCalculator.IsWorking;
            IsOutlierWarning = parameter.OutlinerCalculator.IsOutlierWarning;
            NumberOfOutlinerRange = parameter.OutlinerCalculator.LimitedRange;
            ConnectedSensor = sensor;
            Plugin = plugin;
            _condition = condition;
            // The list must exist before UpdateParameter runs, because UpdateParameter searches
            // Parameters for the stored value; swapping these two calls would search a null
            // collection.
            LoadMeasComboBox();
            UpdateParameter(parameter.OutlinerCalculator.Parameter);

            MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            CancelCommand = new DelegateCommand(ExecuteCancel);
            CompleteCommand = new DelegateCommand(ExecuteComplete);
            _waiterFactory = waiterFactory;
        }

        public ObservableCollection<WelrevelComboBoxItem<OutlinerParameter>> Parameters { get; private set; }
        public ISensor ConnectedSensor { get; }
        public ISensorPlugin Plugin { get; }
        public InstrumentMeasurementParameters MeasurementParameters { get; }

        public WelrevelComboBoxItem<OutlinerParameter> SelectedParameters
        {
            get { return _selectedParameters; }
            set { SetProperty(ref _selectedParameters, value); }
        }

        public double NumberOfOutlinerRange
        {
            get { return _numberOfOutlinerRange; }
            set { SetProperty(ref _numberOfOutlinerRange, value); }
        }

        /// <summary>
        /// Switching the outlier function off also drops the warning setting. Switching it back on
        /// leaves the warning off until it is set again.
        /// </summary>
        public bool IsWorkingFunction
        {
            get { return _isWorkingFunction; }
            set 
            {
                SetProperty(ref _isWorkingFunction, value);
                if(!value)
                {
                    IsOutlierWarning = false;
                }
            }
        }

        public bool IsOutlierWarning
        {
            get { return _isOutlierWarning; }
            set { SetProperty(ref _isOutlierWarning, value); }
        }

        public ICommand CancelCommand { get; }
        public ICommand CompleteCommand { get; }
        /// <summary>
        /// IsCompleted becomes true only after both hardware steps succeed; ForceDisconnect marks a
        /// close caused by a lost sensor connection.
        /// </summary>
        public bool IsCompleted { get; private set; }
        public bool ForceDisconnect { get; private set; }
        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; private set; }

        public OutlierCalculator GetOutlinerCalculator()
        {
            // Builds the calculator from the dialog's current values, not from the original
            // parameters. SelectedParameters must be non-null here, because its Value is read
            // directly.
            return new OutlierCalculator(SelectedParameters.Value, NumberOfOutlinerRange, IsWorkingFunction, IsOutlierWarning);
        }

        /// <summary>
        /// センサ設定のハードウェアチェック動作を行うデリゲート
        /// 
        /// チェック成功:true チェック失敗: false
        /// </summary>
        public Func<bool> PerformHardwareCheckFunction { get; set; }

        /// <summary>
        /// ハードウェアの動作の設定を適用させる動作を行うデリゲート
        /// 
        /// 設定成功: true 設定失敗: false
        /// </summary>
        public Func<bool> ApplyInstrumentSetting { get; set; }

        /// <summary>
        /// ダイアログクローズデリゲート
        /// </summary>
        public Action CloseAction { get; set; }

        /// <summary>
        /// 設定条件インスタンス
        /// </summary>
        public IMeasurementCondition MeasurementCondition => _condition;

        /// <summary>
        /// 基本設定の確定処理
        /// </summary>
        private void ExecuteComplete()
        {
            try
            {
                // The waiter lives across both hardware steps and is disposed before the catch
                // handler raises any message.
                using (_waiterFactory.CreateInstance())
                {
                    // 装置側のセット
                    var resultHardwareCheck = PerformHardwareCheckFunction();
                    // PerformHardwareCheckFunction is invoked without a null check, so the host
                    // must assign it before the command can run. A false result stops before any
                    // setting is applied.
                    if (!resultHardwareCheck)
                    {
                        IsCompleted = false;
                        throw new WelrevelApplicationException("IDS_CMSA_CORE_BASEDINST_VIEWMODEL_SETTING_FAILURE_EXCEPTION", "");
                    }

                    // An unassigned ApplyInstrumentSetting counts as failure, the same as a false
                    // return.
                    var resultApply = ApplyInstrumentSetting?.Invoke() ?? false;
                    if (!resultApply)
                    {
                        IsCompleted = false;
                        throw new WelrevelApplicationException("IDS_CMSA_CORE_BASEDINST_VIEWMODEL_SETTING_FAILURE_EXCEPTION", "");
                    }

                    // Reached only when the hardware check and the apply step both returned true.
                    IsCompleted = true;
                    CloseAction?.Invoke();
                }
            }
            catch (WelrevelRuntimeException ex)
            {
                // A sensor exception that carries a message id is shown by translating that id.
                // Any other runtime exception has its Message text passed to the translator as the
                // key.
                if (ex is WelrevelSensorException welrevelSensorException && !string.IsNullOrEmpty(welrevelSensorException.MessageId.Value))
                {
                    MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(welrevelSensorException.MessageId.Value), TheGlobalization.Default.T("IDS_COMMON_ERROR")));
                }
                else
                {
                    MyMessageWindowRequest.Raise(MessageWindowRequest.Error(TheGlobalization.Default.T(ex.Message), TheGlobalization.Default.T("IDS_COMMON_ERROR")));
                }

                // On a disconnect the dialog closes without IsCompleted being set to true, and
                // ForceDisconnect tells the host why it closed.
                if (IsNoConnectException(ex))
                {
                    ForceDisconnect = true;
                    CloseAction?.Invoke();
                }
            }
        }

        /// <summary>
        /// 例外<see cref="NoConnectSensorException"/>が切断系例外か？
        /// ここで分類整理する(センサタイプで飛んでくる例外が異なるため)
        /// </summary>
        /// <param name="ex">例外</param>
        /// <returns>True=切断扱いすべき例外 False=問題なし</returns>
        private bool IsNoConnectException(WelrevelRuntimeException ex)
        {
            // 接続されていない場合の例外
            if (ex is NoConnectSensorException)
                return true;

            // ポートが切断された場合の例外
            if (ex is SerialPortSensorException)
                return true;

            // Only the two exception types above count as a disconnection; other sensor errors
            // leave the dialog open after the message.
            return false;
        }

        /// <summary>
        /// 基本の装置設定キャンセル処理
        /// </summary>
        private void ExecuteCancel()
        {
            // Clearing IsCompleted tells the host to discard the edits made in the dialog.
            IsCompleted = false;
            CloseAction?.Invoke();
        }

        /// <summary>
        /// アウトライエ(外れ値計算)のパラメータの更新
        /// </summary>
        /// <param name="parameter"></param>
        private void UpdateParameter(OutlinerParameter parameter)
        {
            // Only HueValue, HbMelanin and Lab are matched. Any other value leaves
            // SelectedParameters as it was, which is null at construction.
            switch (parameter)
            {
                case OutlinerParameter.HueValue:
                    SelectedParameters = Parameters.FirstOrDefault(i => i.Value == OutlinerParameter.HueValue);
                    break;
                case OutlinerParameter.HbMelanin:
                    SelectedParameters = Parameters.FirstOrDefault(i => i.Value == OutlinerParameter.HbMelanin);
                    break;
                case OutlinerParameter.Lab:
                    SelectedParameters = Parameters.FirstOrDefault(i => i.Value == OutlinerParameter.Lab);
                    break;
            }
        }

        /// <summary>
        /// コンボボックスを生成
        /// </summary>
        private void LoadMeasComboBox()
        {
            // Items are added in display order Lab, HueValue, HbMelanin, each with its translated
            // label.
            Parameters = new ObservableCollection<WelrevelComboBoxItem<OutlinerParameter>>();

            Parameters.Add(new WelrevelComboBoxItem<OutlinerParameter>(OutlinerParameter.Lab, TheGlobalization.Default.T("IDS_CMSA_WPF_LAB")));
            Parameters.Add(new WelrevelComboBoxItem<OutlinerParameter>(OutlinerParameter.HueValue, TheGlobalization.Default.T("IDS_CMSA_WPF_HUE_VALUE")));
            Parameters.Add(new WelrevelComboBoxItem<OutlinerParameter>(OutlinerParameter.HbMelanin, TheGlobalization.Default.T("IDS_CMSA_WPF_HB_MELANINE")));
        }
    }
}
