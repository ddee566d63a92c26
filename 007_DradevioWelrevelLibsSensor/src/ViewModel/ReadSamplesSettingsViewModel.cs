/*
 * Backs a settings dialog for reading samples. It holds a date mode (all, today or period) with
 * optional From/To dates, a measuring direction and several option flags. The host fills it with
 * SetReadSamplesSettings and calls OnContentRendered once the window is drawn, which shows a
 * warning and may close the window at once. OK and Cancel raise CommitEventHandler or
 * CloseEventHandler, and the host then reads the choices back through GetDateType, GetDateFrom,
 * GetDateTo and GetReadSampleParameter. Every property change passes through the OnPropertyChanged
 * override, which recomputes CanExecuteOk, and that flag in turn enables or disables the OK
 * command.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.ComponentModel;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Sensor.ViewModel
{
    /// <summary>
    /// ReadSamplesSettings(測定条件・集計条件読込設定) 用 ViewModel
    /// </summary>
    public class ReadSamplesSettingsViewModel : BindableBase
    {


        private DateTime? _periodDateFrom;
        private DateTime? _periodDateTo;
        /// <summary>
        /// Initial calendar bounds for the two pickers. After that, OnPropertyChanged replaces each
        /// bound with the other picker's chosen date.
        /// </summary>
        private DateTime? _periodDateFromDisplayDateEnd = new DateTime(2039, 12, 31);
        private DateTime? _periodDateToDisplayDateStart = new DateTime(2000, 1, 1);

        /// <summary>
        /// The date-mode and direction flags act as radio groups, but no setter here clears its
        /// siblings. SetReadSamplesSettings only sets one flag to true, and the getters settle any
        /// overlap by a fixed priority order.
        /// </summary>
        private bool _isCheckDetailConfirmation;
        private bool _isDateAll;
        private bool _isDateToday;
        private bool _isDatePeriod;
        private bool _isDirectionLeft;
        private bool _isDirectionDp;
        private bool _isDirectionLeftRight;

        private bool _isOptionAdditional;
        private bool _isOptionRemoveSampleOnSensor;
        private bool _isOptionNotRegistWhenResterted;

        /// <summary>
        /// Starts true so OK is enabled before any date mode is chosen.
        /// </summary>
        private bool _canExecuteOk = true;

        /// <summary>
        /// Commit invokes this event and Cancel invokes CloseEventHandler, each with a
        /// CancelEventArgs. Its Cancel value is false for commit and true for close, so the
        /// subscriber can tell them apart.
        /// </summary>
        public event EventHandler CloseEventHandler;
        public event EventHandler CommitEventHandler;

        private readonly ICommand _commitCommand;
        private readonly ICommand _cancelCommand;

        private readonly WelrevelInteractionRequest<MessageWindowRequest> _messageWindowRequest;
        /// <summary>ステータス表示名称表示の有無</summary>
        private readonly bool _isVisibleGroupTraitType;
        /// <summary>
        /// Its setter assigns the field directly rather than through SetProperty, so changing it
        /// raises no PropertyChanged.
        /// </summary>
        private bool _isOptionDeleteSample;
        /// <summary>条件読込（登録済みサンプル）の有効可否</summary>
        private readonly bool _hasAssignmentFunction;

        /// <summary>
        /// Chains with isVisibleGroupTraitType false, so the status display name stays hidden.
        /// </summary>
        public ReadSamplesSettingsViewModel(bool hasAssignmentFunction)
            : this(hasAssignmentFunction, false)
        {
        }

        public ReadSamplesSettingsViewModel(bool hasAssignmentFunction, bool isVisibleGroupTraitType)
        {
            _hasAssignmentFunction = hasAssignmentFunction;
            _isVisibleGroupTraitType = isVisibleGroupTraitType;

            _messageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
            // ObservesProperty makes Prism re-query the CanExecute lambda whenever CanExecuteOk
            // raises PropertyChanged, so the OK button follows CheckCanExecuteOk without a manual
            // RaiseCanExecuteChanged.
            _commitCommand = new DelegateCommand(Commit, () => { return this.CanExecuteOk; }).ObservesProperty(() => this.CanExecuteOk);
            // Cancel can always run, even while OK is disabled.
            _cancelCommand = new DelegateCommand(Cancel, () => true);
        }

        #region Bindong Properties

        public ICommand OkCommand
        {
            get
            {
                return _commitCommand;
            }
        }

        public ICommand CancelCommand
        {
            get
            {
                return _cancelCommand;
            }
        }

        public WelrevelInteractionRequest<MessageWindowRequest> MessageWindowRequest
        {
            get
            {
                return _messageWindowRequest;
            }
        }

        public bool CanExecuteOk
        {
            get
            {
                return _canExecuteOk;
            }
            set
            {
                // SetProperty raises PropertyChanged only when the value actually changes, and
                // that notification is what the OK command observes.
                SetProperty(ref _canExecuteOk, value);
            }
        }

        /// <summary>
        /// ステータス表示名称の表示可否
        /// </summary>
        public bool IsVisibleGroupTraitType
        {
            // Fixed at construction, with no setter.
            get { return _isVisibleGroupTraitType; }
        }

        /// <summary>
        /// 登録済みサンプルの表示可否
        /// </summary>
        public bool IsVisibleRegisteredSample
        {
            // Mirrors the constructor's hasAssignmentFunction flag and never changes afterwards.
            get { return _hasAssignmentFunction; }
        }

        public bool IsDetailConfirmation
        {
            get { return _isCheckDetailConfirmation; }
            set { SetProperty(ref _isCheckDetailConfirmation, value); }
        }

        public bool IsOptionAddtional
        {
            get { return _isOptionAdditional; }
            set { SetProperty(ref _isOptionAdditional, value); }
        }

        public bool IsOptionRemoveSampleOnSensor
        {
            get { return _isOptionRemoveSampleOnSensor; }
            set { SetProperty(ref _isOptionRemoveSampleOnSensor, value); }
        }

        public bool IsOptionNotRegistWhenResterted
        {
            get { return _isOptionNotRegistWhenResterted; }
            set { SetProperty(ref _isOptionNotRegistWhenResterted, value); }
        }

        public bool IsDateAll
        {
            get { return _isDateAll; }
            set { SetProperty(ref _isDateAll, value); }
        }

        public bool IsDateToday
        {
            get { return _isDateToday; }
            set { SetProperty(ref _isDateToday, value); }
        }

        public bool IsDatePeriod
        {
            get { return _isDatePeriod; }
            set { SetProperty(ref _isDatePeriod, value); }
        }

        public DateTime? PeriodDateFrom
        {
            get { return _periodDateFrom; }
            set { SetProperty(ref _periodDateFrom, value); }
        }

        public DateTime? PeriodDateTo
        {
            get { return _periodDateTo; }
            set { SetProperty(ref _periodDateTo, value); }
        }

        public DateTime? PeriodDateFromDisplayDateEnd
        {
            get { return _periodDateFromDisplayDateEnd; }
            set { SetProperty(ref _periodDateFromDisplayDateEnd, value); }
        }

        public DateTime? PeriodDateToDisplayDateStart
        {
            get { return _periodDateToDisplayDateStart; }
            set { SetProperty(ref _periodDateToDisplayDateStart, value); }
        }

        public bool IsDirectionLeft
        {
            get { return _isDirectionLeft; }
            set { SetProperty(ref _isDirectionLeft, value); }
        }

        public bool IsDirectionDp
        {
            get { return _isDirectionDp; }
            set { SetProperty(ref _isDirectionDp, value); }
        }

        public bool IsDirectionLeftRight
        {
            get { return _isDirectionLeftRight; }
            set { SetProperty(ref _isDirectionLeftRight, value); }
        }

        public bool IsOptionDeleteSample
        {
            get { return _isOptionDeleteSample; }
            set { _isOptionDeleteSample = value; }
        }
        #endregion

        /// <summary>
        /// フォーム描画時に実処理でビジー状態になるため、先にメッセージを表示する
        /// </summary>
        /// <param name="canLoadData">データベースの読み書きが可能か</param>
        public void OnContentRendered(bool canLoadData)
        {
            //ベースキャリブレーション中または測定条件・集計条件がない場合はWindowsを閉じる
            if (!canLoadData)
            {
                // When the data can't be loaded, the warning is shown first and Cancel then raises
                // CloseEventHandler, so the window closes without a commit.
                RaiseWarningMessage($"測定条件・集計条件がないため\n読込設定を行いません。");
                Cancel();
            }
            else
            {
                // Only a warning with an OK button is raised, and its result isn't read here. The
                // dialog stays open and the user decides with OK or Cancel.
                RaiseWarningMessage($"選択した条件に上書されますが\n続行しますか？");
            }
        }

        /// <summary>
        /// 設定情報から画面を設定
        /// </summary>
        public void SetReadSamplesSettings(DateTypeEnum dateType,
                                    bool isDetailConfirmation,
                                    bool isOptionAddtional,
                                    bool isOptionRemoveSampleOnSensor,
                                    bool isOptionNotRegistWhenRegisted,
                                    ReadSampleParameter.ReadSampleDirectionEnum direction)
        {

            // Each assignment goes through SetProperty, so the bound controls update as the values
            // are applied.
            this.IsDetailConfirmation = isDetailConfirmation;
            this.IsOptionAddtional = isOptionAddtional;
            this.IsOptionRemoveSampleOnSensor = isOptionRemoveSampleOnSensor;
            this.IsOptionNotRegistWhenResterted = isOptionNotRegistWhenRegisted;

            // An unknown value, including 0 (which no member uses because All starts at 1), falls
            // back to Today. Setting IsDatePeriod also triggers CheckCanExecuteOk through
            // OnPropertyChanged.
            switch (dateType)
            {
                case DateTypeEnum.All:
                    this.IsDateAll = true;
                    break;
                case DateTypeEnum.Today:
                    this.IsDateToday = true;
                    break;
                case DateTypeEnum.Period:
                    this.IsDatePeriod = true;
                    break;
                default:
                    this.IsDateToday = true;
                    break;
            }

            // An unmatched direction, including None, falls back to Left, so after this call
            // GetReadSampleDirection never returns None.
            switch (direction)
            {
                case ReadSampleParameter.ReadSampleDirectionEnum.Left:
                    this.IsDirectionLeft = true;
                    break;
                case ReadSampleParameter.ReadSampleDirectionEnum.LeftRight:
                    this.IsDirectionLeftRight = true;
                    break;
                case ReadSampleParameter.ReadSampleDirectionEnum.DP:
                    this.IsDirectionDp = true;
                    break;
                default:
                    this.IsDirectionLeft = true;
                    break;
            }
        }

        /// <summary>
        /// 設定された日付の種類を取得
        /// </summary>
        public DateTypeEnum GetDateType()
        {
            // Priority order is All, then Today, then Period, so the first true flag wins if
            // several are set. When none is set, the result is All.
            if (this.IsDateAll)
            {
                return DateTypeEnum.All;
            }
            else if (this.IsDateToday)
            {
                return DateTypeEnum.Today;
            }
            else if (this.IsDatePeriod)
            {
                return DateTypeEnum.Period;
            }
            else
            {
                return DateTypeEnum.All;
            }
        }

        /// <summary>
        /// 設定された分光測色計読込パラメータを取得
        /// </summary>
        public ReadSampleParameter GetReadSampleParameter()
        {
            // Only Direction is filled in, and its value comes from the direction flags.
            return new ReadSampleParameter()
            {
                Direction = this.GetReadSampleDirection()
            };
        }

        /// <summary>
        /// 設定された日付範囲の「日付From」を取得
        /// </summary>
        /// <returns></returns>
        public DateTime GetDateFrom()
        {
            DateTime? dt = null;

            switch (GetDateType())
            {
                case DateTypeEnum.All:
                    // All starts one day above DateTime.MinValue, and a Period with no From date
                    // uses the same floor.
                    dt = DateTime.MinValue.AddDays(1);
                    break;

                case DateTypeEnum.Today:
                    DateTime now = DateTime.Now;
                    // Today runs from midnight of the current local day. For example, a call at
                    // 14:30 gives 00:00:00 of that same day.
                    dt = new DateTime(now.Year, now.Month, now.Day, 0, 0, 0);
                    break;

                case DateTypeEnum.Period:
                    DateTime dtFrom = PeriodDateFrom.HasValue ? PeriodDateFrom.Value : DateTime.MinValue.AddDays(1);
                    // The time part is dropped, so a From value of 14:30 on some day becomes
                    // 00:00:00 on that day and the whole first day is included.
                    dt = new DateTime(dtFrom.Year, dtFrom.Month, dtFrom.Day, 0, 0, 0);
                    break;
            }

            // dt stays null only if GetDateType returns something other than its three cases,
            // which its code never does.
            WelrevelAssert.Assert2(dt != null, $"{nameof(ReadSamplesSettingsViewModel)}:{nameof(GetDateFrom)}", $"既に条件外の処理を行っています。", $"{nameof(dt)}:{dt}");

            return dt.Value;
        }

        /// <summary>
        /// 設定された日付範囲の「日付To」を取得
        /// </summary>
        /// <returns></returns>
        public DateTime GetDateTo()
        {
            DateTime? dt = null;

            switch (GetDateType())
            {
                case DateTypeEnum.All:
                    // All ends one day below DateTime.MaxValue.
                    dt = DateTime.MaxValue.AddDays(-1);
                    break;

                case DateTypeEnum.Today:
                    DateTime now = DateTime.Now;
                    // Today ends at 23:59:59 local time, so any fraction of a second after that
                    // falls outside the range.
                    dt = new DateTime(now.Year, now.Month, now.Day, 23, 59, 59);
                    break;

                case DateTypeEnum.Period:
                    // A missing To date uses DateTime.MaxValue. Rebuilding it with 23:59:59 on its
                    // own date keeps it within range.
                    DateTime dtTo = PeriodDateTo.HasValue ? PeriodDateTo.Value : DateTime.MaxValue;
                    dt = new DateTime(dtTo.Year, dtTo.Month, dtTo.Day, 23, 59, 59);
                    break;
            }

            WelrevelAssert.Assert2(dt != null, $"{nameof(ReadSamplesSettingsViewModel)}:{nameof(GetDateTo)}", $"既に条件外の処理を行っています。", $"{nameof(dt)}:{dt}");

            return dt.Value;
        }

        protected override void OnPropertyChanged(PropertyChangedEventArgs args)
        {
            // The base call comes first so bindings see the change before the dependent values
            // below are updated.
            base.OnPropertyChanged(args);

            switch (args.PropertyName)
            {
                case nameof(IsDatePeriod):
                    this.CheckCanExecuteOk();
                    break;

                case nameof(PeriodDateFrom):
                    //日付指定が期限つきの場合
                    this.PeriodDateToDisplayDateStart = this.PeriodDateFrom;
                    this.CheckCanExecuteOk();
                    break;

                case nameof(PeriodDateTo):
                    //日付指定が期限つきの場合
                    this.PeriodDateFromDisplayDateEnd = this.PeriodDateTo;
                    this.CheckCanExecuteOk();
                    break;
            }
        }

        /// <summary>
        /// Recomputes whether OK is allowed. Outside period mode it is always allowed.
        /// </summary>
        private void CheckCanExecuteOk()
        {
            if (this.IsDatePeriod)
            {
                //期間指定を行っている時は、開始日時と終了日時を確認する
                this.CanExecuteOk = this.PeriodDateFrom.HasValue || this.PeriodDateTo.HasValue;

                if (this.PeriodDateFrom.HasValue)
                {
                    if (this.PeriodDateTo.HasValue)
                    {
                        // When both ends are set they must be in order. From equal to To gives
                        // true, while From one day after To gives false.
                        this.CanExecuteOk = this.PeriodDateFrom.Value.CompareTo(this.PeriodDateTo.Value) <= 0;
                    }
                }
            }
            else
            {
                this.CanExecuteOk = true;
            }
        }

        private void Commit()
        {
            // Sends CancelEventArgs with Cancel false to tell the subscriber to apply the
            // settings.
            this.CommitEventHandler(this, new CancelEventArgs(false));
        }

        private void Cancel()
        {
            // Sends CancelEventArgs with Cancel true. OnContentRendered also calls this when the
            // data can't be loaded.
            this.CloseEventHandler(this, new CancelEventArgs(true));
        }

        /// <summary>
        /// 注意警告情報メッセージ表示
        /// </summary>
        /// <param name="message"></param>
        private void RaiseWarningMessage(string message)
        {
            // The request is raised through the interaction request object, and the bound view is
            // what actually displays the window.
            this.MessageWindowRequest.Raise(DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest.Warning(message, null, WelrevelStandardButton.OK, WelrevelStandardButton.OK));
        }

        /// <summary>
        /// 設定された計測の方向を取得
        /// </summary>
        /// <returns>計測の方向</returns>
        private ReadSampleParameter.ReadSampleDirectionEnum GetReadSampleDirection()
        {
            // Priority order is Left, then DP, then LeftRight. None is returned only when no
            // direction flag is set.
            if (this.IsDirectionLeft)
            {
                return ReadSampleParameter.ReadSampleDirectionEnum.Left;
            }
            else if (IsDirectionDp)
            {
                return ReadSampleParameter.ReadSampleDirectionEnum.DP;
            }
            else if (IsDirectionLeftRight)
            {
                return ReadSampleParameter.ReadSampleDirectionEnum.LeftRight;
            }
            else
            {
                return ReadSampleParameter.ReadSampleDirectionEnum.None;
            }
        }

        /// <summary>
        /// 日付指定
        /// </summary>
        public enum DateTypeEnum
        {
            /// <summary>全部</summary>
            All = 1,
            /// <summary>今日</summary>
            Today,
            /// <summary>設定日付のみ</summary>
            Period
        }
    }
}
