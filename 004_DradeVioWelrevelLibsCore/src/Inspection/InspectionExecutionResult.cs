/*
 * Works out how an instrument's inspection should appear in the UI from its inventory record, its
 * latest result history and the inspection condition. The constructor copies the dates and usage
 * flag, decides whether an inspection was carried out, and converts the result to a display
 * status. It then clears the last inspection date wherever the status does not warrant showing it.
 * Setting InspectionStatus always recomputes IsWarning and the localized status text, so every
 * status change passes through that setter. UpdateInspectionStatus can later move the status to
 * expired as time passes.
 */
using System;

using Prism.Commands;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Infrastructure;


namespace DradeVio.Welrevel.Libs.Core.Inspection
{
    /// <summary>
    /// 装置での点検実行結果
    /// </summary>
    public class InspectionExecutionResult : BindableBase, IInspectionExecutionResult
    {
        private InspectionInstrumentStatusEnum _inspectionInstrumentStatus;
        private string _inspectionStatusString;
        private DateTimeOffset? _nextInspectionDate;
        private DateTimeOffset? _lastInspectionDate;
        private bool _isUsing;
        private bool _isInspectionImplemented;
        private bool _isWarning;
        private bool _enableTooltip;
        private string _warningTooltip;

        public InspectionExecutionResult(InspectionInstrument inspectionInstrument,
                                         InspectionResultHistory inspectionResultHistory,
                                         InspectionConditionSetting inspectionConditionSetting)
        {
            this.NextInspectionDate = inspectionInstrument.NextInspectionDate;
            this.LastInspectionDate = inspectionInstrument.LastInspectionDate;
            IsUsing = inspectionInstrument.IsUsing;
            IsInspectionImplemented = SetIsImplemented(inspectionResultHistory, inspectionConditionSetting);
            WarningTooltip = TheGlobalization.Default.T(Resources.WARN_REMEASURE);
            // Reads the flags assigned just above. Setting the status here also fills IsWarning
            // and InspectionStatusString.
            InspectionStatus = ConvertToInspectionInstrumentStatusEnum(inspectionResultHistory.InspectionResult, IsUsing, IsInspectionImplemented, NextInspectionDate);
            // Runs after the status is stored, because it reads that status.
            SetLastCalibrationDate();
        }

        /// <summary>
        /// 点検実行結果状態
        /// </summary>
        public InspectionInstrumentStatusEnum InspectionStatus
        {
            get { return _inspectionInstrumentStatus; }

            set
            {
                // SetWarning and SetString run even when the value is unchanged, so the derived
                // flag and text always match the status.
                this.SetProperty(ref this._inspectionInstrumentStatus, value);
                this.SetWarning();
                this.SetString();
            }
        }

        /// <summary>
        /// 点検状態(日本語)
        /// </summary>
        public string InspectionStatusString
        {
            get { return _inspectionStatusString; }
            set { this.SetProperty(ref this._inspectionStatusString, value); }
        }

        /// <summary>
        /// 次回点検日時
        /// </summary>
        public DateTimeOffset? NextInspectionDate
        {
            get { return _nextInspectionDate; }
            set { this.SetProperty(ref this._nextInspectionDate, value); }
        }

        /// <summary>
        /// 前回点検日時
        /// </summary>
        public DateTimeOffset? LastInspectionDate
        {
            get { return _lastInspectionDate; }
            set { this.SetProperty(ref this._lastInspectionDate, value); }
        }

        /// <summary>
        /// 使用する・使用しない
        /// </summary>
        public bool IsUsing
        {
            get { return _isUsing; }
            set
            {
                this.SetProperty(ref this._isUsing, value);
                // Turning usage off clears the last inspection date; turning it back on does not
                // restore it.
                if (!value)
                {
                    this.LastInspectionDate = null;
                }
            }
        }

        /// <summary>
        /// 点検を実施した事ねあるかどうか
        /// </summary>
        public bool IsInspectionImplemented
        {
            get { return _isInspectionImplemented; }
            set { this.SetProperty(ref this._isInspectionImplemented, value); }
        }

        /// <summary>
        /// 危ない状態
        /// </summary>
        public bool IsWarning
        {
            get { return _isWarning; }
            set { this.SetProperty(ref this._isWarning, value); }
        }


        /// <summary>
        /// ツールチップ表示 有効・無効
        /// </summary>
        public bool EnableTooltip
        {
            get { return _enableTooltip; }
            set { this.SetProperty(ref this._enableTooltip, value); }
        }

        /// <summary>
        /// ツールチップ
        /// </summary>
        public string WarningTooltip
        {
            get { return _warningTooltip; }
            set { this.SetProperty(ref this._warningTooltip, value); }
        }

