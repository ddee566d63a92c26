/*
 * View model for a dialog that edits an observation condition's observer, illuminant and user
 * illuminant. SetObservationCondition stores the item and fills the three selection lists from the
 * enums and the injected user illuminant collection, copying the item's current values into the
 * selected properties. Choices stay in the view model until OkCommand runs. OK then writes all
 * three choices back into that same item object and raises CloseView.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Prism.Commands;
using Prism.Mvvm;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx;
using DradeVio.Welrevel.Libs.Nx.CanvasItem;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class DataObjectObservationConditionSettingViewModel : BindableBase
    {
        #region Events
        /// <summary>
        /// Raised by ExecuteOk after the selections have been written back, so a handler can close
        /// the dialog and read the final values.
        /// </summary>
        public event EventHandler<EventArgs> CloseView;
        #endregion

        #region private fields
        /// <summary>
        /// The count of its UserIlluminantList decides whether USER is offered as an illuminant,
        /// and its entries fill UserIlluminantList.
        /// </summary>
        private UserIlluminantCollection _userIlluminantCollection;
        private IlluminantEnum _selectedIlluminantItem;
        private bool _isUserIlluminantEnabled;
        private readonly ICommand okCommand;
        #endregion

        #region Public constructors
        /// <summary>
        /// Constructor
        /// </summary>
        public DataObjectObservationConditionSettingViewModel(UserIlluminantCollection userIlluminantCollection)
        {
            _userIlluminantCollection = userIlluminantCollection;

            // The can-execute check always returns true, so OK is never disabled, even before
            // SetObservationCondition has been called.
            okCommand = new DelegateCommand(ExecuteOk, () => true);
        }
        #endregion

        #region public properties
        public ICommand OkCommand => okCommand;

        public ObservableCollection<WelrevelComboBoxItem<ObserverEnum>> ObserverList { get; private set; }

        public ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>> IlluminantList { get; private set; }

        public ObservableCollection<WelrevelComboBoxItem<UserIlluminantDocumentData>> UserIlluminantList { get; set; }

        public ObserverEnum SelectedObserverItem { get; set; }

        public IlluminantEnum SelectedIlluminantItem
        {
            get => _selectedIlluminantItem;
            set
            {
                SetProperty(ref _selectedIlluminantItem, value);
                // Runs after SetProperty, so the flag follows the value just stored. Choosing USER
                // enables the user illuminant selector, and any other illuminant disables it.
                IsUserIlluminantEnabled = _selectedIlluminantItem == IlluminantEnum.USER;
            }
        }

        public UserIlluminantDocumentData SelectedUserIlluminantItem { get; set; }

        public ObservationConditionItem ObservationConditionItem { get; set; }

        public bool IsUserIlluminantEnabled
        {
            get => _isUserIlluminantEnabled;
            set => SetProperty(ref _isUserIlluminantEnabled, value);
        }
        #endregion

        #region private methods
        /// <summary>
        /// Generates the available observers.
        /// </summary>
        /// <returns>Observers</returns>
        private static IEnumerable<ObserverEnum> CreateAvailableObservers()
        {
            // Every observer value except Unknown is offered.
            return Enum.GetValues(typeof(ObserverEnum))
                .Cast<ObserverEnum>()
                .Where(x => x != ObserverEnum.Unknown);
        }

        /// <summary>
        /// Generates the available illuminants.
        /// </summary>
        /// <returns>Illuminants</returns>
        private static IEnumerable<IlluminantEnum> CreateAvailableIlluminants(bool hasUserIlluminant)
        {
            // NONE is always left out, and USER is kept only when hasUserIlluminant is true. For
            // example, with an empty user collection, every value except NONE and USER is listed.
            return Enum.GetValues(typeof(IlluminantEnum))
                .Cast<IlluminantEnum>()
                .Where(x => x != IlluminantEnum.NONE)
                .Where(x => hasUserIlluminant || x != IlluminantEnum.USER);
        }
        /// <summary>
        /// The item passed in is kept by reference, and OK later changes it in place, so the caller
        /// sees the edits through its own reference. Call this before OK can run, because the
        /// setters read ObservationConditionItem.
        /// </summary>
        public void SetObservationCondition(ObservationConditionItem observationCondition)
        {
            ObservationConditionItem = observationCondition;
            SetObserver();
            SetIlluminant();
            SetUserIlluminant();
        }

        private void SetObserver()
        {
            var observers = CreateAvailableObservers();
            ObserverList = new ObservableCollection<WelrevelComboBoxItem<ObserverEnum>>(observers.Select(x => new WelrevelComboBoxItem<ObserverEnum>(x, x.DispString())));
            SelectedObserverItem = ObservationConditionItem.Observer;
        }

        private void SetIlluminant()
        {
            // USER is offered only when at least one user illuminant is registered.
            var illuminant = CreateAvailableIlluminants(_userIlluminantCollection.UserIlluminantList.Count > 0);
            IlluminantList = new ObservableCollection<WelrevelComboBoxItem<IlluminantEnum>>(illuminant.Select(x => new WelrevelComboBoxItem<IlluminantEnum>(x, x.DispString())));
            SelectedIlluminantItem = ObservationConditionItem.Illuminant;
        }

        private void SetUserIlluminant()
        {
            UserIlluminantList = new ObservableCollection<WelrevelComboBoxItem<UserIlluminantDocumentData>>();
            foreach (var userIlluminant in _userIlluminantCollection.UserIlluminantList)
            {
                // Each entry is shown by its Name, and the whole data object is kept as the item
                // value.
                UserIlluminantList.Add(new WelrevelComboBoxItem<UserIlluminantDocumentData>(userIlluminant, userIlluminant.Name));
            }
            // If user illuminants exist and the item has none, the one with the latest
            // RegisterdDateTime is preselected. Otherwise the item's own value is kept, which
            // stays null when both are empty.
            if (UserIlluminantList.Count > 0 && ObservationConditionItem.UserIlluminant is null)
            {
                // Select the latest.
                SelectedUserIlluminantItem = _userIlluminantCollection.UserIlluminantList.OrderByDescending(x => x.RegisterdDateTime).First();
            }
            else
            {
                SelectedUserIlluminantItem = ObservationConditionItem.UserIlluminant;
            }
        }
        #endregion

        /// <summary>
        /// All three selections are copied as they are, so the item keeps the chosen user
        /// illuminant even when the illuminant is not USER.
        /// </summary>
        private void SetObservationConditionItem()
        {
            ObservationConditionItem.Observer = SelectedObserverItem;
            ObservationConditionItem.Illuminant = SelectedIlluminantItem;
            ObservationConditionItem.UserIlluminant = SelectedUserIlluminantItem;
        }

        private void ExecuteOk()
        {
            SetObservationConditionItem();
            CloseView(this, EventArgs.Empty);
        }
    }
}
