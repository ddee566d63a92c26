/*
 * Holds the settings offered for one list item: the item itself, the observers and illuminants it
 * may use, and a signal-colour parameter collection. All are set at construction and read through
 * getters.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    //モジュール名	SignalColorListItemSetting
    public class SignalColorListItemSetting : IListItemSetting
    {
        private IListItem _listItem;
        private IEnumerable<ObserverEnum> _availableObservers;
        private IEnumerable<IlluminantEnum> _availableIlluminants;
        private SignalColorParameterCollection _signalColorParameters;

        //機器信号値(20250403)clone対象のため
        private SignalColorListItemSetting()
        {
        }

        /// <summary>
        /// The arguments are stored as given, so the enumerables and the parameter collection are
        /// shared with the caller.
        /// </summary>
        public SignalColorListItemSetting(IListItem listItem, IEnumerable<ObserverEnum> availableObservers, IEnumerable<IlluminantEnum> availableIlluminants, SignalColorParameterCollection signalColorParameters)
        {
            this._listItem = listItem;
            this._availableObservers = availableObservers;
            this._availableIlluminants = availableIlluminants;
            //機器信号値(20250403（追加）)
            this._signalColorParameters = signalColorParameters;
        }

        public IListItem ListItem
        {
            get { return _listItem; }
        }

        public IEnumerable<ObserverEnum> AvailableObservers
        {
            get { return _availableObservers; }
        }

        public IEnumerable<IlluminantEnum> AvailableIlluminants
        {
            get { return _availableIlluminants; }
        }

        //機器信号値(20250403（追加）)
        public SignalColorParameterCollection SignalColorParameters
        {
            get { return _signalColorParameters; }
        }

        public IListItemSetting DeepClone()
        {
            // The list item is deep-cloned, and the observer and illuminant sequences are copied
            // into new lists, so the clone shares none of them. The parameter field instead gets a
            // new collection built from the item's code, not a copy of this one's.
            var clone = (SignalColorListItemSetting)this.MemberwiseClone();
            clone._listItem = this.ListItem.DeepClone();
            clone._availableObservers = new List<ObserverEnum>(this._availableObservers);
            clone._availableIlluminants = new List<IlluminantEnum>(this._availableIlluminants);
            //機器信号値(20250403（追加）)
            clone._signalColorParameters = new SignalColorParameterCollection((ListItemCode)this.ListItem.Id);
            return clone;
        }
    }
}
