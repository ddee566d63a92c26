using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using DradeVio.NewCMSA.Core;
using Prism.Commands;
using Prism.Mvvm;

namespace DradeVio.NewCMSA.WPF
{
    /// <summary>
    /// View model of the language setting dialog: the languages by code, the chosen one, and
    /// whether the dialog was completed.
    /// </summary>
    public class LanguageSettingViewModel : BindableBase
    {
        private KeyValuePair<string, LanguageSettingEnum> _selectedLanguage;

        public LanguageSettingViewModel(LanguageSettingEnum language)
        {
            Languages = Enum.GetValues(typeof(LanguageSettingEnum)).Cast<LanguageSettingEnum>()
                .Select(x => new KeyValuePair<string, LanguageSettingEnum>(x.ToLanguageCode(), x))
                .ToList();
            _selectedLanguage = Languages.First(x => x.Value == language);
            OkCommand = new DelegateCommand(() => { IsCompleted = true; CloseAction?.Invoke(); });
            CancelCommand = new DelegateCommand(() => { IsCompleted = false; CloseAction?.Invoke(); });
        }

        /// <summary>
        /// Every language, by its code ("ja-JP" and so on).
        /// </summary>
        public IList<KeyValuePair<string, LanguageSettingEnum>> Languages { get; }

        /// <summary>
        /// The chosen language.
        /// </summary>
        public KeyValuePair<string, LanguageSettingEnum> SelectedLanguage
        {
            get { return _selectedLanguage; }
            set { SetProperty(ref _selectedLanguage, value); }
        }

        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }
        public Action CloseAction { get; set; }

        /// <summary>
        /// True once the dialog was closed with OK.
        /// </summary>
        public bool IsCompleted { get; private set; }
    }
}
