/*
 * Wraps a double UV light intensity as a component-scoped property. FromDTO reads a version 1 DTO
 * into a new instance, and ToDTO writes it back as version 1.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class UvLightIntensity : PropertyBase<double>
    {
        public UvLightIntensity(double value) :
            base(PropertyCode.UvLightIntensity, PropertyScope.Component, value)
        {
            DoInvariantCheck();
        }

        /// <summary>
        /// double.ToString() formats with the current culture, so 1.5 may be shown as "1,5"; the
        /// stored Value is unaffected.
        /// </summary>
        public override string DispString => Value.ToString();



        public static UvLightIntensity FromDTO(IUvLightIntensityDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Unlike the enum-backed properties, each read creates a new instance, so two intensities
        /// read from equal DTOs are distinct objects.
        /// </summary>
        private static UvLightIntensity FromDTO_V1(IUvLightIntensityDTO dto)
        {
            UvLightIntensityDTO_V1 concreteDTO = dto as UvLightIntensityDTO_V1;
            if (!(dto is UvLightIntensityDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.ERROR008, "");
            }

            return new UvLightIntensity(concreteDTO.Value);
        }

        
      
        public IUvLightIntensityDTO ToDTO()
        {
            return new UvLightIntensityDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
