/*
 * Backs a dialog for editing the name and comment of one measured skin data item and for showing
 * read-only details about it. When the data is ICalculableData, the constructor copies its current
 * name and comment and keeps the object. For any data, it reads instrument name, serial number,
 * measurement date, specular component and measurement area through GetCalculateResult. The name
 * and comment setters reject null and over-long text. CompleteCommand checks the lengths, writes
 * the edited strings back onto the kept object, marks the dialog complete and calls CloseAction,
 * which the owner must assign for the dialog to close.
 */
using System;
using Prism.Commands;
using Prism.Mvvm;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Factory;

namespace DradeVio.NewCMSA.Core
{
    public class DataPropertyViewModel : BindableBase
    {
        #region Field
        private string _dataName;
        private string _comment;
        /// <summary>
        /// Character limits for the name and the comment. A 64-character name is accepted, and the
        /// setter ignores a 65-character one.
        /// </summary>
        const int _maxDataNameLength = 64;
        const int _maxCommentLength = 64;
        /// <summary>
        /// Same object that was passed to the constructor, held only when it is ICalculableData.
        /// Edits are written straight onto it, so the caller sees them without copying back. It
        /// stays null for other data, which turns the write-back into a no-op.
        /// </summary>
        ICalculableData _original;
        #endregion

        #region Constructor
        public DataPropertyViewModel(ISkinData skinData)
        {
            // Other data kinds leave DataName and Comment null and _original unset, so only the
            // read-only details are filled.
            if (skinData is ICalculableData)
            {
                DataName = (skinData as ICalculableData).SkinDataName.DisplayedString.ToString();
                Comment = (skinData as ICalculableData).SkinDataComment.DisplayedString.ToString();
                _original = skinData as ICalculableData;
            }
            // ObservesProperty makes the command raise CanExecuteChanged whenever DataName or
            // Comment changes. No can-execute delegate is given, so the command always reports
            // itself executable.
            CompleteCommand = new DelegateCommand(ExecuteComplete)
                            .ObservesProperty(() => DataName)
                            .ObservesProperty(() => Comment);
            // Calls the private overload below, not BindableBase.SetProperty. The detail
            // properties it fills have private setters that raise no change notification, so they
            // must be set here, before any binding reads them.
            SetProperty(skinData);
        }
        #endregion

        #region Property
        public ICommand CompleteCommand { get; set; }

        /// <summary>
        /// True if data property change complete.
        /// </summary>
        public bool IsComplete { get; private set; }

        /// <summary>
        /// Data name.
        /// </summary>
        /// <returns></returns>
        public string DataName
        {
            get { return _dataName; }
            set {
                // A null value makes the lifted comparison false, so null and strings over 64
                // characters are both dropped: the old value stays and no PropertyChanged is
                // raised.
                if (value?.Length <= _maxDataNameLength)
                {
                    SetProperty(ref _dataName, value);
                }
            }
        }

        /// <summary>
        /// Comment of data.
        /// </summary>
        /// <returns></returns>
        public string Comment
        {
            get { return _comment; }
            set {
                // Same rule as DataName: null or more than 64 characters leaves the comment
                // unchanged.
                if(value?.Length <= _maxCommentLength)
                {
                    SetProperty(ref _comment, value);
                }
            }
        }

        /// <summary>
        /// Instrument name on data property.
        /// </summary>
        /// <returns></returns>
        public string InstrumentName { get; private set; }

        /// <summary>
        /// Instrument serial number on data property.
        /// </summary>
        public string InstrumentSerialNumber { get; private set; }

        /// <summary>
        /// Measuerment area on data property.
        /// </summary>
        public string MeasurementArea { get; private set; }

        /// <summary>
        /// Specular component on data property.
        /// </summary>
        public string SpecularComponent { get; private set; }

        /// <summary>
        /// Measurement date on data property.
        /// </summary>
        public DateTimeOffset? MeasuredDateTime { get; private set; }

        public Action CloseAction { get; set; }
        #endregion

