/*
 * Represents a wavelength-to value as a Component-scoped int property shown as its number without
 * localization. FromDTO accepts only a version 1 DTO of type SensorWavelengthToDTO_V1, ToDTO
 * produces one, and an implicit operator converts the object to int.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
    using System;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    
    
    public class SensorWavelengthTo : PropertyBase<int>
    {
        
        public SensorWavelengthTo(int value) : 
                base(PropertyCode.WavelengthTo, PropertyScope.Component, value)
        {
        }
        
        public override string DispString
        {
            get
            {
                return this.Value.ToString();
            }
        }
        
        /// <summary>
        /// Returns Value; a null operand throws NullReferenceException.
        /// </summary>
        public static implicit operator int(SensorWavelengthTo n)
        {
            return n.Value;
        }
        
        /// <summary>
        /// Null raises InvalidReadDataApplicationException; any version other than 1 throws
        /// NotImplementedException.
        /// </summary>
        public static SensorWavelengthTo FromDTO(ISensorWavelengthToDTO dto)
        {
            if ((dto == null))
            {
                throw new InvalidReadDataApplicationException("SensorWavelengthTo", "");
            }
            if ((dto.Version == 1))
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        
        private static SensorWavelengthTo FromDTO_V1(ISensorWavelengthToDTO dto)
        {
            SensorWavelengthToDTO_V1 dto_V = (dto as SensorWavelengthToDTO_V1);
            // Another class implementing ISensorWavelengthToDTO with version 1 fails here and
            // throws InvalidReadDataApplicationException.
            if ((dto is SensorWavelengthToDTO_V1))
            {
                return new SensorWavelengthTo(dto_V.Value);
            }
            throw new InvalidReadDataApplicationException("Not supported DTO type", "");
        }
        
        public ISensorWavelengthToDTO ToDTO()
        {
            // The ID and Scope written here are not read by FromDTO.
            return new SensorWavelengthToDTO_V1(this.ID, this.Scope, this.Value);
        }
        
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
