/*
 * Wraps a Spectrum used as a profile input parameter and converts it to and from DTOs. Reading
 * accepts version 1 and version 2 DTOs, and each is checked by concrete type before its spectrum
 * is converted with Spectrum.FromDTO. Writing always produces the version 1 shape.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public class ProfileInputParameter : IUvInputParameter
    {
        #region property
        private readonly Spectrum profileParameter;

        public ProfileInputParameter(Spectrum data)
        {
            this.profileParameter = data;
        }

        public Spectrum ProfileParameter
        {
            get
            {
                return this.profileParameter;
            }
        }
        #endregion property

        #region DTO
        public static ProfileInputParameter FromDTO(IProfileInputParameterDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.UvErrorReadingFailure, "");
            }
            // The Version number selects the reader, but each reader also checks the concrete DTO
            // class. A DTO whose Version disagrees with its class therefore throws
            // InvalidReadDataApplicationException instead of being misread.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private static ProfileInputParameter FromDTO_V1(IProfileInputParameterDTO dto)
        {
            if (!(dto is ProfileInputParameterDTO_V1 profileDto))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }
            return new ProfileInputParameter(Spectrum.FromDTO(profileDto.ProfileParameter));
        }

        private static ProfileInputParameter FromDTO_V2(IProfileInputParameterDTO dto)
        {
            if (!(dto is ProfileInputParameterDTO_V2 profileDto))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }
            return new ProfileInputParameter(Spectrum.FromDTO(profileDto.ProfileParameter));
        }

        public IProfileInputParameterDTO ToDTO()
        {
            // Reading keeps only ProfileParameter from either version, so writing V1 loses nothing
            // this class holds.
            return new ProfileInputParameterDTO_V1(this.ProfileParameter.ToDTO());
        }

        public IUvInputParameterDTO ToIUvParameterDTO()
        {
            return this.ToDTO() as IUvInputParameterDTO;
        }
        #endregion DTO
    }
}