        /// <summary>
        /// 更新・再計算時のみ使用
        /// </summary>
        public void UpdateInspectionStatus()
        {
            // Can only move a status to expired. An unused instrument keeps its status, and a next
            // date still in the future changes nothing. Example: IsUsing true and
            // NextInspectionDate yesterday give InspectionExpired, and IsWarning becomes true.
            if(!IsUsing)
            {
                return;
            }

            if (IsInspectionExpired(NextInspectionDate))
            {
                InspectionStatus = InspectionInstrumentStatusEnum.InspectionExpired;
                return;
            }
        }

        /// <summary>
        /// 履歴を持ってるかどうか
        /// </summary>
        /// <param name="inspectionResultHistory"></param>
        /// <param name="inspectionConditionSetting"></param>
        /// <returns></returns>
        private bool SetIsImplemented(InspectionResultHistory inspectionResultHistory, InspectionConditionSetting inspectionConditionSetting)
        {
            // Compares by reference against the shared sentinels, so only those exact instances
            // are caught here. A history whose result is UNKNOWN is rejected by the next check.
            if (inspectionResultHistory == InspectionResultHistory.Unknown ||
                inspectionConditionSetting == InspectionConditionSetting.None)
            {
                return false;
            }
            if (inspectionResultHistory.InspectionResult == InspectionResultEnum.UNKNOWN)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 点検期限切れかどうか
        /// </summary>
        /// <param name="nextInspectionDate"></param>
        /// <returns></returns>
        private bool IsInspectionExpired(DateTimeOffset? nextInspectionDate)
        {
            if (!nextInspectionDate.HasValue)
            {
                return false;
            }
            // A missing date never counts as expired. Otherwise the date is compared with the
            // current time as an instant, so differing offsets do not change the outcome.
            return (nextInspectionDate < DateTimeOffset.Now);
        }

        /// <summary>
        /// 点検結果履歴をUI用のEnumに変換
        /// </summary>
        /// <param name="result"></param>
        /// <param name="isUsing"></param>
        /// <param name="isInspectionImplemented"></param>
        /// <param name="nextInspectionDate"></param>
        /// <returns></returns>
        private InspectionInstrumentStatusEnum ConvertToInspectionInstrumentStatusEnum(InspectionResultEnum result, bool isUsing, bool isInspectionImplemented, DateTimeOffset? nextInspectionDate)
        {
            // Checks run in this order: unused gives None, a past next date gives
            // InspectionExpired even with no recorded inspection, no inspection gives None, and
            // only then is the result mapped. Example: in use, next date passed, result PASS gives
            // InspectionExpired.
            if (!isUsing)
            {
                return InspectionInstrumentStatusEnum.None;
            }

            if (IsInspectionExpired(nextInspectionDate))
            {
                return InspectionInstrumentStatusEnum.InspectionExpired;
            }

            if (!isInspectionImplemented)
            {
                return InspectionInstrumentStatusEnum.None;
            }

            switch (result)
            {
                case InspectionResultEnum.PASS:
                    return InspectionInstrumentStatusEnum.Pass;
                case InspectionResultEnum.FAIL:
                    return InspectionInstrumentStatusEnum.Fail;
                case InspectionResultEnum.WARNING:
                    return InspectionInstrumentStatusEnum.Warning;
                // SKIP, UNKNOWN and any unlisted value all show as None.
                case InspectionResultEnum.SKIP:
                case InspectionResultEnum.UNKNOWN:
                default:
                    return InspectionInstrumentStatusEnum.None;
            }
        }



        /// <summary>
        /// 警告
        /// </summary>
        private void SetWarning()
        {
            // None counts as a warning as well as expiry, so an unused or never-inspected
            // instrument is flagged too.
            if (_inspectionInstrumentStatus == InspectionInstrumentStatusEnum.InspectionExpired ||
                _inspectionInstrumentStatus == InspectionInstrumentStatusEnum.None)
            {
                IsWarning = true;
                return;
            }
            IsWarning = false;
        }

        private void SetString()
        {
            // Localized text for the status, from the extension in InspectionInstrumentStatus.
            InspectionStatusString = InspectionInstrumentStatus.DispString(InspectionStatus);
        }

        //前回点検日時セット
        private void SetLastCalibrationDate()
        {
            // Keeps the last date only when the instrument is in use, has been inspected and has a
            // status other than None. A SKIP result, for example, maps to None and clears the
            // date.
            if (!IsUsing || !IsInspectionImplemented)
            {
                this.LastInspectionDate = null;
                return;
            }

            if (_inspectionInstrumentStatus == InspectionInstrumentStatusEnum.None)
            {
                this.LastInspectionDate = null;
            }
        }
    }
}
