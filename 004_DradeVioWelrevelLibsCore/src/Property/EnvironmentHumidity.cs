/*
 * Holds an environment humidity reading as a component-scoped double property, with an implicit
 * conversion to double and DTO conversion in both directions. FromDTO rejects null, accepts only
 * version 1 and then requires the concrete EnvironmentHumidityDTO_V1 type before building the
 * property from its value. ToDTO writes ID, scope and value back as a version 1 DTO.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    public class EnvironmentHumidity : PropertyBase<double>
    {
        #region Constructors
        public EnvironmentHumidity(double value) : base(PropertyCode.EnvironmentHumidity, PropertyScope.Component, value) { }
        #endregion
        #region Public Properties
        /// <summary>
        /// double.ToString() formats with the current culture, so the decimal separator depends on
        /// the running thread's culture.
        /// </summary>
        public override string DispString { get { return this.Value.ToString(); } }
        #endregion

        #region Operators
        /// <summary>
        /// The conversion reads n.Value, so converting a null EnvironmentHumidity throws
        /// NullReferenceException.
        /// </summary>
        public static implicit operator double(EnvironmentHumidity n) => n.Value;
        #endregion
        #region Public Method
        public static EnvironmentHumidity FromDTO(IEnvironmentHumidityDTO dto)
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
        private static EnvironmentHumidity FromDTO_V1(IEnvironmentHumidityDTO dto)
        {
            EnvironmentHumidityDTO_V1 dto_V1 = dto as EnvironmentHumidityDTO_V1;
            if(dto_V1 == null)
            {
                throw new InvalidReadDataApplicationException(IDF7bUHhwpNH74YDIV.svIUPp2oSmEbJoULQV.C0g6cNfKm(300), string.Empty);
            }
            return new EnvironmentHumidity(dto_V1.Value);
        }

        public IEnvironmentHumidityDTO ToDTO()
        {
            return new EnvironmentHumidityDTO_V1(ID, Scope, Value);
        }

        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO();
        }


        #endregion
    }
}
