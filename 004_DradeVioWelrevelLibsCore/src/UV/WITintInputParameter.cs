/*
 * Pairs a WI setting with a Tint setting as one input parameter. It converts the pair to and from
 * a V1 DTO by passing each half to that half's own FromDTO and ToDTO, with version and type checks
 * that follow the same pattern as WIInputParameter.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    /// <summary>WIとTintの設定情報を表現する</summary>
    public class WITintInputParameter : IUvInputParameter
    {
        //*******************************************************
        // field
        //*******************************************************
        private readonly WIInputParameter _wiInputParameter;
        private readonly TintInputParameter _tintInputParameter;

        //*******************************************************
        // property
        //*******************************************************
        /// <summary>
        /// 標準白色板のWI設定値を保持する
        /// </summary>
        public WIInputParameter WIInputParameter
        {
            get { return _wiInputParameter; }
        }
        /// <summary>
        /// 標準白色板のTint設定値を保持する
        /// </summary>
        public TintInputParameter TintInputParameter
        {
            get { return _tintInputParameter; }
        }

        /// <summary>
        /// Neither argument is checked here, but ToDTO calls ToDTO on both, so both must be
        /// non-null before any conversion.
        /// </summary>
        public WITintInputParameter(WIInputParameter wi, TintInputParameter tint)
        {
            _wiInputParameter = wi;
            _tintInputParameter = tint;
        }

        /// <summary>
        /// A null DTO throws InvalidReadDataApplicationException. Only version 1 is read, and any
        /// other version throws NotImplementedException.
        /// </summary>
        public static WITintInputParameter FromDTO(IWITintInputParameterDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("WITintInputParameterDTO is null", "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        private static WITintInputParameter FromDTO_V1(IWITintInputParameterDTO dto)
        {
            var v1 = dto as WITintInputParameterDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException("WITintInputParameter_V1 is null", "");
            }

            // The WI part is converted first, so a null or non-version-1 WI part fails inside
            // WIInputParameter.FromDTO, with that method's exception, before the Tint part is
            // read.
            var wi = WIInputParameter.FromDTO(v1.WIInputParameter);
            var tint = TintInputParameter.FromDTO(v1.TintInputParameter);

            return new WITintInputParameter(wi, tint);
        }

        public IWITintInputParameterDTO ToDTO()
        {
            return new WITintInputParameterDTO_V1(this.WIInputParameter.ToDTO(), this.TintInputParameter.ToDTO());
        }

        /// <summary>
        /// As in WIInputParameter, the as cast gives null when the composite DTO type does not
        /// implement IUvInputParameterDTO.
        /// </summary>
        public IUvInputParameterDTO ToIUvParameterDTO()
        {
            // 逆変換
            return ToDTO() as IUvInputParameterDTO;
        }
    }
}
