/*
 * Holds a Ganz and Griesser output parameter set as a component-scoped property and converts it to
 * and from a version 1 DTO. FromDTO rejects null and any version other than 1. FromDTO_V1 then
 * chooses the concrete parameter type from the runtime type of the nested DTO value. ToDTO asks
 * the held value for its own parameter DTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class GanzGriesserCoefficient : PropertyBase<IGGOutputParameter>
    {
        #region Constructors
        public GanzGriesserCoefficient(IGGOutputParameter value) : base(PropertyCode.GanzAndGriesser, PropertyScope.Component, value) { }
        #endregion
        #region Public Properties
        public PropertyScope Scope => PropertyScope.Component;
        /// <summary>
        /// Shows whatever the held IGGOutputParameter's ToString returns; a null Value throws here.
        /// </summary>
        public override string DispString => Value.ToString();
        #endregion
        #region Public Methods
        public static GanzGriesserCoefficient FromDTO(IGanzGriesserCoefficientDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(1686), string.Empty);
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        private static GanzGriesserCoefficient FromDTO_V1(IGanzGriesserCoefficientDTO dto)
        {
            GanzGriesserCoefficientDTO_V1 dto_V1 = dto as GanzGriesserCoefficientDTO_V1;
            if (dto_V1 == null) throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(300), string.Empty);

            // A nested GGOutputParameterDTO builds a real GGOutputParameter. Any other value falls
            // through to NullGGOutputParameter.FromDTO, which receives null when the value is not
            // a NullGGOutputParameterDTO either.
            GGOutputParameterDTO _ggDTO = dto_V1.Value as GGOutputParameterDTO;
            if (_ggDTO != null)
            {
                return new GanzGriesserCoefficient(GGOutputParameter.FromDTO(_ggDTO));
            }

            return new GanzGriesserCoefficient(NullGGOutputParameter.FromDTO(dto_V1.Value as NullGGOutputParameterDTO));
        }

        public IGanzGriesserCoefficientDTO ToDTO()
        {
            // Inside this class, Scope resolves to the property declared here, which returns
            // Component; ID comes from the base class.
            return new GanzGriesserCoefficientDTO_V1(ID, Scope, Value.ToIGGOutputParameterDTO());
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO();
        }
        #endregion
    }
}
