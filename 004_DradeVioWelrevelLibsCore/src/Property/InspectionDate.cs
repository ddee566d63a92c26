/*
 * Holds an optional inspection timestamp as a component-scoped property and implements IProperty
 * directly rather than through a base class. DispString applies a format taken from a resource key
 * and gives an empty string when there is no date. DispStringWithDataOffset goes through
 * GetDispString, which also treats DateTimeOffset.MinValue as no date. Instances convert to and
 * from a version 1 DTO and order by timestamp.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using System;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class InspectionDate : IProperty, IComparable<InspectionDate>
    {
        private readonly DateTimeOffset? _inspectionDate;

        public InspectionDate(DateTimeOffset? value)
        {
            this._inspectionDate = value;
        }

        public PropertyCode ID => PropertyCode.InspectionDate;

        public PropertyScope Scope => PropertyScope.Component;

        public string DispString
        {
            get
            {
                return Value == null ? string.Empty : TheGlobalization.Default.Format(Value.Value, Resources.ID_Format_yyyyMMdd_hhmmssfff);
            }
        }

        public string DispStringWithDataOffset
        {
            get { return GetDispString(Value); }
        }

        public DateTimeOffset? Value
        {
            get { return this._inspectionDate; }
        }

        // 共同
        public static InspectionDate FromDTO(IInspectionDateDTO dto)
        {
            // Only Version 1 has a reader; any other version throws NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        // private
        private static InspectionDate FromDTO_V1(IInspectionDateDTO dto)
        {
            InspectionDateDTO_v1 dtoV1 = dto as InspectionDateDTO_v1;
            // An object of the wrong concrete type skips this block and reaches the type-mismatch
            // exception below.
            if (dtoV1 != null)
            {
                InspectionDate inspectionDate = new InspectionDate(dtoV1.Value);
                return inspectionDate;
            }
            throw new InvalidReadDataApplicationException(Resources.ID_DsErr_InvalidDataSource_DTOTypeNotMatch, "");
        }

        // IComparable<InspectionDate> 成员
        public int CompareTo(InspectionDate other)
        {
            // Dates are compared only when both are present; if either is null the result is 0, so
            // a missing date sorts as equal to any other.
            if (this.Value != null && other.Value != null)
            {
                return this.Value.Value.CompareTo(other.Value.Value);
            }
            return 0;
        }

        public IPropertyDTO ToIPropertyDTO()
        {
            return new InspectionDateDTO_v1(this.ID, this.Scope, this.Value);
        }

        private string GetDispString(DateTimeOffset? value)
        {
            // Null and DateTimeOffset.MinValue both count as invalid; for example, a value of
            // MinValue shows the invalid-time text instead of a year-1 date.
            if (value != null && !value.Equals(DateTimeOffset.MinValue))
            {
                return TheGlobalization.Default.FormatWithOffset(value.Value);
            }

            return TheGlobalization.Default.FormatForInvalidTimeOffSet(Resources.ID_Format_yyyyMMdd_hhmmssfff);
        }
    }

}
