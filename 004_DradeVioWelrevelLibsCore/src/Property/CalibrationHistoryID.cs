/*
 * Wraps a Guid as a component-scoped property and converts it to and from a DTO that carries the
 * Guid as text. FromDTO rejects null, then dispatches on Version; only version 1 is read, and any
 * other version throws NotImplementedException. ToDTO builds the CalibrationHistoryIDDTO_V1 type
 * that FromDTO_V1 accepts.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	public partial class CalibrationHistoryID : PropertyBase<Guid>
    {
        //----------------------------------------------------------------------
        // forward constructors, constants
        public CalibrationHistoryID(Guid value) :
            base(PropertyCode.CalibrationHistoryID, PropertyScope.Component, value)
        {
        }

        public override string DispString { get { return Value.ToString(); } }

        //----------------------------------------------------------------------
        // conversion operators
        public static implicit operator Guid(CalibrationHistoryID n){ return n.Value; }

        // conversion -> static functions
        public static CalibrationHistoryID FromDTO(ICalibrationHistoryIDDTO dto) {
            if(dto == null) { throw new InvalidReadDataApplicationException(Resources.ArgumentIsInvalidNull_1, ""); }
            if(dto.Version == 1) { return FromDTO_V1(dto); }
            throw new NotImplementedException();
        }

        // conversion -> static functions
        private static CalibrationHistoryID FromDTO_V1(ICalibrationHistoryIDDTO dto) {
            var temp = dto as CalibrationHistoryIDDTO_V1;
            // The "as" cast above yields null for any other DTO class, so this type check must
            // throw before temp is dereferenced.
            if(!(dto is CalibrationHistoryIDDTO_V1)) { throw new InvalidReadDataApplicationException(Resources.Expect, ""); }
            // new Guid(string) parses the text that ToDTO wrote with Value.ToString(), the
            // hyphenated 36-character form, so a round trip gives back an equal Guid; text that is
            // not a Guid makes the constructor throw FormatException.
            return new CalibrationHistoryID(new Guid(temp.Value));
        }

        // conversion -> instance functions
        public ICalibrationHistoryIDDTO ToDTO(){ return new CalibrationHistoryIDDTO_V1(ID, Scope, Value.ToString()); }

        public override IPropertyDTO ToIPropertyDTO() { return ToDTO() as IPropertyDTO; }
    }
    
    //----------------------------------------------------------------------
}
