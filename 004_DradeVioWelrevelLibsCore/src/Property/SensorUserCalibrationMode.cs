/*
 * Wraps a bool user-calibration-mode flag as a Component-scoped property, with shared True and
 * False instances and localized on/off display text looked up through _idsDictionary. FromDTO and
 * ToDTO convert to and from a version 1 DTO.
 */
namespace DradeVio.Welrevel.Libs.Core.Property
{
    using System;
    using System.Collections.Generic;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    
    
    public class SensorUserCalibrationMode : PropertyBase<bool>
    {
        
        public static readonly SensorUserCalibrationMode True = new SensorUserCalibrationMode(true);
        
        public static readonly SensorUserCalibrationMode False = new SensorUserCalibrationMode(false);
        
        private static readonly Dictionary<bool, IDString> _idsDictionary = new Dictionary<bool, IDString> {
                {
                    true,
                    Resources.SensorUserCalibrationMode_On},
                {
                    false,
                    Resources.SensorUserCalibrationMode_Off}};
        
        /// <summary>
        /// Keeps a copy of the constructor argument alongside the base's Value.
        /// </summary>
        private bool _userCalibrationMode;
        
        private SensorUserCalibrationMode(bool userCalibrationMode) : 
                base(PropertyCode.UserCalibrationMode, PropertyScope.Component, userCalibrationMode)
        {
            this._userCalibrationMode = userCalibrationMode;
        }
        
        public override string DispString
        {
            // Both bool values are keys, so the assertion holds for every instance; the text comes
            // from TheGlobalization.Default.T.
            get
            {
                WelrevelAssert.Assert(_idsDictionary.ContainsKey(this.Value), Resources.DEBUG, "Value not found in _idsDictionary", 31);
                return TheGlobalization.Default.T(_idsDictionary[this.Value]);
            }
        }
        
        /// <summary>
        /// Null input raises InvalidReadDataApplicationException, and a version other than 1 raises
        /// NotImplementedException.
        /// </summary>
        public static SensorUserCalibrationMode FromDTO(ISensorUserCalibrationModeDTO dto)
        {
            if ((dto == null))
            {
                throw new InvalidReadDataApplicationException("SensorUserCalibrationMode", "");
            }
            if ((dto.Version == 1))
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }
        
        private static SensorUserCalibrationMode FromDTO_V1(ISensorUserCalibrationModeDTO dto)
        {
            SensorUserCalibrationModeDTO_V1 dto_V = (dto as SensorUserCalibrationModeDTO_V1);
            if ((dto is SensorUserCalibrationModeDTO_V1))
            {
                // Builds a new instance rather than returning True or False, so the result is a
                // distinct object from those fields even when the value matches.
                return new SensorUserCalibrationMode(dto_V.Value);
            }
            throw new InvalidReadDataApplicationException("Not supported DTO type", "");
        }
        
        public ISensorUserCalibrationModeDTO ToDTO()
        {
            // Only Value needs to survive: FromDTO reads back Value and the constructor resets ID
            // and Scope.
            return new SensorUserCalibrationModeDTO_V1(this.ID, this.Scope, this.Value);
        }
        
        public override IPropertyDTO ToIPropertyDTO()
        {
            return (this.ToDTO() as IPropertyDTO);
        }
    }
}
