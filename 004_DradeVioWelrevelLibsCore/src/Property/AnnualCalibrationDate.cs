/*
 * Wraps an optional calibration date as a component-scoped property, where null means no date and
 * NotAvailable is the shared null instance. DispString formats the date for display, and FromDTO
 * and ToDTO convert to and from version 1 stored data. IsDateTimeOffset lets callers check a
 * DateTime before turning it into a value.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 年次校正日
    /// </summary>
    public class AnnualCalibrationDate : PropertyBase<DateTimeOffset?>
    {
        /// <summary>   指定なしの場合のインスタンス値.                   </summary>
        public static readonly AnnualCalibrationDate NotAvailable = new AnnualCalibrationDate(default(DateTimeOffset?));

        /// <summary>	c'tor	 </summary> 
        public AnnualCalibrationDate(DateTimeOffset? value)
            :
            base(PropertyCode.AnnualCalibrationDate, PropertyScope.Component, value)
        {
        }

        /// <summary> 表示用文字列表現. </summary>
        public override string DispString
        {
            get
            {
                //無値の場合、ブランクに変換して返す
                if (!this.Value.HasValue)
                {
                    // A missing date displays as an empty string instead of throwing on
                    // Value.Value.
                    return string.Empty;
                }
                // Formatted with the "g" general date and short time pattern through the
                // globalization service.
                return TheGlobalization.Default.Format(this.Value.Value, "g");
            }
        }

        /// <summary>
        /// Dtoよりクラスを生成する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>クラスインスタンス</returns>
        public static AnnualCalibrationDate FromDTO(IAnnualCalibrationDateDTO dto)
        {
            if (dto == null)
            {
                // Null DTOs count as unreadable data.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_proc", "");
            }
            // Only version 1 exists; any other version throws NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new NotImplementedException();
            }
        }
        /// <summary>
        /// このインスタンスの値がDateTimeOffset型に変換できるか判断
        /// </summary>
        /// <returns>変換できればtrue</returns>
        /// <remarks>
        /// <para>Valueは、DateTimeOffset型に変換して使用する。
        /// そのため、DateTimeOffset型で復元不可能な値を代入した場合は
        /// DateTimeOffset型で取得できないため、事前に変換可能かどうかを判断できる必要がある
        /// </para></remarks>
        public static bool IsDateTimeOffset(DateTime value)
        {
            try
            {
                // The DateTimeOffset constructor throws when the value, shifted by its UTC offset,
                // leaves the supported range, for example DateTime.MinValue taken as local time
                // east of UTC; that exception is turned into false here.
                DateTimeOffset dummy = new DateTimeOffset(value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        #region Version 1
        /// <summary>
        /// バージョン1より復元
        /// </summary>
        /// <param name="dto">バージョン1データ</param>
        /// <returns>クラスインスタンス</returns>
        private static AnnualCalibrationDate FromDTO_V1(IAnnualCalibrationDateDTO dto)
        {
            AnnualCalibrationDateDTO_V1 annualCalibrationDateDTO = dto as AnnualCalibrationDateDTO_V1;
            if (annualCalibrationDateDTO == null)
            {
                // A DTO that reports version 1 but is not AnnualCalibrationDateDTO_V1 is rejected.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_value", "");
            }
            return new AnnualCalibrationDate(annualCalibrationDateDTO.Value);
        }

        /// <summary>
        /// バージョン1のDtoへ変換
        /// </summary>
        /// <returns></returns>
        public IAnnualCalibrationDateDTO ToDTO()
        {
            // Writes the ID, the scope and the possibly null value, so a missing date is restored
            // as missing by FromDTO_V1.
            return new AnnualCalibrationDateDTO_V1(this.ID, this.Scope, this.Value);
        }
        #endregion

        /// <summary>
        /// 概念上Dtoに変換
        /// </summary>
        /// <returns></returns>
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
