/*
 * Wraps a one-byte annual calibration ID as a component-scoped property that converts implicitly
 * to byte and is read and written through version 1 DTOs. FromDTO checks for null and for the
 * version before the typed restore in FromDTO_V1.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 年次校正ID
    /// </summary>
    public class AnnualCalibrationID : PropertyBase<byte>
    {
        /// <summary>	c'tor	 </summary> 
        public AnnualCalibrationID(byte value)
            :
            base(PropertyCode.AnnualCalibrationID, PropertyScope.Component, value)
        {
        }

        /// <summary> 表示用文字列表現. </summary>
        public override string DispString
        {
            get
            {
                // Shown as the plain decimal number, 0 to 255.
                return Value.ToString();
            }
        }

        /// <summary>	暗黙の型変換演算子 </summary>
        /// <param name="n">    年次校正ID </param>
        /// <returns>	暗黙の型変換の結果. </returns>
        public static implicit operator byte(AnnualCalibrationID n)
        {
            // Lets the property be used wherever a byte is expected; a null instance throws here.
            return (n).Value;
        }

        /// <summary>
        /// Dtoよりクラスを生成する
        /// </summary>
        /// <param name="dto">年次校正ID</param>
        /// <returns>クラスインスタンス</returns>
        public static AnnualCalibrationID FromDTO(IAnnualCalibrationIDDTO dto)
        {
            // Null DTOs count as unreadable data.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_proc", "");
            }
            // Any version other than 1 throws NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        #region Version 1
        /// <summary>
        /// バージョン1より復元
        /// </summary>
        /// <param name="dto">バージョン1データ</param>
        /// <returns>年次校正ID</returns>
        private static AnnualCalibrationID FromDTO_V1(IAnnualCalibrationIDDTO dto)
        {
            AnnualCalibrationIDDTO_V1 annualCalibrationIDDTO = dto as AnnualCalibrationIDDTO_V1;
            if (annualCalibrationIDDTO == null)
            {
                // Thrown when a version 1 DTO is not AnnualCalibrationIDDTO_V1.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_value", "");
            }
            return new AnnualCalibrationID(annualCalibrationIDDTO.Value);
        }

        /// <summary>
        /// バージョン1のDtoへ変換
        /// </summary>
        /// <returns></returns>
        public IAnnualCalibrationIDDTO ToDTO()
        {
            // Writes version 1 with the property's ID, scope and byte value, which is the form
            // FromDTO_V1 reads back.
            return new AnnualCalibrationIDDTO_V1(this.ID, this.Scope, this.Value);
        }
        #endregion

        /// <summary>
        /// 概念上Dtoに変換
        /// </summary>
        /// <returns></returns>
        public override IPropertyDTO ToIPropertyDTO()
        {
            // Hands the version 1 DTO to callers that work with the general property DTO
            // interface.
            return ToDTO() as IPropertyDTO;
        }

    }

}
