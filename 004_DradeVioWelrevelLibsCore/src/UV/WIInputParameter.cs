/*
 * Holds a WI setting made of a target value and a tolerance, neither of which can change after
 * construction, and converts it to and from its versioned DTO. FromDTO accepts only version 1 of
 * the WIInputParameterDTO_V1 type, and ToDTO always writes a V1 DTO. ToIUvParameterDTO exposes
 * that same DTO through the IUvInputParameterDTO interface, so it can be stored in the standard
 * data's parameter table.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    /// <summary>WIの設定情報を表現するためのクラスです。</summary>
    public class WIInputParameter : IUvInputParameter
    {
        //*******************************************************
        // field
        //*******************************************************
        private readonly double _value;
        private readonly double _tolerance;

        //*******************************************************
        // property
        //*******************************************************
        /// <summary>
        /// 標準白色板のWI設定値を保持する
        /// </summary>
        public double Value
        {
            get { return _value; }
        }
        /// <summary>
        /// 標準白色板のWI公差を保持する
        /// </summary>
        public double Tolerance
        {
            get { return _tolerance; }
        }

        /// <summary>
        /// WIの設定情報を表現する
        /// </summary>
        /// <param name="value">WI値</param>
        /// <param name="tolerance">WI公差</param>
        public WIInputParameter(double value, double tolerance)
        {
            _value = value;
            _tolerance = tolerance;
        }

        /// <summary>
        /// A null DTO throws InvalidReadDataApplicationException, and any version other than 1
        /// throws NotImplementedException.
        /// </summary>
        public static WIInputParameter FromDTO(IWIInputParameterDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("WIInputParameterDTO is null", "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        private static WIInputParameter FromDTO_V1(IWIInputParameterDTO dto)
        {
            // A version-1 DTO of another concrete type is reported as unreadable, with the same
            // exception type used for a null DTO.
            var v1 = dto as WIInputParameterDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException("WIInputParameter_V1 is null", "");
            }

            return new WIInputParameter(v1.Value, v1.Tolerance);
        }

        public IWIInputParameterDTO ToDTO()
        {
            return new WIInputParameterDTO_V1(Value, Tolerance);
        }

        /// <summary>
        /// The as cast returns null when the V1 DTO type does not implement IUvInputParameterDTO.
        /// </summary>
        public IUvInputParameterDTO ToIUvParameterDTO()
        {
            // 逆変換
            return ToDTO() as IUvInputParameterDTO;
        }
    }
}
