/*
 * Represents a sensor category as an int property with six shared instances for the values 0 to 5,
 * each linked to a localizable resource through _idsDictionary. The private constructor fixes the
 * property code and a Data scope, so instances come only from the static fields or from FromDTO,
 * which rebuilds one from a version 1 DTO. ToDTO writes the reverse, and DispString turns the
 * value into display text.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
    using System;
    using System.Collections.Generic;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    
    
    public class SensorCategory : PropertyBase<int>
    {
        
        public static readonly SensorCategory SensorCategory_Unknown = new SensorCategory(0);
        
        public static readonly SensorCategory SensorCategory_d8 = new SensorCategory(1);
        
        public static readonly SensorCategory SensorCategory_d0 = new SensorCategory(2);
        
        public static readonly SensorCategory SensorCategory_45_0 = new SensorCategory(3);
        
        public static readonly SensorCategory SensorCategory_multi_angle_m3 = new SensorCategory(4);
        
        public static readonly SensorCategory SensorCategory_multi_angle_m6 = new SensorCategory(5);
        
        /// <summary>
        /// Keys match the values of the six static instances; a new value needs an entry here too,
        /// or the ContainsKey check in DispString fails.
        /// </summary>
        private static readonly Dictionary<int, IDString> _idsDictionary = new Dictionary<int, IDString> {
                {
                    0,
                    Resources.SensorCategory_Unknown},
                {
                    1,
                    Resources.SensorCategory_d8},
                {
                    2,
                    Resources.SensorCategory_d0},
                {
                    3,
                    Resources.SensorCategory_45_0},
                {
                    4,
                    Resources.SensorCategory_multi_angle_m3},
                {
                    5,
                    Resources.SensorCategory_multi_angle_m6}};
        
        /// <summary>
        /// Private, so outside code uses the static instances or FromDTO; the scope passed is Data,
        /// unlike the Component scope the wavelength and calibration properties pass.
        /// </summary>
        private SensorCategory(int e) : 
                base(PropertyCode.SensorCategory, PropertyScope.Data, e)
        {
        }
        
        public override string DispString
        {
            get
            {
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(this.Value), Resources.DEBUG, "Value not found in _idsDictionary", 77);
                return TheGlobalization.Default.T(_idsDictionary[this.Value]);
            }
        }
        
        /// <summary>
        /// A null DTO raises InvalidReadDataApplicationException; only version 1 is read, and other
        /// versions throw NotImplementedException.
        /// </summary>
        public static SensorCategory FromDTO(ISensorCategoryDTO dto)
        {
            if ((dto == null))
            {
                throw new InvalidReadDataApplicationException("SensorCategory", "");
            }
            if ((dto.Version == 1))
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        
        private static SensorCategory FromDTO_V1(ISensorCategoryDTO dto)
        {
            SensorCategoryDTO_V1 dto_V = (dto as SensorCategoryDTO_V1);
            if ((dto is SensorCategoryDTO_V1))
            {
                // The value is passed through unchecked into a new instance rather than a static
                // field; a value outside 0 to 5, say 9, gets through here and first fails at the
                // ContainsKey check in DispString.
                return new SensorCategory(dto_V.Value);
            }
            throw new InvalidReadDataApplicationException("Not supported DTO type", "");
        }
        
        private static SensorCategory CreateSensorCategory(int sensorCategory)
        {
            switch (sensorCategory)
            {
                case 0:
                    return SensorCategory.SensorCategory_Unknown;
                case 1:
                    return SensorCategory.SensorCategory_d8;
                case 2:
                    return SensorCategory.SensorCategory_d0;
                case 3:
                    return SensorCategory.SensorCategory_45_0;
                case 4:
                    return SensorCategory.SensorCategory_multi_angle_m3;
                case 5:
                    return SensorCategory.SensorCategory_multi_angle_m6;
            }
            throw new ArgumentException(string.Format("sensorCategory {0} is invalid", sensorCategory));
        }
        
        public ISensorCategoryDTO ToDTO()
        {
            // FromDTO ignores the ID and Scope written here and lets the constructor set them
            // again, so only Value survives a round trip.
            return new SensorCategoryDTO_V1(this.ID, this.Scope, this.Value);
        }
        
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
        
        public override string ToString()
        {
            // Gives the raw number, e.g. "3", not the localized text from DispString.
            return this.Value.ToString();
        }
    }
}
