/*
 * Wraps a name string as a data-scoped property with an implicit conversion to string and a round
 * trip through a version-1 DTO. FromDTO rejects a null DTO, dispatches on Version, and checks the
 * concrete DTO class before it copies the string into a new instance.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
	public class DataName : PropertyBase<string>
    {
        //----------------------------------------------------------------------
        // forward constructors, constants
        public static int MAX_LENGTH { get { return 64; } }

        /// <summary>
        /// Stores the string as given. The MAX_LENGTH of 64 declared above is not consulted here.
        /// </summary>
        public DataName(string value) : base(PropertyCode.DataName, PropertyScope.Data, value) { }
        /// <summary>
        /// Displays the stored string unchanged, so a null name displays as null.
        /// </summary>
        public override string DispString { get { return Value; } }

        //----------------------------------------------------------------------
        // conversion operators
        public static implicit operator string(DataName n) { return n.Value; }

        // conversion -> static functions
        public static DataName FromDTO(IDataNameDTO dto) {
            if(dto == null) { throw new InvalidReadDataApplicationException(Resources.ArgumentIsInvalidNull_1, ""); }
            if(dto.Version == 1) { return FromDTO_V1(dto); }
            throw new NotImplementedException();
        }

        // conversion -> static functions
        private static DataName FromDTO_V1(IDataNameDTO dto) {
            var temp = dto as DataNameDTO_V1;
            // The "as" cast above is null for any other DTO class, so this check throws before
            // temp.Value is read.
            if(!(dto is DataNameDTO_V1)) { throw new InvalidReadDataApplicationException(Resources.Expect, ""); }
            return new DataName(temp.Value);
        }

        // conversion -> instance functions
        public IDataNameDTO ToDTO() { return new DataNameDTO_V1(ID, Scope, Value); }

        public override IPropertyDTO ToIPropertyDTO() { return ToDTO() as IPropertyDTO; }
    }
}
