/*
 * Groups a primary and a secondary single-condition view model, both built with the same mode
 * flag, and forwards calls to them. Visibility and Enabled are pushed down to both children before
 * the group stores its own value. SetConstraint gives both children the same allowed values and
 * user illuminants, while SetInitialValues gives each child its own starting selections.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx.ListItem
{
    public class ListItemSettingObservationConditionsViewModel : BindableBase
    {
        #region 非公開フィールド
        private readonly ListItemSettingItemObservationConditionViewModel _primaryCondition;
        private readonly ListItemSettingItemObservationConditionViewModel _secondaryCondition;

        private bool _visibility;
        private bool _enabled;
        #endregion
        #region プロパティ
        public ListItemSettingItemObservationConditionViewModel PrimaryCondition => this._primaryCondition;
        public ListItemSettingItemObservationConditionViewModel SecondaryCondition => this._secondaryCondition;
        public bool Visibility {
            get { return this._visibility; }
            // Both children are set on every assignment, even when the group's value is unchanged,
            // so they follow the group even after being changed directly.
            set
            {
                this.PrimaryCondition.Visibility = value;
                this.SecondaryCondition.Visibility = value;
                this.SetProperty(ref this._visibility, value);
            }
        }
        public bool Enabled
        {
            get { return this._enabled; }
            set
            {
                this.PrimaryCondition.Enabled = value;
                this.SecondaryCondition.Enabled = value;
                this.SetProperty(ref this._enabled, value);
            }
        }
        #endregion
        #region コンストラクタ
        public ListItemSettingObservationConditionsViewModel(bool isObservationModeSingle)
        {
            this._primaryCondition = new ListItemSettingItemObservationConditionViewModel(isObservationModeSingle);
            this._secondaryCondition = new ListItemSettingItemObservationConditionViewModel(isObservationModeSingle);
        }
        #endregion
        #region 公開メソッド
        /// <summary>
        /// Each child builds its own new lists from this shared input, so the two selections stay
        /// independent. Call this before SetInitialValues.
        /// </summary>
        public void SetConstraint(IListItemSettingObserverIlluminant listItemSettingItem, UserIlluminantCollection collection)
        {
            this.PrimaryCondition.SetConstraint(listItemSettingItem, collection);
            this.SecondaryCondition.SetConstraint(listItemSettingItem, collection);
        }

        /// <summary>
        /// The first three arguments go to the primary child and the last three to the secondary
        /// child. Each child falls back to its own list when its value isn't found.
        /// </summary>
        public void SetInitialValues(
            ObserverEnum primaryObserver, IlluminantEnum primaryIlluminant, UserIlluminantDocumentData primaryUserIlluminant,
            ObserverEnum secondaryObserver, IlluminantEnum secondaryIlluminant, UserIlluminantDocumentData secondaryUserIlluminant)
        {
            this.PrimaryCondition.SetInitialValues(primaryObserver, primaryIlluminant, primaryUserIlluminant);
            this.SecondaryCondition.SetInitialValues(secondaryObserver, secondaryIlluminant, secondaryUserIlluminant);
        }
        #endregion
    }
}
