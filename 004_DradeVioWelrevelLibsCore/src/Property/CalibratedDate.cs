/*
 * Wraps an optional calibration date as a component-scoped property, with null meaning no date and
 * NotAvailable as the shared null instance. It offers two display forms, one in the general short
 * pattern and one that includes the UTC offset, and it reads and writes version 1 DTOs.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 校正日付
    /// </summary>
    public class CalibratedDate : PropertyBase<System.DateTimeOffset?>
    {
        /// <summary>   指定なしの場合のインスタンス値.                   </summary>
        public static readonly CalibratedDate NotAvailable = new CalibratedDate(default(System.DateTimeOffset?));

        /// <summary>	c'tor	 </summary> 
        public CalibratedDate(System.DateTimeOffset? value)
            :
            base(PropertyCode.CalibratedDate, PropertyScope.Component, value)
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
                    // A missing date shows as an empty string.
                    return string.Empty;
                }
                // Formatted with the "g" general date and short time pattern through the
                // globalization service.
                return TheGlobalization.Default.Format(this.Value.Value, "g");
            }
        }

        /// <summary>  オフセット付き文字列表現. </summary>
        public string DispStringWithDateOffset
        {
            get
            {
                if (!this.Value.HasValue)
                {
                    // Empty for a missing date, as in DispString; otherwise the globalization
                    // service formats the value together with its UTC offset.
                    return string.Empty;
                }
                //オフセット時間付きの日時文字列がほしいので
                return TheGlobalization.Default.FormatWithOffset(this.Value.Value);
            }
        }

        /// <summary>
        /// Dtoよりクラスを生成する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>クラスインスタンス</returns>
        public static CalibratedDate FromDTO(ICalibratedDateDTO dto)
        {
            if (dto == null)
            {
                // Null DTOs count as unreadable data.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_proc", "");
            }
            // Only version 1 is known; other versions throw NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                default:
                    throw new System.NotImplementedException();
            }
        }

        #region Version 1
        /// <summary>
        /// バージョン1より復元
        /// </summary>
        /// <param name="dto">バージョン1データ</param>
        /// <returns>クラスインスタンス</returns>
        private static CalibratedDate FromDTO_V1(ICalibratedDateDTO dto)
        {
            CalibratedDateDTO_V1 calibratedDateDTO = dto as CalibratedDateDTO_V1;
            if (calibratedDateDTO == null)
            {
                // A version 1 DTO of another type is rejected.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_value", "");
            }
            // A null stored value is restored as a new instance with no date, not as NotAvailable
            // itself.
            return new CalibratedDate(calibratedDateDTO.Value);
        }

        /// <summary>
        /// バージョン1のDtoへ変換
        /// </summary>
        /// <returns>DTO</returns>
        public ICalibratedDateDTO ToDTO()
        {
            // Writes the ID, the scope and the possibly null date as version 1.
            return new CalibratedDateDTO_V1(this.ID, this.Scope, this.Value);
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
