/*
 * Backs a dialog in which the user sets up three condition rows, each with an observer, an
 * illuminant and, when the illuminant is User, one of the registered user illuminants, plus a flag
 * marking the row as active. The constructor builds the rows with defaults and then overlays the
 * incoming conditions in order. Each row gets its own combo-box lists, built from the enum values
 * and the user-illuminant collection. OK checks the active rows for duplicates: on a clash it
 * raises an error message through the interaction request, otherwise it copies every row into
 * Result and raises Close. Cancel raises Cancel and leaves Result untouched, so unless OK
 * succeeded first it stays an empty list.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Infrastructure.Request;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using static DradeVio.Welrevel.Libs.Infrastructure.Request.MessageWindowRequest;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class MultiObservationConditionSettingViewModel : Prism.Mvvm.BindableBase
    {
        /// <summary>
        /// Source of registered user illuminants; its count decides whether User appears in the
        /// illuminant lists and which default user illuminant each row starts with.
        /// </summary>
        UserIlluminantCollection _userIlluminantCollection;

        public MultiObservationConditionSettingViewModel(IReadOnlyList<MultiObservationConditionItem> observationCondition,
            UserIlluminantCollection userIlluminantCollection)
        {
            _userIlluminantCollection = userIlluminantCollection;

            // Both commands can always execute, so the OK button stays enabled and the duplicate
            // check happens inside ExecuteOk when it is clicked.
            this.OkCommand = new Prism.Commands.DelegateCommand(ExecuteOk, () => true);
            this.CancelCommand = new Prism.Commands.DelegateCommand(ExecuteCancel, () => true);
            // Starts empty so a caller reading Result after Cancel gets an empty list rather than
            // null.
            this.Result = new List<MultiObservationConditionItem>();
            // Must run after _userIlluminantCollection is assigned, since the row lists and
            // defaults read it.
            this.InitializeObservationCondition(observationCondition);

            this.MyMessageWindowRequest = new WelrevelInteractionRequest<MessageWindowRequest>();
        }

        #region command

        /// <summary>
        /// Both events are raised with null event args, so handlers should not rely on the args.
        /// </summary>
        public event EventHandler Close;
        public event EventHandler Cancel;

        public ICommand OkCommand { get; }
        public ICommand CancelCommand { get; }
        /// <summary>
        /// After a successful OK this holds one item per row in row order, inactive rows included
        /// with their flag false.
        /// </summary>
        public IReadOnlyList<MultiObservationConditionItem> Result { get; private set; }

        public WelrevelInteractionRequest<MessageWindowRequest> MyMessageWindowRequest { get; }

        public ObservableCollection<ConditionItem> ConditionItemList { get; private set; }

        /// <summary>
        /// Yields every observer except Unknown, in enum declaration order.
        /// </summary>
        private static IEnumerable<ObserverEnum> CreateAvailableObservers()
        {
            foreach (ObserverEnum observer in Enum.GetValues(typeof(ObserverEnum)).Cast<ObserverEnum>()
                .Where(x => x != ObserverEnum.Unknown))
            {
                yield return observer;
            }
        }

        /// <summary>
        /// Yields every illuminant except NONE, and also drops USER when no user illuminants are
        /// registered, so the list offers User only when there is something to pick.
        /// </summary>
        private static IEnumerable<IlluminantEnum> CreateAvailableIlluminants(bool hasUserIlluminant)
        {
            foreach (IlluminantEnum illuminant in Enum.GetValues(typeof(IlluminantEnum)).Cast<IlluminantEnum>()
                .Where(x => x != IlluminantEnum.NONE))
            {
                if (!hasUserIlluminant && illuminant == IlluminantEnum.USER)
                {
                    continue;
                }

                yield return illuminant;
            }
        }

        /// <summary>
        /// Same filtering as above, except that NONE is kept.
        /// </summary>
        private static IEnumerable<IlluminantEnum> CreateAvailableIlluminantsWithNone(bool hasUserIlluminant)
        {
            foreach (IlluminantEnum illuminant in Enum.GetValues(typeof(IlluminantEnum)).Cast<IlluminantEnum>())
            {
                if (!hasUserIlluminant && illuminant == IlluminantEnum.USER)
                {
                    continue;
                }

                yield return illuminant;
            }
        }

        /// <summary>
        /// Replaces ConditionItemList with three fresh rows, discarding earlier edits; all rows
        /// start at 10 degree and C, with only the first one active.
        /// </summary>
        public void InitializeObservationCondition(IReadOnlyList<MultiObservationConditionItem> observationCondition)
        {
            this.ConditionItemList = new ObservableCollection<ConditionItem>()
            {
                new ConditionItem()
                {
                    ObserverTitle = TheGlobalization.Default.T("1P."),
                    ObserverList = GetObserverList(),
                    IlluminantList = GetIlluminantList(),
                    UserIlluminantList = GetUserIlluminantList(),
                    SelectedObserverItem = ObserverEnum.Deg10,
                    SelectedIlluminantItem = IlluminantEnum.C,
                    SelectedUserIlluminantItem = _userIlluminantCollection.UserIlluminantList.Count > 0 ? 
                            _userIlluminantCollection.UserIlluminantList.OrderByDescending(x => x.RegisterdDateTime).First() : null,
                    IsUserIlluminantEnabled = false,
                    IsObservationCondition = true,
                },
                new ConditionItem()
                {
                    ObserverTitle = TheGlobalization.Default.T("2P."),
                    ObserverList = GetObserverList(),
                    IlluminantList = GetIlluminantList(),
                    UserIlluminantList = GetUserIlluminantList(),
                    SelectedObserverItem = ObserverEnum.Deg10,
                    SelectedIlluminantItem = IlluminantEnum.C,
                    SelectedUserIlluminantItem = _userIlluminantCollection.UserIlluminantList.Count > 0 ?
                            _userIlluminantCollection.UserIlluminantList.OrderByDescending(x => x.RegisterdDateTime).First() : null,
                    IsUserIlluminantEnabled = false,
                    IsObservationCondition = false,
                },
                new ConditionItem()
                {
                    ObserverTitle = TheGlobalization.Default.T("3P."),
                    ObserverList = GetObserverList(),
                    IlluminantList = GetIlluminantList(),
                    UserIlluminantList = GetUserIlluminantList(),
                    SelectedObserverItem = ObserverEnum.Deg10,
                    SelectedIlluminantItem = IlluminantEnum.C,
                    SelectedUserIlluminantItem = _userIlluminantCollection.UserIlluminantList.Count > 0 ?
                            _userIlluminantCollection.UserIlluminantList.OrderByDescending(x => x.RegisterdDateTime).First() : null,
                    IsUserIlluminantEnabled = false,
                    IsObservationCondition = false,
                }
            };

            // Overlays the input onto the rows by position. Rows beyond the input keep their
            // defaults, and an input of more than three items makes the fourth index throw
            // ArgumentOutOfRangeException.
            for (int i = 0; i < observationCondition.Count; i++)
            {
                this.ConditionItemList[i].SelectedObserverItem = observationCondition[i].ObservationConditionItem.Observer;
                this.ConditionItemList[i].SelectedIlluminantItem = observationCondition[i].ObservationConditionItem.Illuminant;
                this.ConditionItemList[i].IsObservationCondition = observationCondition[i].IsObservationCondition;

                // Example: with two registered illuminants and an input whose user illuminant is
                // null, the row falls back to the newest one; with none registered it takes the
                // input value, which may be null.
                if (_userIlluminantCollection.UserIlluminantList.Count > 0 &&
                    observationCondition[i].ObservationConditionItem.UserIlluminant == null)
                {
                    this.ConditionItemList[i].SelectedUserIlluminantItem = _userIlluminantCollection.UserIlluminantList.OrderByDescending(x => x.RegisterdDateTime).First();
                }
                else
                {
                    this.ConditionItemList[i].SelectedUserIlluminantItem = observationCondition[i].ObservationConditionItem.UserIlluminant;
                }

                // The SelectedIlluminantItem setter has already derived this flag from the value
                // assigned above; this restates it for the User case.
                if (this.ConditionItemList[i].SelectedIlluminantItem == IlluminantEnum.USER)
                {
                    this.ConditionItemList[i].IsUserIlluminantEnabled = true;
                }
            }
        }

        /// <summary>
        /// One editable row of the dialog, bound to the three combo boxes and the active check.
        /// </summary>
        public class ConditionItem : Prism.Mvvm.BindableBase
        {
            public string ObserverTitle { get; set; }
            /// <summary>
            /// SelectedObserverItem and SelectedUserIlluminantItem are plain auto-properties and
            /// raise no change notification, unlike the illuminant and the two flags.
            /// </summary>
            public ObserverEnum SelectedObserverItem { get; set; }
            private IlluminantEnum _selectedIlluminantItem;
            public IlluminantEnum SelectedIlluminantItem
            {
                get { return _selectedIlluminantItem; }
                set
                {
                    // Stores the value first and then derives the flag, so choosing User enables
                    // the user-illuminant picker and any other choice disables it; SetProperty
                    // notifies only when a value actually changes.
                    SetProperty(ref _selectedIlluminantItem, value);
                    this.IsUserIlluminantEnabled = _selectedIlluminantItem == IlluminantEnum.USER ? true : false;
                }
            }
            public UserIlluminantDocumentData SelectedUserIlluminantItem { get; set; }

            public ObservableCollection<WelrevelComboBoxItem<ObserverEnum>> ObserverList { get; set; }
            public ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>> IlluminantList { get; set; }
            public ObservableCollection<WelrevelComboBoxItem<UserIlluminantDocumentData>> UserIlluminantList { get; set; }

            private bool _isUserIlluminantEnabled;
            public bool IsUserIlluminantEnabled
            {
                get { return _isUserIlluminantEnabled; }
                set { SetProperty(ref _isUserIlluminantEnabled, value); }
            }

            private bool _isObservationCondition;
            public bool IsObservationCondition
            {
                get { return this._isObservationCondition; }
                set { this.SetProperty(ref this._isObservationCondition, value); }
            }
        }

        /// <summary>
        /// Each call builds a new collection, so every row gets its own list instance.
        /// </summary>
        private ObservableCollection<WelrevelComboBoxItem<ObserverEnum>> GetObserverList()
        {
            ObservableCollection<WelrevelComboBoxItem<ObserverEnum>> list = new ObservableCollection<WelrevelComboBoxItem<ObserverEnum>>(
                                                                CreateAvailableObservers().Select(x => new WelrevelComboBoxItem<ObserverEnum>(x, ObserverEnumExtension.DispString(x))));
            return list;
        }

        private ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>> GetIlluminantList()
        {
           // User is offered only when at least one user illuminant is registered.
           ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>> list = new ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>>(
                                                                CreateAvailableIlluminants(_userIlluminantCollection.UserIlluminantList.Count > 0).Select(x => new WelrevelComboBoxItem<IlluminantEnum>(x, IlluminantEnumExtension.DispString(x))));
            return list;
        }

        private ObservableCollection<WelrevelComboBoxItem<UserIlluminantDocumentData>> GetUserIlluminantList()
        {
            ObservableCollection<WelrevelComboBoxItem<UserIlluminantDocumentData>> list = new ObservableCollection<WelrevelComboBoxItem<UserIlluminantDocumentData>>();

            foreach (UserIlluminantDocumentData data in _userIlluminantCollection.UserIlluminantList)
            {
                // Each entry is shown by its Name, in collection order.
                list.Add(new WelrevelComboBoxItem<UserIlluminantDocumentData>(data, data.Name));
            }

            return list;
        }

        private ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>> GetIlluminantListWithNone()
        {
            ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>> list = new ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>>(
                                                                CreateAvailableIlluminantsWithNone(_userIlluminantCollection.UserIlluminantList.Count > 0).Select(x => new WelrevelComboBoxItem<IlluminantEnum>(x, IlluminantEnumExtension.DispString(x))));
            return list;
        }

        /// <summary>
        /// Returns null when no user illuminants are registered; otherwise the first entry of the
        /// given list, not the newest by date as the row defaults use.
        /// </summary>
        private WelrevelComboBoxItem<UserIlluminantDocumentData> GetDefaultUserIlluminant(ObservableCollection<WelrevelComboBoxItem<UserIlluminantDocumentData>> list)
        {
            if (_userIlluminantCollection.UserIlluminantList.Count == 0)
            {
                return null;
            }

            return list.First(); 
        }

        private void SetResult()
        {
            List<MultiObservationConditionItem> list = new List<MultiObservationConditionItem>();

            UserIlluminantDocumentData userIlluminantItem = null; 

            // Builds a new item for every row, active or not, so Result always has three entries.
            foreach (ConditionItem item in this.ConditionItemList)
            {
                // A user illuminant is carried over only for User rows; a row that picked one and
                // then switched to C reports null here.
                userIlluminantItem = item.SelectedIlluminantItem == IlluminantEnum.USER ? item.SelectedUserIlluminantItem : null;  

                list.Add(new MultiObservationConditionItem()
                {
                    ObservationConditionItem = new ObservationConditionItem()
                    {
                        Observer = item.SelectedObserverItem,
                        Illuminant = item.SelectedIlluminantItem,
                        UserIlluminant = userIlluminantItem,
                    },
                    IsObservationCondition = item.IsObservationCondition,
                });
            }

            // Replaces Result wholesale rather than appending to the previous list.
            this.Result = list;
        }

        /// <summary>
        /// Returns true when the active rows clash, which is what blocks OK.
        /// </summary>
        private bool IsObservationCondition()
        {
            int observationConditionCount = this.ConditionItemList.Where(x => x.IsObservationCondition).Count();

            // With zero or one active row nothing can clash, so OK goes through.
            if (observationConditionCount < 2)
            {
                return false;
            }

            // Duplicate test: the active rows are grouped by observer, illuminant and user
            // illuminant (counted only for User) together, so any two active rows with the same triple collapse into one
            // group. Example: three active rows where two share (10 degree, C, null) give 2 groups
            // against a count of 3, so this returns true.
            return this.ConditionItemList.Where(x => x.IsObservationCondition).GroupBy(x => (x.SelectedObserverItem, x.SelectedIlluminantItem, x.SelectedIlluminantItem == IlluminantEnum.USER ? x.SelectedUserIlluminantItem : null)).ToList().Count
                                    != observationConditionCount;
        }
        #endregion

        #region execute command
        private void ExecuteOk()
        {
            // True here means two active rows describe the same condition.
            if (this.IsObservationCondition())
            {
                string message = TheGlobalization.Default.T("1130");
                string noteMessage = TheGlobalization.Default.T("25885");

                // The dialog stays open and Result keeps its earlier value, so the user can
                // correct the rows and press OK again.
                this.MyMessageWindowRequest.Raise(Error(noteMessage, message, WelrevelStandardButton.OK, WelrevelStandardButton.OK, MessageLevel.High));
            }
            else
            {
                // Result is filled before Close fires, so it is ready when Close handlers run.
                this.SetResult();
                Close?.Invoke(this, null);
            }
        }
        private void ExecuteCancel()
        {
            // Raises Cancel only; ConditionItemList keeps its edits and Result is not touched.
            Cancel?.Invoke(this, null);
        }
        #endregion
    }
}
