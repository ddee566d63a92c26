/*
 * Edits one text or numeric value for a grouping condition's user-defined record. The constructor
 * asserts that the record exists and is not a Selection type, and chooses text or numeric mode
 * from ItemType. The OK command wraps the current value in an information object of the matching
 * type, adds it to the condition, clears IsCanceled and invokes CloseWindow. Cancel sets
 * IsCanceled and closes without changing the condition. The view must assign CloseWindow for
 * either button to close anything, and the caller reads IsCanceled afterwards.
 */
using System;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Commands;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class DataGroupingConditionSettingsViewModel : ViewModelBase
    {
        public string StrValue
        {
            get { return _strValue; }
            set
            {
                // A value longer than 64 characters is ignored: the previous text stays and no
                // change notification is raised.
                if (value.Length > 64) return;
                SetProperty(ref _strValue, value, nameof(StrValue));
            }
        }

        public double NumericValue
        {
            get { return _numericValue; }
            set
            {
                // The bounds are the Int32 range, so a value such as 3e9 is dropped and the old
                // value kept. NaN passes, because every comparison with NaN is false.
                if (value < -2147483648 || 2147483647 < value) return;
                SetProperty(ref _numericValue, value, nameof(NumericValue));
            }
        }

        public Action CloseWindow
        {
            get
            {
                return _closeWindowAction;
            }
            set
            {
                _closeWindowAction = value;
            }
        }

        /// <summary>
        /// Defaults to false, so a window closed without either button reads as not canceled.
        /// </summary>
        public bool IsCanceled
        {
            get
            {
                return _isCanceled;
            }
            set
            {
                _isCanceled = value;
            }
        }

        public bool IsText
        {
            get
            {
                return _isText;
            }
        }

        public DelegateCommand PressOkButtonCommand
        {
            get
            {
                return _pressOkButtonCommand;
            }
            private set
            {
                _pressOkButtonCommand = value;
            }
        }

        public DelegateCommand PressCancelButtonCommand
        {
            get
            {
                return _pressCancelButtonCommand;
            }
            private set
            {
                _pressCancelButtonCommand = value;
            }
        }

        public DataGroupingConditionSettingsViewModel(NodeGroupingCondition condition)
        {
            WelrevelAssert.Assert(condition.UserDefinedInformationRecord != null, "Library.Nx", "DataGroupingConditionSettingsViewModel", 43);
            WelrevelAssert.Assert(condition.UserDefinedInformationRecord.ItemType != UserDefinedInformationFieldTypeEnum.Selection, "Library.Nx", "DataGroupingConditionSettingsViewModel", 44);

            _condition = condition;
            // Any type other than Numeric is treated as text, since the assert above has already
            // excluded Selection.
            if (_condition.UserDefinedInformationRecord.ItemType == UserDefinedInformationFieldTypeEnum.Numeric)
                _isText = false;
            else
                _isText = true;

            PressOkButtonCommand = new DelegateCommand(PressOkButton);
            PressCancelButtonCommand = new DelegateCommand(PressCancelButton);
        }

        private void PressOkButton()
        {
            if (_condition.UserDefinedInformationRecord.ItemType == UserDefinedInformationFieldTypeEnum.Numeric)
            {
                // If the user never entered anything, NumericValue is still 0 and StrValue is
                // still null when the information object is built.
                var info = new UserDefinedNumericInfo(_condition.UserDefinedInformationRecord, NumericValue);
                _condition.AddUserDefinedInformation(info);
            }
            else
            {
                var info = new UserDefinedTextInfo(_condition.UserDefinedInformationRecord, StrValue);
                _condition.AddUserDefinedInformation(info);
            }

            IsCanceled = false;

            // The condition has already been changed at this point, even if no view has assigned
            // CloseWindow.
            CloseWindow?.Invoke();
        }

        private void PressCancelButton()
        {
            // The condition is not touched on this path.
            IsCanceled = true;

            CloseWindow?.Invoke();
        }

        private string _strValue;
        private double _numericValue;
        private Action _closeWindowAction;
        private bool _isCanceled;
        private readonly bool _isText;
        private DelegateCommand _pressOkButtonCommand;
        private DelegateCommand _pressCancelButtonCommand;
        private NodeGroupingCondition _condition;
    }

}
