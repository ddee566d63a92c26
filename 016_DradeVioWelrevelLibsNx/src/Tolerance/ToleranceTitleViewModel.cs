/*
 * Represents the title cell of a tolerance row: fixed display and header strings, plus an
 * IsChecked checkbox value that ToleranceSettingViewModel reads as the row's judgeable flag. The
 * constructor subscribes to the ApplicableProperty's PropertyChanged event. It turns a change of
 * the property's Value into a change notification for IsChecked, so bindings on the cell update
 * when the checkbox toggles.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;
using System;
using System.ComponentModel;

namespace DradeVio.Welrevel.Libs.Nx.Tolerance
{
    public class ToleranceTitleViewModel : BindableBase, IToleranceCellViewModel
    {
        private readonly string _headerString;
        private readonly string _displayString;

        private Action _disableCheckBox;

        /// <summary>
        /// The private constructor only makes sure both strings are non-null, and the public
        /// constructor then overwrites them.
        /// </summary>
        private ToleranceTitleViewModel()
        {
            _headerString = string.Empty;
            _displayString = string.Empty;
        }

        public ToleranceTitleViewModel(string displayString, string headerString, bool isEnable) : this()
        {
            _displayString = displayString;
            _headerString = headerString;
            IsChecked = new ApplicableProperty<bool>(isEnable);
            IsChecked.PropertyChanged += OnIsCheckedChanged;
            IsEnabled = true;
        }

        public string HeaderString => _headerString;

        public string DisplayString => _displayString;

        public Action DisableCheckBox { get => _disableCheckBox; set => _disableCheckBox = value; }

        public ApplicableProperty<bool> IsChecked { get => _isChecked; set => SetProperty(ref _isChecked, value); }
        private ApplicableProperty<bool> _isChecked;

        public bool IsEnabled { get => _isEnable; set => _isEnable = value; }
        private bool _isEnable;

        public void UpdateIsChecked(bool isChecked)
        {
        }

        private void OnIsCheckedChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ApplicableProperty<bool>.Value))
            {
                RaisePropertyChanged("IsChecked");
            }
        }
    }
}
