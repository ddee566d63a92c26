/*
 * Holds the settings of the most recent UV adjustment: its time, mode, condition, measurement area
 * and specular component. Instances are built either from a six-element integer date array or from
 * a nullable DateTime. UpdateIfNeed later merges another instance in and keeps whichever
 * adjustment is newer. All setters are private, so after construction the values change only
 * through that merge.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using System;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public class LastUvAdjustInfo : ILastUvAdjustInfo
    {
        #region [property]
        private Nullable<DateTime> adjustDate;
        private UvAdjustModeEnum uvAdjustMode;
        private UVAdjustCondtionEnum uvCondition;
        private UvMeasAreaEnum measArea;
        private UvSpecularComponentEnum specularComponent;

        /// <summary>
        /// The array goes through GetDateFromArrayData, so it must hold at least six elements in
        /// year, month, day, hour, minute, second order. A shorter array throws
        /// IndexOutOfRangeException, and out-of-range parts make the DateTime constructor throw.
        /// </summary>
        public LastUvAdjustInfo(int[] datetimeArray, UvAdjustModeEnum mode, UVAdjustCondtionEnum condition, UvMeasAreaEnum area, UvSpecularComponentEnum spec)
        {
            UvAdjustDateTime = GetDateFromArrayData(datetimeArray);
            UvAdjustMode = mode;
            UvCondition = condition;
            MeasurementArea = area;
            SpecularComponent = spec;
        }

        /// <summary>
        /// A null date is accepted here and means the adjustment time is unknown. UpdateIfNeed
        /// treats such an instance as older than any dated one.
        /// </summary>
        public LastUvAdjustInfo(Nullable<DateTime> date, UvAdjustModeEnum mode, UVAdjustCondtionEnum condition, UvMeasAreaEnum area, UvSpecularComponentEnum spec)
        {
            UvAdjustDateTime = date;
            UvAdjustMode = mode;
            UvCondition = condition;
            MeasurementArea = area;
            SpecularComponent = spec;
        }

        public Nullable<DateTime> UvAdjustDateTime
        {
            get
            {
                return this.adjustDate;
            }
            private set
            {
                this.adjustDate = value;
            }
        }

        public UvAdjustModeEnum UvAdjustMode
        {
            get
            {
                return this.uvAdjustMode;
            }
            private set
            {
                this.uvAdjustMode = value;
            }
        }

        public UVAdjustCondtionEnum UvCondition
        {
            get
            {
                return this.uvCondition;
            }
            private set
            {
                this.uvCondition = value;
            }
        }

        public UvMeasAreaEnum MeasurementArea
        {
            get
            {
                return this.measArea;
            }
            private set
            {
                this.measArea = value;
            }
        }

        public UvSpecularComponentEnum SpecularComponent
        {
            get
            {
                return this.specularComponent;
            }
            private set
            {
                this.specularComponent = value;
            }
        }

        #endregion [property]

        public void UpdateIfNeed(LastUvAdjustInfo info)
        {
            if (info == null)
            {
                return;
            }
            // All five fields are replaced together only when the incoming info has a date and
            // this one has none or an earlier one. Equal dates, or an incoming info without a
            // date, leave this instance unchanged.
            if (info.UvAdjustDateTime.HasValue && (!this.UvAdjustDateTime.HasValue || info.UvAdjustDateTime > this.UvAdjustDateTime))
            {
                this.UvAdjustDateTime = info.UvAdjustDateTime;
                this.UvAdjustMode = info.UvAdjustMode;
                this.UvCondition = info.UvCondition;
                this.MeasurementArea = info.MeasurementArea;
                this.SpecularComponent = info.SpecularComponent;
            }
        }

        /// <summary>
        /// Only the first six elements are read; any further ones are ignored.
        /// </summary>
        private DateTime GetDateFromArrayData(int[] data)
        {
            return new DateTime(data[0], data[1], data[2], data[3], data[4], data[5]);
        }
    }
}
