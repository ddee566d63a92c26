using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx
{
    using DradeVio.Welrevel.Libs.Core.QC;
    using Prism.Mvvm;
    using Prism.Events;

    /// <summary>
    /// Implements a UI class for editing UserDefinedInfo (text field)
    /// </summary>
    public class TextUserDefinedInformationEditItem: BindableBase,
        IUserDefinedInformationEditItem
    {
        private string _value;

        private readonly IUserDefinedInformation source;

        private readonly string name;

        private readonly bool isReadOnly_;

        private readonly String fieldTypeName_;

        /// <summary>
        /// The UI class for editing UserDefinedInfo (text field)
        /// </summary>
        /// <param name="info">A source info to edit.</param>
        /// <param name="isReadOnly">Do you make it read only or not. Default false</param>
        public TextUserDefinedInformationEditItem(UserDefinedTextInfo info, bool isReadOnly = false)
        {
            // The name and field type are read once here and never refreshed, so renaming the
            // source item later does not show in this edit item.
            name = info.Item.ItemName;
            fieldTypeName_ = info.Item.FieldTypeName;
            // Value is set before source is assigned; the setter only raises change notification,
            // so this order is harmless here.
            Value = info.Value;
            isReadOnly_ = isReadOnly;
            source = info;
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
        public string Value
        {
            get
            {
                return this._value;
            }
            set
            {
                // SetProperty raises PropertyChanged only when the new string differs, so setting
                // the same text again does not notify bindings.
                this.SetProperty(ref this._value, value);
            }
        }

        /// <summary>
        /// Apply the edited result to the source (e.g. ItemType)
        /// </summary>
        /// <returns>Result of application (the new source info)</returns>
        public IUserDefinedInformation ApplyToSource()
        {
            (this.Source as UserDefinedTextInfo).Value = this.Value as string;
            // The source is written in place and the same object is returned, not a new one.
            return this.Source;
        }

        /// <summary>
        /// Is the same value or not.
        /// </summary>
        /// <param name="other">Caompared other item.</param>
        /// <returns>Is the same value or not</returns>
        public bool IsSame(IUserDefinedInformationEditItem other)
        {
            // Items for different fields never compare equal, whatever their values; this also
            // reads other.Source, so a null other is not handled.
            if (Source.Item.GUID != other.Source.Item.GUID)
            {
                return false;
            }
            var o = other as TextUserDefinedInformationEditItem;
            // A numeric or selection item for the same field still compares as different.
            if (o == null)
            {
                return false;
            }
            // Ordinal string equality, so two null values count as the same, but null and an empty
            // string do not.
            return this.Value == o.Value;
        }

        /// <summary>
        /// Set a default value of the item
        /// </summary>
        /// <param name="info">Set the default value of the item to the specified item.</param>
        public void SetItemDefaultValue(IUserDefinedInformation info)
        {
            var typedinfo = info as UserDefinedTextInfo;
            if (typedinfo == null)
            {
                return;
            }

            // Without a default value the current text is left unchanged rather than cleared.
            if (typedinfo.Item.HasItemDefaultValue())
            {
                this.Value = typedinfo.Item.ItemDefaultValue;
            }
        }

        /// <summary>
        /// Update a value by specified item.
        /// </summary>
        /// <param name="info">Updates from the specified item.</param>
        public void UpdateValue(IUserDefinedInformation info)
        {
            // Input of another info type is ignored silently, leaving the value as it was.
            var typedinfo = info as UserDefinedTextInfo;
            if (typedinfo == null)
            {
                return;
            }
            this.Value = typedinfo.Value;
        }

        /// <summary>
        /// Shallow copy of the instance.
        /// </summary>
        /// <returns></returns>
        public IUserDefinedInformationEditItem ShallowCopy()
        {
            // The copy shares the same source object, so ApplyToSource on either copy writes to
            // the one shared info.
            return this.MemberwiseClone() as TextUserDefinedInformationEditItem;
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
            get { return this.fieldTypeName_; }
        }
    }
}
