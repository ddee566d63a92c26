/*
 * Wraps a string plate identifier as a Component-scoped property whose display text is the raw
 * value, with an implicit conversion to string and conversion through a version 1 DTO.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
    using System;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    
    
    public class UserCalibrationPlateID : PropertyBase<string>
    {
        
        public UserCalibrationPlateID(string value) : 
                base(PropertyCode.UserCalibrationPlateID, PropertyScope.Component, value)
        {
        }
        
        public override string DispString
        {
            // No localization or null handling: a null Value is returned as null.
            get
            {
                return this.Value;
            }
        }
        
        /// <summary>
        /// A null wrapper throws NullReferenceException rather than converting to null.
        /// </summary>
        public static implicit operator string(UserCalibrationPlateID n)
        {
            return n.Value;
        }
        
        /// <summary>
        /// Null raises InvalidReadDataApplicationException; versions other than 1 raise
        /// NotImplementedException.
        /// </summary>
        public static UserCalibrationPlateID FromDTO(IUserCalibrationPlateIDDTO dto)
        {
            if ((dto == null))
            {
                throw new InvalidReadDataApplicationException("UserCalibrationPlateID", "");
            }
            if ((dto.Version == 1))
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        
        private static UserCalibrationPlateID FromDTO_V1(IUserCalibrationPlateIDDTO dto)
        {
            UserCalibrationPlateIDDTO_V1 dto_V = (dto as UserCalibrationPlateIDDTO_V1);
            if ((dto is UserCalibrationPlateIDDTO_V1))
            {
                // The string is taken as is; null or empty identifiers are not rejected.
                return new UserCalibrationPlateID(dto_V.Value);
            }
            throw new InvalidReadDataApplicationException("Not supported DTO type", "");
        }
        
        public IUserCalibrationPlateIDDTO ToDTO()
        {
            // ID and Scope go into the DTO, but FromDTO rebuilds them from the constructor.
            return new UserCalibrationPlateIDDTO_V1(this.ID, this.Scope, this.Value);
        }
        
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
