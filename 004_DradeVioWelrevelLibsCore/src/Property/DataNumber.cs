/*
 * Wraps an int as a component-scoped property with an implicit conversion back to int. It reads
 * from and writes to a version-1 DTO: FromDTO rejects null and unknown versions, checks the
 * concrete DTO class, and copies the number into a new instance.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	public class DataNumber : PropertyBase<int>
    {
        //----------------------------------------------------------------------
        // forward constructors, constants
        public DataNumber(int value) : base(PropertyCode.DataNumber, PropertyScope.Component, value) { }
        /// <summary>
        /// Uses the current culture's integer formatting, with no padding or prefix.
        /// </summary>
        public override string DispString { get { return Value.ToString(); } }

        //----------------------------------------------------------------------
        // conversion operators
        public static implicit operator int(DataNumber n) { return n.Value; }

        // conversion -> static functions
        public static DataNumber FromDTO(IDataNumberDTO dto) {
            if(dto == null) { throw new InvalidReadDataApplicationException(Resources.ArgumentIsInvalidNull_1, ""); }
            // Only version 1 is read; any other version throws NotImplementedException.
            if(dto.Version == 1) { return FromDTO_V1(dto); }
            throw new NotImplementedException();
        }

        // conversion -> static functions
        private static DataNumber FromDTO_V1(IDataNumberDTO dto) {
            var temp = dto as DataNumberDTO_V1;
            if(!(dto is DataNumberDTO_V1)) { throw new InvalidReadDataApplicationException(Resources.Expect, ""); }
            // No range is checked, so zero and negative numbers pass straight through.
            return new DataNumber(temp.Value);
        }

        // conversion -> instance functions
        public IDataNumberDTO ToDTO() { return new DataNumberDTO_V1(ID, Scope, Value); }

        public override IPropertyDTO ToIPropertyDTO() { return ToDTO() as IPropertyDTO; }
    }
}
