/*
 * Holds the result of one UV adjustment: a coefficient spectrum, a correction spectrum, and at
 * most one optional extra, either GG output parameters or UV filter data. Each of the three
 * constructors decides which extra is present and sets the matching Has flag. It fills the absent
 * slot with a null object, so GGParameter and UvFilter are always assigned. Reading dispatches on
 * DTO version, and version 1 supports only the GG extra. Writing always emits version 2 with both
 * slots, null objects included.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public class UvAdjustCoefData
    {
        #region property
        private readonly Spectrum uvCoefficient;
        private readonly Spectrum uvCorrection;
        private readonly IGGOutputParameter ggParameter;
        /// <summary>
        /// hasGgParam and hasUvFilterData are never both true, because each constructor sets at
        /// most one of them.
        /// </summary>
        private readonly bool hasGgParam;

        private readonly IUvFilterData uvFilter;
        private readonly bool hasUvFilterData;

        public UvAdjustCoefData(Spectrum coef, Spectrum corr, GGOutputParameter gparam)
        {
            this.uvCoefficient = coef;
            this.uvCorrection = corr;
            this.ggParameter = new GGOutputParameter(gparam);
            this.hasGgParam = true;
            this.uvFilter = new NullUvFilterData();
            this.hasUvFilterData = false;
        }

        public UvAdjustCoefData(Spectrum coef, Spectrum corr)
        {
            this.uvCoefficient = coef;
            this.uvCorrection = corr;
            this.ggParameter = new NullGGOutputParameter();
            this.hasGgParam = false;
            this.uvFilter = new NullUvFilterData();
            this.hasUvFilterData = false;
        }

        public UvAdjustCoefData(Spectrum coef, Spectrum corr, UvFilterData filterData)
        {
            this.uvCoefficient = coef;
            this.uvCorrection = corr;
            this.ggParameter = new NullGGOutputParameter();
            this.hasGgParam = false;
            this.uvFilter = filterData;
            this.hasUvFilterData = true;
        }

        public Spectrum UvCoefficient
        {
            get
            {
                return this.uvCoefficient;
            }
        }

        public Spectrum UvCorrection
        {
            get
            {
                return this.uvCorrection;
            }
        }

        public IGGOutputParameter GGParameter
        {
            get
            {
                return this.ggParameter;
            }
        }

        public bool HasGGParam
        {
            get
            {
                return this.hasGgParam;
            }
        }

        public IUvFilterData UvFilter
        {
            get
            {
                return this.uvFilter;
            }
        }

        public bool HasUvFilterData
        {
            get
            {
                return this.hasUvFilterData;
            }
        }
        #endregion property

        #region DTO
        public static UvAdjustCoefData FromDTO(IUvAdjustCoefDataDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.UvErrorReadingFailure, "");
            }
            // Unknown versions throw NotImplementedException. A version number that disagrees with
            // the DTO class throws InvalidReadDataApplicationException inside the reader.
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

        private static UvAdjustCoefData FromDTO_V1(IUvAdjustCoefDataDTO dto)
        {
            if (!(dto is UvAdjustCoefDataDTO_V1 coefDto))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }
            Spectrum coef = Spectrum.FromDTO(coefDto.UvCoefficient);
            Spectrum corr = Spectrum.FromDTO(coefDto.UvCorrection);
            // Version 1 DTOs have no filter slot, so the result is either GG-backed or plain.
            if (coefDto.HasGGParam)
            {
                // The as-cast returns null when GGParameter is not a GGOutputParameterDTO, and
                // that null is passed on to GGOutputParameter.FromDTO.
                GGOutputParameterDTO ggDto = coefDto.GGParameter as GGOutputParameterDTO;
                return new UvAdjustCoefData(coef, corr, GGOutputParameter.FromDTO(ggDto));
            }
            else
            {
                return new UvAdjustCoefData(coef, corr);
            }
        }

        private static UvAdjustCoefData FromDTO_V2(IUvAdjustCoefDataDTO dto)
        {
            if (!(dto is UvAdjustCoefDataDTO_V2 coefDto))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }
            Spectrum coef = Spectrum.FromDTO(coefDto.UvCoefficient);
            Spectrum corr = Spectrum.FromDTO(coefDto.UvCorrection);
            // GG parameters are checked first. A DTO flagged with both extras is read as GG-backed
            // and its filter data is dropped, and a DTO with neither flag gives a plain result.
            if (coefDto.HasGGParam)
            {
                GGOutputParameterDTO ggDto = coefDto.GGParameter as GGOutputParameterDTO;
                return new UvAdjustCoefData(coef, corr, GGOutputParameter.FromDTO(ggDto));
            }
            else if (coefDto.HasUvFilterData)
            {
                IUvFilterDataDTO uvFilterDto = coefDto.UvFilterData;
                return new UvAdjustCoefData(coef, corr, UvFilterData.FromDTO(uvFilterDto));
            }
            else
            {
                return new UvAdjustCoefData(coef, corr);
            }
        }

        public IUvAdjustCoefDataDTO ToDTO()
        {
            // Always writes version 2. The absent extra is written as the DTO of its null object;
            // for example, a GG-backed result writes NullUvFilterData's V1 DTO in the filter slot.
            return new UvAdjustCoefDataDTO_V2(this.UvCoefficient.ToDTO(), this.UvCorrection.ToDTO(), this.GGParameter.ToIGGOutputParameterDTO(), this.UvFilter.ToIUvFilterDataDTO());
        }
        #endregion DTO
    }
}
