/*
 * Holds the choices offered for configuring one list item: the item, the observers and illuminants
 * available, a default digit count and the available calculation parameters. All are fixed at
 * construction and exposed read-only. DeepClone makes a copy that shares no mutable state with the
 * original.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class KsListItemSetting : IListItemSetting, IDeepCloneable<IListItemSetting>, IListItemSettingObserverIlluminant, IListItemSettingItem, IListItemSettingParameter, IListItemSettingDigit
    {
        private KsListItemSetting()
        {
        }

        /// <summary>
        /// Stores the given references without copying, so the caller's collections stay shared
        /// with this object until it is deep-cloned.
        /// </summary>
        public KsListItemSetting(IListItem listItem, IEnumerable<ObserverEnum> availableObservers,
                                 IEnumerable<IlluminantEnum> availableIlluminants, int defaultDigit, CalcColorParameterCollection availableCalcColorParameters)
        {
            _listItem = listItem;
            _availableObservers = availableObservers;
            _availableIlluminants = availableIlluminants;
            _defaultDigit = defaultDigit;
            _availableCalcColorParameters = availableCalcColorParameters;
        }

        private IListItem _listItem;

        private IEnumerable<ObserverEnum> _availableObservers;

        private IEnumerable<IlluminantEnum> _availableIlluminants;

        private int _defaultDigit;

        private CalcColorParameterCollection _availableCalcColorParameters;

        public IListItem ListItem => _listItem;

        public IEnumerable<ObserverEnum> AvailableObservers => _availableObservers;

        public IEnumerable<IlluminantEnum> AvailableIlluminants => _availableIlluminants;

        public int DefaultDigit => _defaultDigit;

        public CalcColorParameterCollection CalcColorParameters => _availableCalcColorParameters;

        public IListItemSetting DeepClone()
        {
            KsListItemSetting newObject = (KsListItemSetting)this.MemberwiseClone();
            // The item is cloned through its own DeepClone, so for a KsListItem the rules of that
            // method apply.
            newObject._listItem = this.ListItem.DeepClone();
            // Both lists are copied into new List instances, which requires the observer and
            // illuminant collections to be non-null.
            newObject._availableObservers = new List<ObserverEnum>(this._availableObservers);
            newObject._availableIlluminants = new List<IlluminantEnum>(this._availableIlluminants);
            newObject._defaultDigit = this._defaultDigit;
            // The calculation parameters may be null, and the clone then keeps null.
            newObject._availableCalcColorParameters = this._availableCalcColorParameters != null ? this._availableCalcColorParameters.DeepCopy() : null;
            return newObject;
        }

    }
}
