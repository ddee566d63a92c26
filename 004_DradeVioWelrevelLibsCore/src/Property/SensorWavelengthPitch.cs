/*
 * Stores a wavelength pitch as an int property of Component scope whose display text is the number
 * itself, with no validation or localization. An implicit conversion to int exposes Value, and
 * FromDTO and ToDTO move the value through a version 1 DTO; the DTO's ID and Scope are not read
 * back, since the constructor sets them.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
    using System;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    
    
    public class SensorWavelengthPitch : PropertyBase<int>
    {
        
        public SensorWavelengthPitch(int value) : 
                base(PropertyCode.WavelengthPitch, PropertyScope.Component, value)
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
        /// Gives Value back; passing null throws NullReferenceException.
        /// </summary>
        public static implicit operator int(SensorWavelengthPitch n)
        {
            return n.Value;
        }
        
        /// <summary>
        /// Null raises InvalidReadDataApplicationException; a version other than 1 raises
        /// NotImplementedException.
        /// </summary>
        public static SensorWavelengthPitch FromDTO(ISensorWavelengthPitchDTO dto)
        {
            if ((dto == null))
            {
                throw new InvalidReadDataApplicationException("SensorWavelengthPitch", "");
            }
            if ((dto.Version == 1))
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        
        private static SensorWavelengthPitch FromDTO_V1(ISensorWavelengthPitchDTO dto)
        {
            SensorWavelengthPitchDTO_V1 dto_V = (dto as SensorWavelengthPitchDTO_V1);
            // A version 1 DTO of any class other than SensorWavelengthPitchDTO_V1 fails this test
            // and ends in InvalidReadDataApplicationException.
            if ((dto is SensorWavelengthPitchDTO_V1))
            {
                return new SensorWavelengthPitch(dto_V.Value);
            }
            throw new InvalidReadDataApplicationException("Not supported DTO type", "");
        }
        
        public ISensorWavelengthPitchDTO ToDTO()
        {
            return new SensorWavelengthPitchDTO_V1(this.ID, this.Scope, this.Value);
        }
        
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