        #region Method
        /// <summary>
        /// Check data property valid length is in range.
        /// </summary>
        /// <returns>True if data property length is in valid range.</returns>
        private bool ValidDataInput()
        {
            // A null DataName or Comment, which happens when the data was not ICalculableData,
            // counts as valid; nothing is written back in that case.
            bool validDataNameLength = (DataName?.Length ?? 0) <= _maxDataNameLength;
            bool validCommentLength = (Comment?.Length ?? 0) <= _maxCommentLength;
            return validDataNameLength && validCommentLength;
        }

        /// <summary>
        /// Set 'IsComplete' to true and close dialog.
        /// </summary>
        private void ExecuteComplete()
        {
            // If the length check fails, the method returns without writing back, setting
            // IsComplete or closing.
            if (!ValidDataInput())
            {
                return;
            }

            // The write-back happens before IsComplete is set, so an owner reading IsComplete
            // after the dialog closes sees the data already updated. IsComplete is set even when
            // CloseAction is null.
            UpdatedSkinData();
            IsComplete = true;
            CloseAction?.Invoke();
        }

        private void UpdatedSkinData()
        {
            // Nothing is written for non-ICalculableData input, or when either string was never
            // set.
            if (_original == null || DataName == null || Comment == null)
            {
                return;
            }

            // New MeasuredDataName and MeasuredDataComment objects replace the old ones rather
            // than modifying them.
            _original.SkinDataName = new MeasuredDataName(this.DataName);
            _original.SkinDataComment = new MeasuredDataComment(this.Comment);
        }

        private void SetProperty(ISkinData skinData)
        {
            // Each detail follows the same pattern: build a list item for a code, ask the data for
            // its result with a null second argument, and use the string value only when the
            // result is a StringEvaluationResult. Any other result shows "----".
            IListItem instrumentName = ListItemFactory.Create(ListItemCode.InstrumentName);
            IEvaluationResult instrumentNameResult = skinData.GetCalculateResult(new SkinListItem(instrumentName), null);
            var converterToString = instrumentNameResult as StringEvaluationResult;
            InstrumentName = converterToString != null ? converterToString.Value : "----";

            IListItem instrumentSerialName = ListItemFactory.Create(ListItemCode.SerialNumber);
            IEvaluationResult instrumentSerialNameResult = skinData.GetCalculateResult(new SkinListItem(instrumentSerialName), null);
            var converterToSerial = instrumentSerialNameResult as StringEvaluationResult;
            InstrumentSerialNumber = converterToSerial != null ? converterToSerial.Value : "----";

            IListItem dataPropertyMeasuredDateTime = ListItemFactory.Create(ListItemCode.MeasurementDate);
            IEvaluationResult measuredDateTimeResult = skinData.GetCalculateResult(new SkinListItem(dataPropertyMeasuredDateTime), null);
            var converterToDateTime = measuredDateTimeResult as StringEvaluationResult;

            DateTimeOffset dateTimeOffset;
            // TryParse uses the current culture. A missing or unparsable result leaves the date
            // null rather than showing "----" like the text fields.
            if(converterToDateTime != null && DateTimeOffset.TryParse(converterToDateTime.Value, out dateTimeOffset))
            {
                this.MeasuredDateTime = dateTimeOffset;
            }
            else
            {
                MeasuredDateTime = null;
            }

            IListItem specularComponent = ListItemFactory.Create(ListItemCode.SpecularComponent);
            IEvaluationResult specularComponentResult = skinData.GetCalculateResult(new SkinListItem(specularComponent), null);
            var converterToSc = specularComponentResult as StringEvaluationResult;
            SpecularComponent = converterToSc != null ? converterToSc.Value : "----";

            IListItem measurementArea = ListItemFactory.Create(ListItemCode.MeasurementArea);
            IEvaluationResult measuredAreaResult = skinData.GetCalculateResult(new SkinListItem(measurementArea), null);
            var converterToMea = measuredAreaResult as StringEvaluationResult;
            MeasurementArea = converterToMea != null ? converterToMea.Value : "----";
        }
        #endregion
    }
}
