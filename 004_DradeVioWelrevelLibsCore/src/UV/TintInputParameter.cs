/*
 * Holds a tint target value and its tolerance as a readonly pair and converts them to and from
 * version 1 DTOs. FromDTO rejects a null DTO and any version other than 1.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public class TintInputParameter : IUvInputParameter
    {
        #region property
        private readonly double value;
        private readonly double tolerance;

        public TintInputParameter(double value, double tolerance)
        {
            this.value = value;
            this.tolerance = tolerance;
        }

        public double Value
        {
            get
            {
                return this.value;
            }
        }

        public double Tolerance
        {
            get
            {
                return this.tolerance;
            }
        }

        #endregion property

        #region DTO
        public static TintInputParameter FromDTO(ITintInputParameterDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.UvErrorReadingFailure, "");
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            throw new NotImplementedException();
        }

        /// <summary>
        /// The type check catches a DTO whose Version says 1 but whose class is not
        /// TintInputParameterDTO_V1. That case throws a conversion error instead of an invalid-cast
        /// exception.
        /// </summary>
        private static TintInputParameter FromDTO_V1(ITintInputParameterDTO dto)
        {
            if (!(dto is TintInputParameterDTO_V1 tintDto))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }
            return new TintInputParameter(tintDto.Value, tintDto.Tolerance);
        }

        public ITintInputParameterDTO ToDTO()
        {
            return new TintInputParameterDTO_V1(this.Value, this.Tolerance);
        }

        public IUvInputParameterDTO ToIUvParameterDTO()
        {
            // ToDTO returns ITintInputParameterDTO. The as-cast returns null if that object does
            // not also implement IUvInputParameterDTO.
            return this.ToDTO() as IUvInputParameterDTO;
        }
        #endregion DTO
    }
}
