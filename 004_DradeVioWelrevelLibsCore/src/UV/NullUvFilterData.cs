/*
 * Represents UV filter data with no content and round-trips it through version 1 DTOs. FromDTO
 * rejects null and dispatches on Version. The UvAdjustCoefData constructors that take no filter
 * data fill their filter slot with an instance of this class.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public class NullUvFilterData : IUvFilterData
    {
        #region DTO
        public static NullUvFilterData FromDTO(INullUvFilterDataDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.UvErrorReadingFailure, "");
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            // Versions other than 1 are not handled and throw NotImplementedException.
            throw new NotImplementedException();
        }

        private static NullUvFilterData FromDTO_V1(INullUvFilterDataDTO dto)
        {
            if (!(dto is NullUvFilterDataDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }
            return new NullUvFilterData();
        }

        public INullUvFilterDataDTO ToDTO()
        {
            return new NullUvFilterDataDTO_V1();
        }

        public IUvFilterDataDTO ToIUvFilterDataDTO()
        {
            // The as-cast returns null if the V1 DTO type does not implement IUvFilterDataDTO.
            return this.ToDTO() as IUvFilterDataDTO;
        }
        #endregion DTO
    }
}
