/*
 * Backs a dialog that chooses whether data are grouped by a data tag or by a user-defined
 * information record. The constructor fills two candidate lists, picks a default choice and binds
 * OkCommand to CanOk; the second constructor then tries to restore an existing condition by
 * matching display strings. The two selection flags are kept opposite, and each selection setter
 * recomputes CanOk from whether the relevant list had any entries. OK only raises CloseView; the
 * subscriber then reads GetGroupingTag or GetUserDefinedInformationRecord, whichever matches the
 * selected flag.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Runtime;
using Prism.Commands;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace DradeVio.Welrevel.Libs.Gui.WPF
{
    public class DataGroupingSettingsViewModel : ViewModelBase
    {
        private bool _isTagSelected;
        private ObservableCollection<WelrevelComboBoxItem<DataTag>> _tagCandidates;
        private int _selectedTagIndex;
        private bool _isUserDefinitionFieldSelected;
        private ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>> _userDefinitionFieldCandidates;
        private int _selectedUserDefinitionFieldIndex;
        private bool _hasTagCandidate;
        private bool _hasUserDefinedCandidate;
        public event EventHandler<EventArgs> CloseView;

        private ICommand _okCommand;
        public ICommand OkCommand
        {
            get { return _okCommand; }
            set { _okCommand = value; }
        }

        public DataGroupingSettingsViewModel(IList<string> dataTagCandidates, UserDefinedInformationList list, SessionInfo sessionInfo)
        {
            // Must be set before InitializeDataGroupingSettings, which reads it to choose the
            // default option; the two list initializers must also run before that, since the
            // selection setters read the _has flags they fill.
            IsUserDefinedInformationEnabled = sessionInfo.IsFeatureAvailable(WelrevelFeatures.QC_DataGroupingSettingsUserDefinedInformation);
            InitializeDatatagCombobox(dataTagCandidates);
            InitializeUserDefinedInformationCombobox(list);
            InitializeDataGroupingSettings();
            // ObservesProperty makes the command re-evaluate its can-execute check whenever CanOk
            // raises a change.
            OkCommand = new DelegateCommand(OK, () => CanOk).ObservesProperty(() => CanOk);
        }

        public DataGroupingSettingsViewModel(IList<string> dataTagCandidates, UserDefinedInformationList list, NodeGroupingCondition condition, SessionInfo sessionInfo) : this (dataTagCandidates, list, sessionInfo)
        {
            // A null condition, or a name that matches no candidate, leaves the defaults from the
            // chained constructor in place.
            if(condition != null)
            {
                if(condition.HasGroupingTag())
                {
                    foreach (var tag in TagCandidates)
                    {
                        // The first candidate whose display string equals the tag name wins, and
                        // its position becomes the selected index.
                        if (tag.DispString == condition.GroupingTag.Name)
                        {
                            SelectedTagIndex = TagCandidates.IndexOf(tag);
                            IsTagSelected = true;
                            break;
                        }
                    }
                }
                else
                {
                    // With the feature disabled, a condition without a grouping tag keeps the
                    // default, which in that case is tag selection.
                    if (IsUserDefinedInformationEnabled)
                    {
                        foreach (var tag in UserDefinitionFieldCandidates)
                        {
                            if (tag.DispString == condition.UserDefinedInformationRecord.ItemName)
                            {
                                SelectedUserDefinitionFieldIndex = UserDefinitionFieldCandidates.IndexOf(tag);
                                IsUserDefinitionFieldSelected = true;
                                break;
                            }
                        }
                    }
                }
            }

        }

        /// <summary>
        /// Enables OkCommand; its value comes only from whether the chosen list had entries when
        /// built, not from the current index.
        /// </summary>
        public bool CanOk
        {
            get { return _canOk; }
            set { SetProperty(ref _canOk, value, "CanOk"); }
        }

        private bool _canOk = false;

        /// <summary>
        /// Passes null event args; no result is carried by the event itself.
        /// </summary>
        private void OK()
        {
            CloseView?.Invoke(this, null);

        }

        public bool IsUserDefinedInformationEnabled { get; private set; }

        /// <summary>
        /// Returns the DataTag of the selected candidate, or throws InvalidOperationException when
        /// the user-defined option is the active one.
        /// </summary>
        public DataTag GetGroupingTag()
        {
            if (IsTagSelected) { return TagCandidates[SelectedTagIndex].Value; }
            throw new InvalidOperationException();
        }

        public UserDefinedInformationRecord GetUserDefinedInformationRecord()
        {
            if (IsUserDefinitionFieldSelected) { return UserDefinitionFieldCandidates[SelectedUserDefinitionFieldIndex].Value; }
            throw new InvalidOperationException();
        }

        public bool IsTagSelected
        {
            get
            {
                return _isTagSelected;
            }

            // Writes the other flag's field directly instead of calling its setter, so the two
            // setters never call each other; e.g. setting false selects user-defined and sets
            // CanOk to _hasUserDefinedCandidate.
            set
            {
                _isTagSelected = value;
                _isUserDefinitionFieldSelected = !value;
                CanOk = value ? _hasTagCandidate : _hasUserDefinedCandidate;
                RaisePropertyChanged(nameof(IsUserDefinitionFieldSelected));
                RaisePropertyChanged(nameof(IsTagSelected));
            }
        }

        public ObservableCollection<WelrevelComboBoxItem<DataTag>> TagCandidates
        {
            get
            {
                return _tagCandidates;
            }

            set
            {
                _tagCandidates = value;
                RaisePropertyChanged(nameof(TagCandidates));
            }
        }

        public int SelectedTagIndex
        {
            get
            {
                return _selectedTagIndex;
            }

            set
            {
                _selectedTagIndex = value;
                CanOk = _hasTagCandidate;
                RaisePropertyChanged(nameof(SelectedTagIndex));
            }
        }

        public bool IsUserDefinitionFieldSelected
        {
            get
            {
                return _isUserDefinitionFieldSelected;
            }

            set
            {
                _isUserDefinitionFieldSelected = value;
                _isTagSelected = !value;
                CanOk = _hasUserDefinedCandidate;
                RaisePropertyChanged(nameof(IsUserDefinitionFieldSelected));
                RaisePropertyChanged(nameof(IsTagSelected));
            }
        }

        public ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>> UserDefinitionFieldCandidates
        {
            get
            {
                return _userDefinitionFieldCandidates;
            }

            set
            {
                _userDefinitionFieldCandidates = value;
                RaisePropertyChanged(nameof(UserDefinitionFieldCandidates));
            }
        }

        public int SelectedUserDefinitionFieldIndex
        {
            get
            {
                return _selectedUserDefinitionFieldIndex;
            }

            set
            {
                _selectedUserDefinitionFieldIndex = value;
                CanOk = _hasUserDefinedCandidate;
                RaisePropertyChanged(nameof(SelectedUserDefinitionFieldIndex));
            }
        }

        /// <summary>
        /// Wraps each string in a DataTag with the same string as display text. _hasTagCandidate is
        /// fixed here and does not follow later replacements of TagCandidates.
        /// </summary>
        private void InitializeDatatagCombobox(IList<string> dataTagCandidates)
        {
            _tagCandidates = new ObservableCollection<WelrevelComboBoxItem<DataTag>>();
            foreach (var s in dataTagCandidates)
            {
                _tagCandidates.Add(new WelrevelComboBoxItem<DataTag>(new DataTag(s), s));
            }
            TagCandidates = _tagCandidates;
            _hasTagCandidate = dataTagCandidates.Count > 0;
        }

        /// <summary>
        /// Candidates follow the enumeration order of list.Records.Values, each shown by its
        /// ItemName; an empty Records leaves _hasUserDefinedCandidate false, so selecting this
        /// option sets CanOk to false.
        /// </summary>
        private void InitializeUserDefinedInformationCombobox(UserDefinedInformationList list)
        {
            _userDefinitionFieldCandidates = new ObservableCollection<WelrevelComboBoxItem<UserDefinedInformationRecord>>();
            foreach (var v in list.Records.Values)
            {
                _userDefinitionFieldCandidates.Add(new WelrevelComboBoxItem<UserDefinedInformationRecord>(v, v.ItemName));
            }
            UserDefinitionFieldCandidates = _userDefinitionFieldCandidates;
            _hasUserDefinedCandidate = list.Records.Count > 0;
        }

        /// <summary>
        /// Both indexes start at 0, and the user-defined option is preferred when the feature is
        /// available; e.g. feature on with no records selects it with CanOk false, leaving OK
        /// disabled.
        /// </summary>
        private void InitializeDataGroupingSettings()
        {
            SelectedTagIndex = 0;
            SelectedUserDefinitionFieldIndex = 0;
            if(IsUserDefinedInformationEnabled)
            {
                IsUserDefinitionFieldSelected = true;
                return;
            }
            IsTagSelected = true;
        }
    }
}
