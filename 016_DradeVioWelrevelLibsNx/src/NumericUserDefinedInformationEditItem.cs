using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Nx
{
    using DradeVio.Welrevel.Libs.Core.QC;
    using Prism.Mvvm;
    using Prism.Events;

    /// <summary>
    /// Implements a UI class for editing UserDefinedInfo ( numeric field)
    /// </summary>
    public class NumericUserDefinedInformationEditItem: BindableBase,
        IUserDefinedInformationEditItem
    {
        /// <summary>
        /// Held as double but only accepted within the Int32 range, so the value is whole-number
        /// sized while fractional parts still pass.
        /// </summary>
        private double _value;
        private readonly IUserDefinedInformation source;

        private readonly string name;

        private readonly bool isReadOnly_;
        /// <summary>
        /// The UI class for editing UserDefinedInfo ( numeric field)
        /// </summary>
        /// <param name="info">A source info to edit.</param>
        public NumericUserDefinedInformationEditItem(UserDefinedNumericInfo info
            , bool isReadOnly = false)
        {
            name = info.Item.ItemName;
            // Goes through the range-checking setter, so a source value outside the Int32 range
            // leaves the field at 0.
            Value = info.Value;
            source = info;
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
        public double Value
        {
            get
            {
                return this._value;
            }
            set
            {
                // Out-of-range input is dropped silently with no notification; for example 3e9
                // keeps the previous value. NaN fails both comparisons and is dropped too.
                if (value >= Int32.MinValue && value <= Int32.MaxValue)
                {
                    this.SetProperty(ref this._value, value);
                }
            }
        }

        /// <summary>
        /// Apply the edited result to the source (e.g. ItemType)
        /// </summary>
        /// <returns>Result of application (the new source info)</returns>
        public IUserDefinedInformation ApplyToSource()
        {
            (this.Source as UserDefinedNumericInfo).Value = this.Value;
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
            var o = other as NumericUserDefinedInformationEditItem;
            if (o == null)
            {
                return false;
            }
            // Exact double comparison, so values that differ only by rounding count as different.
            return this.Value == o.Value;
        }

        /// <summary>
        /// Set a default value of the item
        /// </summary>
        /// <param name="info">Set the default value of the item to the specified item.</param>
        public void SetItemDefaultValue(IUserDefinedInformation info)
        {
            var typedinfo = info as UserDefinedNumericInfo;
            if (typedinfo == null)
            {
                return;
            }

            if (typedinfo.Item.HasItemDefaultValue())
            {
                // A default that fails to parse falls back to 0; a parsed default outside the
                // Int32 range is dropped by the setter, keeping the old value.
                double defval = 0;
                // Parses with the current culture, so the same default text may read differently
                // under different locale settings.
                if (double.TryParse(typedinfo.Item.ItemDefaultValue, out defval))
                    this.Value = defval;
                else
                    this.Value = 0;
            }
        }

        /// <summary>
        /// Update a value by specified item.
        /// </summary>
        /// <param name="info">Updates from the specified item.</param>
        public void UpdateValue(IUserDefinedInformation info)
        {
            var typedinfo = info as UserDefinedNumericInfo;
            if (typedinfo == null)
            {
                return;
            }
            // Goes through the range check, so an out-of-range source value leaves the current
            // value unchanged.
            this.Value = typedinfo.Value;
        }

        /// <summary>
        /// Shallow copy of the instance.
        /// </summary>
        /// <returns></returns>
        public IUserDefinedInformationEditItem ShallowCopy()
        {
            // The copy shares the same source object with this instance.
            return this.MemberwiseClone() as NumericUserDefinedInformationEditItem;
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
            // Read from the source on each call, unlike the text item, which keeps the name taken
            // at construction.
            get { return Source.Item.FieldTypeName; }
        }
    }
}
