/*
 * Holds one observation condition (observer, illuminant and, for the USER illuminant, a user
 * illuminant) as bindable combo-box lists with their selections. SetConstraint fills the three
 * lists and must run before SetInitialValues, which picks the starting selections from them. The
 * view model listens to its own PropertyChanged event, so each change of the selected illuminant
 * shows or hides the user-illuminant choice and re-picks a user illuminant. The selection setters
 * drop null, so a lookup that finds nothing keeps the previous selection.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Collections.ObjectModel;

using Prism.Mvvm;

using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    public class ListItemSettingItemObservationConditionViewModel : ViewModelBase, IListItemSettingItemViewModel<IListItemSettingObserverIlluminant>
    {
        #region フィールド
        private ObservableCollection<WelrevelComboBoxItem<ObserverItem>> _observerItemList;
        private ObservableCollection<WelrevelComboBoxItem<IlluminantItem>> _illuminantItemList;
        private ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>> _userIlluminantItemList;

        private WelrevelComboBoxItem<ObserverItem> _selectedObserverItem;
        private WelrevelComboBoxItem<IlluminantItem> _selectedIlluminantItem;
        private WelrevelComboBoxItem<UserIlluminantItem> _selectedUserIlluminantItem;
        private Boolean _enabled;
        private Boolean _visibility;
        private bool _visibilityUserIlluminant;
        private readonly bool _isObservationModeSingle;
        #endregion
        #region コンストラクタ
        /// <summary>
        /// Both flags start false, so the condition stays hidden and disabled until the owner sets
        /// them. The handler is attached here so that every later illuminant change, including the
        /// one made by SetInitialValues, updates the user-illuminant part.
        /// </summary>
        public ListItemSettingItemObservationConditionViewModel(bool isObservationModeSingle)
        {
            Enabled = false;
            Visibility = false;
            this._isObservationModeSingle = isObservationModeSingle;
            PropertyChanged += new PropertyChangedEventHandler( this.MyPropertyChanged);
        }
        #endregion
        #region プロパティ
        public Boolean Enabled
        {
            get { return (this._enabled); }
            set { this.SetProperty(ref this._enabled, value); }
        }
        public Boolean Visibility
        {
            get { return (this._visibility); }
            set { this.SetProperty(ref this._visibility, value); }
        }

        public Boolean VisibilityUserIlluminant
        {
            get { return (this._visibilityUserIlluminant); }
            set { this.SetProperty(ref this._visibilityUserIlluminant, value); }
        }
        public WelrevelComboBoxItem<ObserverItem> SelectedObserverItem
        {
            get { return this._selectedObserverItem; }
            set
            {
                // Null is ignored rather than stored, so a FirstOrDefault that finds nothing
                // leaves the old selection in place. The two setters below work the same way.
                if (value == null) return;
                this.SetProperty(ref this._selectedObserverItem, value);
            }
        }

        public WelrevelComboBoxItem<IlluminantItem> SelectedIlluminantItem
        {
            get { return this._selectedIlluminantItem; }
            set
            {
                if (value == null) return;
                this.SetProperty(ref this._selectedIlluminantItem, value);
            }
        }

        public WelrevelComboBoxItem<UserIlluminantItem> SelectedUserIlluminantItem
        {
            get { return this._selectedUserIlluminantItem; }
            set
            {
                if (value == null) return;
                this.SetProperty(ref this._selectedUserIlluminantItem, value);
            }
        }
        public ObservableCollection<WelrevelComboBoxItem<ObserverItem>> ObserverItemList
        {
            get { return this._observerItemList; }
            private set { this.SetProperty(ref this._observerItemList, value); }
        }

        public ObservableCollection<WelrevelComboBoxItem<IlluminantItem>> IlluminantItemList
        {
            get { return this._illuminantItemList; }
            private set { this.SetProperty(ref this._illuminantItemList, value); }
        }

        public ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>> UserIlluminantItemList
        {
            get { return this._userIlluminantItemList; }
            private set { this.SetProperty(ref this._userIlluminantItemList, value); }
        }
        #endregion

        #region 公開メソッド
        /// <summary>
        /// Each entry wraps the enum or user-illuminant data together with its display text, which
        /// is also the combo-box label. Selections are not reset here, so call SetInitialValues
        /// afterwards.
        /// </summary>
        public void SetConstraint(IListItemSettingObserverIlluminant listItemSettingItem, UserIlluminantCollection collection)
        {
            // 制限値をセット
            ObserverItemList = new ObservableCollection<WelrevelComboBoxItem<ObserverItem>>(
                listItemSettingItem.AvailableObservers.Select(x => new WelrevelComboBoxItem<ObserverItem>(new ObserverItem(x, x.DispString()), x.DispString())));

            IlluminantItemList = new ObservableCollection<WelrevelComboBoxItem<IlluminantItem>>(
                listItemSettingItem.AvailableIlluminants.Select(x => new WelrevelComboBoxItem<IlluminantItem>(new IlluminantItem(x, x.DispString()), x.DispString())));

            UserIlluminantItemList = new ObservableCollection<WelrevelComboBoxItem<UserIlluminantItem>>(
                collection.UserIlluminantList.Select(x => new WelrevelComboBoxItem<UserIlluminantItem>(new UserIlluminantItem(x, x.Name), x.Name)));

            // ユーザー光源がない場合は、使用不可にする
            if (UserIlluminantItemList.Count == 0)
            {                 
                //もし、ユーザー光源が選択不可でリストにあった場合は消す.
                if (IlluminantItemList.Any(x => x.Value.Value == IlluminantEnum.USER))
                {
                    // Only the first USER entry is removed. For example, three illuminants ending
                    // in USER with an empty user collection leave a list of two, so USER can't be
                    // chosen with nothing behind it.
                    var userIlluminant = IlluminantItemList.Where(x => x.Value.Value == IlluminantEnum.USER).First();
                    IlluminantItemList.Remove(userIlluminant);
                }                
            }
        }

        /// <summary>
        /// Order matters: setting the illuminant fires MyPropertyChanged, which may pick a user
        /// illuminant, and the next call then applies the requested one.
        /// </summary>
        public void SetInitialValues(ObserverEnum observer, IlluminantEnum illminant, UserIlluminantDocumentData userIlluminant)
        {
            // 初期値をセット
            this.SetSelectedObserver(observer);
            this.SetSelectedIlluminant(illminant);
            this.SetSelectedUserIlluminant(userIlluminant);
        }
        #endregion

        #region 非公開メソッド
        /// <summary>
        /// With no match, the setter ignores the null, so the first item is used only when nothing
        /// was selected before, as on the first call. An empty list leaves the selection null.
        /// </summary>
        private void SetSelectedObserver(ObserverEnum observer)
        {
            //候補から探します
            this.SelectedObserverItem = this.ObserverItemList.FirstOrDefault(i => i.Value.Value == observer);

            if (this.SelectedObserverItem == null)
            {
                //初期値
                this.SelectedObserverItem = this.ObserverItemList.FirstOrDefault();
            }
        }

        private void SetSelectedIlluminant(IlluminantEnum illuminant)
        {
            //候補から探します
            this.SelectedIlluminantItem = this.IlluminantItemList.FirstOrDefault(i => i.Value.Value == illuminant);

            //初期値
            if (this.SelectedIlluminantItem == null)
            {
                this.SelectedIlluminantItem = this.IlluminantItemList.FirstOrDefault();
            }
        }

        /// <summary>
        /// Looks for the entry whose data equals the argument by ==. If there is still no
        /// selection, or the selection holds no data, the last entry is taken. An empty list leaves
        /// the selection null.
        /// </summary>
        private void SetSelectedUserIlluminant(UserIlluminantDocumentData userIlluminant)
        {
            if (userIlluminant != null)
            {
                this.SelectedUserIlluminantItem = this.UserIlluminantItemList.FirstOrDefault(i => i.Value.Value == userIlluminant);
            }
            if (this._selectedUserIlluminantItem == null || this._selectedUserIlluminantItem.Value == null)
            {
                this.SelectedUserIlluminantItem = this.UserIlluminantItemList.LastOrDefault();
            }
        }

        /// <summary>
        /// Relies on SetProperty raising PropertyChanged with the property name only on a real
        /// change, so selecting the same illuminant again does nothing here.
        /// </summary>
        private void MyPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "SelectedIlluminantItem")
            {
                if (this.SelectedIlluminantItem.Value.Value == IlluminantEnum.USER)
                {
                    this.VisibilityUserIlluminant = true;

                    // When both selections already exist, the current user illuminant is looked up
                    // again. Otherwise null is passed, which makes SetSelectedUserIlluminant take
                    // the last entry.
                    if (this._selectedUserIlluminantItem != null && this._selectedIlluminantItem.Value != null)
                    {
                        this.SetSelectedUserIlluminant(this._selectedUserIlluminantItem.Value.Value);
                    }
                    else
                    {
                        this.SetSelectedUserIlluminant(null);
                    }
                }
                else
                {
                    // Hiding keeps the user-illuminant selection, so switching back to USER can
                    // restore it.
                    this.VisibilityUserIlluminant = false;
                }
            }
        }
        #endregion
    }
}
