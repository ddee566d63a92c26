/*
 * Holds an environment temperature reading as a component-scoped double property that converts
 * implicitly to double. It reads from a version 1 DTO and writes back to one. Reading checks for
 * null, checks the version, then requires the concrete EnvironmentTemperatureDTO_V1 type, so each
 * failure raises its own exception before any property is built.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class EnvironmentTemperature : PropertyBase<double>
    {
        #region Constructors
        public EnvironmentTemperature(double value) : base(PropertyCode.EnvironmentTemperature, PropertyScope.Component, value) { }
        #endregion
        #region Public Properties
        /// <summary>
        /// Formatting uses the current culture, so the text varies with the thread's culture
        /// settings.
        /// </summary>
        public override string DispString { get { return this.Value.ToString(); } }
        #endregion

        #region Operators
        /// <summary>
        /// The conversion reads n.Value, so converting a null EnvironmentTemperature throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator double(EnvironmentTemperature n) => n.Value;
        #endregion
        #region Public Method
        public static EnvironmentTemperature FromDTO(IEnvironmentTemperatureDTO dto)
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
        /// <summary>
        /// A DTO that claims version 1 but is another implementation of IEnvironmentTemperatureDTO
        /// makes the cast null and is rejected as invalid read data.
        /// </summary>
        private static EnvironmentTemperature FromDTO_V1(IEnvironmentTemperatureDTO dto)
        {
            EnvironmentTemperatureDTO_V1 dto_V1 = dto as EnvironmentTemperatureDTO_V1;
            if(dto_V1 == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(300), string.Empty);
            }
            return new EnvironmentTemperature(dto_V1.Value);
        }
        public IEnvironmentTemperatureDTO ToDTO()
        {
            return new EnvironmentTemperatureDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {

            return ToDTO();
        }
        #endregion
    }
}
