/*
 * Holds an optional creation timestamp as a data-scoped property, where a null value means no date
 * is known. It converts to and from a version-1 DTO that carries the nullable DateTimeOffset
 * unchanged. The display text is formatted through a globalization date-pattern resource.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	public class CreatedDate : PropertyBase<DateTimeOffset?>
    {
        /// <summary>
        /// Shared instance for a missing date. FromDTO builds a new object when the value is null
        /// rather than returning this one, so test Value.HasValue instead of comparing references.
        /// </summary>
        public static readonly CreatedDate NotAvailable = new CreatedDate(null);

        //----------------------------------------------------------------------
        // forward constructors, constants

        public CreatedDate(DateTimeOffset? value) : base(PropertyCode.CreatedDate, PropertyScope.Data, value) { }
        public override string DispString {
            get {
                // An absent date displays as an empty string. Reading Value.Value at this point
                // would otherwise throw InvalidOperationException.
                if(Value.HasValue == false) { return String.Empty; }
                return TheGlobalization.Default.Format(Value.Value, Resources.ID_M_DDD_MMMM_dd_YYYY_HH_mm_ss);
            }
        }

        // conversion -> static functions
        public static CreatedDate FromDTO(ICreatedDateDTO dto) {
            if(dto == null) { throw new InvalidReadDataApplicationException(Resources.ArgumentIsInvalidNull_1, ""); }
            if(dto.Version == 1) { return FromDTO_V1(dto); }
            // Only version 1 is read; any other version throws NotImplementedException.
            throw new NotImplementedException();
        }

        // conversion -> static functions
        private static CreatedDate FromDTO_V1(ICreatedDateDTO dto) {
            var temp = dto as CreatedDateDTO_V1;
            if(!(dto is CreatedDateDTO_V1)) { throw new InvalidReadDataApplicationException(Resources.Expect, ""); }
            return new CreatedDate(temp.Value);
        }

        // conversion -> instance functions
        public ICreatedDateDTO ToDTO() { return new CreatedDateDTO_V1(ID, Scope, Value); }

        public override IPropertyDTO ToIPropertyDTO() { return ToDTO() as IPropertyDTO; }
    }
}
