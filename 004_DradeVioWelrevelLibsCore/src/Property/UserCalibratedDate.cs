/*
 * Holds a user calibration date as a nullable DateTimeOffset property, where null means no date
 * and NotAvailable is the shared null instance. Two display strings format the date in different
 * ways, and FromDTO and ToDTO convert through a version 1 DTO.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
    using System;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    
    
    public class UserCalibratedDate : PropertyBase<Nullable<DateTimeOffset>>
    {
        
        public static readonly UserCalibratedDate NotAvailable = new UserCalibratedDate(default(Nullable<DateTimeOffset>));
        
        public UserCalibratedDate(Nullable<DateTimeOffset> value) : 
                base(PropertyCode.UserCalibratedDate, PropertyScope.Component, value)
        {
        }
        
        public override string DispString
        {
            // Null gives an empty string; otherwise the date is formatted through
            // TheGlobalization.Default.Format with the pattern from
            // Resources.Global_CalibrationDateFormat.
            get
            {
                if ((this.Value == null))
                {
                    return string.Empty;
                }
                return TheGlobalization.Default.Format(this.Value.Value, Resources.Global_CalibrationDateFormat);
            }
        }
        
        public string DispStringWithDateOffset
        {
            // Same null handling as DispString, but formatting goes through FormatWithOffset
            // without the calibration date pattern resource.
            get
            {
                if ((this.Value == null))
                {
                    return string.Empty;
                }
                return TheGlobalization.Default.FormatWithOffset(this.Value.Value);
            }
        }
        
        /// <summary>
        /// Null raises InvalidReadDataApplicationException; only version 1 is read, and others
        /// throw NotImplementedException.
        /// </summary>
        public static UserCalibratedDate FromDTO(IUserCalibratedDateDTO dto)
        {
            if ((dto == null))
            {
                throw new InvalidReadDataApplicationException("UserCalibratedDate", "");
            }
            if ((dto.Version == 1))
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        
        private static UserCalibratedDate FromDTO_V1(IUserCalibratedDateDTO dto)
        {
            UserCalibratedDateDTO_V1 dto_V = (dto as UserCalibratedDateDTO_V1);
            if ((dto is UserCalibratedDateDTO_V1))
            {
                // A null date inside the DTO is kept, giving a new instance equal in value to
                // NotAvailable but not the same object.
                return new UserCalibratedDate(dto_V.Value);
            }
            throw new InvalidReadDataApplicationException("Not supported DTO type", "");
        }
        
        public IUserCalibratedDateDTO ToDTO()
        {
            return new UserCalibratedDateDTO_V1(this.ID, this.Scope, this.Value);
        }
        
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
