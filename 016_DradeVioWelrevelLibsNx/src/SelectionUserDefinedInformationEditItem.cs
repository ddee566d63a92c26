using System.Linq;
using System.Collections.ObjectModel;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx
{
    using DradeVio.Welrevel.Libs.Core.QC;
    using Prism.Mvvm;
    using Prism.Events;

    /// <summary>
    /// Implements a UI class for editing UserDefinedInfo ( selection field)
    /// </summary>
    public class SelectionUserDefinedInformationEditItem: BindableBase,
        IUserDefinedInformationEditItem
    {
        private SelectListEntity _value;
        private ObservableCollection<WelrevelComboBoxItem<SelectListEntity>> _selectList;

        private readonly IUserDefinedInformation source;

        private readonly string name;
        private readonly ObservableCollection<WelrevelComboBoxItem<SelectListEntity>> selectList;
        private readonly bool isReadOnly_;
        private readonly bool isDataPropertyView_;
        /// <summary>
        /// The UI class for editing UserDefinedInfo (selection field)
        /// </summary>
        /// <param name="info">A source info to edit.</param>
        /// <param name="isDataPropertyView">Is this view is for data property or not.(true: set value and selectlist directly, false: set selectlist from specified source)</param>
        /// <param name="isReadOnly">Do you make it read only or not. Default false</param>
        public SelectionUserDefinedInformationEditItem(UserDefinedSelectionInfo info
            , bool isDataPropertyView, bool isReadOnly = false)
        {
            name = info.Item.ItemName;
            source = info;
            _selectList = new ObservableCollection<WelrevelComboBoxItem<SelectListEntity>>();
            // Entries are listed in the enumeration order of SelectList.Values, which also decides
            // which entry is chosen first when the source has no value.
            foreach (var item in info.Item.SelectListEntities.SelectList.Values)
            {
                _selectList.Add(new WelrevelComboBoxItem<SelectListEntity>(item, item.ValueName));
            }
            // Both fields refer to the same collection, so either one sees any change made to it.
            selectList = _selectList;
            if (_selectList.Count > 0)
            {
                // If the source value is not among the entries, FirstOrDefault returns null and
                // reading .Value throws.
                if (info.Value != null)
                {
                    Value = _selectList.Where(i => i.Value == info.Value).FirstOrDefault().Value;
                }
                else
                {
                    // With no source value the first entry is preselected, so the item is never
                    // left empty while the list has entries.
                    Value = _selectList.FirstOrDefault().Value;
                }
            }
            // These flags are set after Value, so Value is assigned before the read-only flag is
            // stored.
            isDataPropertyView_ = isDataPropertyView;
            isReadOnly_ = isReadOnly;
        }

        /// <summary>
        /// A source info. This is readonly.
        /// </summary>
        public IUserDefinedInformation Source
        {
            get { return this.source; }
        }

        /// <summary>
        /// The name of the UserDefinedInfo.
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }
        }

        /// <summary>
        /// The value of the UserDefinedInfo.
        /// </summary>
        public SelectListEntity Value
        {
            get
            {
                return this._value;
            }
            set
            {
                this.SetProperty(ref this._value, value);
            }
        }
        /// <summary>
        /// Selection list of the selectable user defined info.
        /// </summary>
        public ObservableCollection<WelrevelComboBoxItem<SelectListEntity>> SelectList
        {
            get { return this.selectList; }
        }

        /// <summary>
        /// Apply the edited result to the source (e.g. ItemType)
        /// </summary>
        /// <returns>Result of application (the new source info)</returns>
        public IUserDefinedInformation ApplyToSource()
        {
            // Both branches write the current value, so a null selection clears the source value.
            if (this.Value != null)
            {
                (this.Source as UserDefinedSelectionInfo).Value = this.Value;
            }
            else
            {
                (this.Source as UserDefinedSelectionInfo).Value = null;
            }
            return this.Source;
        }

        /// <summary>
        /// Is the same value or not.
        /// </summary>
        /// <param name="other">Caompared other item.</param>
        /// <returns>Is the same value or not</returns>
        public bool IsSame(IUserDefinedInformationEditItem other)
        {
            if (Source.Item.GUID != other.Source.Item.GUID)
            {
                return false;
            }
            var o = other as SelectionUserDefinedInformationEditItem;
            if (o == null)
            {
                return false;
            }
            // Compared by entry GUID, not by reference, so equal entries from different lists
            // match and two nulls count as the same.
            return this.Value?.GUID == o.Value?.GUID;
        }

        /// <summary>
        /// Set a default value of the item
        /// </summary>
        /// <param name="info">Set the default value of the item to the specified item.</param>
        public void SetItemDefaultValue(IUserDefinedInformation info)
        {
            var selinfo = info as UserDefinedSelectionInfo;
            if (selinfo == null)
            {
                return;
            }

            if (selinfo.Item.HasItemDefaultValue())
            {
                // Matched by the entry's ValueName; if no entry has that name the current value
                // is kept.
                this.Value = _selectList.Where(i => i.Value.ValueName == selinfo.Item.ItemDefaultValue)
                                .FirstOrDefault()?.Value ?? this.Value;
            }
        }

        /// <summary>
        /// Update a value by specified item.
        /// </summary>
        /// <param name="info">Updates from the specified item.</param>
        public void UpdateValue(IUserDefinedInformation info)
        {
            var typedinfo = info as UserDefinedSelectionInfo;
            if (typedinfo == null)
            {
                return;
            }
            // Taken without checking that it is in SelectList, so the value may be an entry the
            // combo box does not hold.
            this.Value = typedinfo.Value;
        }

        /// <summary>
        /// Shallow copy of the instance.
        /// </summary>
        /// <returns></returns>
        public IUserDefinedInformationEditItem ShallowCopy()
        {
            // The copy shares the source and the same SelectList collection with this instance.
            return this.MemberwiseClone() as SelectionUserDefinedInformationEditItem;
        }
        /// <summary>
        /// Is readonly or not.
        /// </summary>
        public bool IsReadOnly
        {
            get { return this.isReadOnly_; }
        }

        public string FieldTypeName
        {
            get { return Source.Item.FieldTypeName; }
        }

        public bool IsDataPropertyView
        {
            get { return this.isDataPropertyView_; }
        }
    }
}
