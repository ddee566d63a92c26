/*
 * Wraps the number of readings averaged in automatic measurement as a component-scoped int
 * property. It converts implicitly to int and is read and written through version 1 DTOs.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// 自動測定平均回数
    /// </summary>
    public class AutoAverageTimes : PropertyBase<int>
    {
        /// <summary>	c'tor	 </summary> 
        public AutoAverageTimes(int value)
            :
            base(PropertyCode.AutoAverageTimes, PropertyScope.Component, value)
        {
        }

        /// <summary> 表示用文字列表現. </summary>
        public override string DispString
        {
            get
            {
                // Shown as the plain number, for example 3 as "3"; the value is stored exactly as
                // given, with no range check.
                return Value.ToString();
            }
        }

        /// <summary>	暗黙の型変換演算子 </summary>
        /// <param name="n">    自動測定平均回数 </param>
        /// <returns>	暗黙の型変換の結果. </returns>
        public static implicit operator int(AutoAverageTimes n)
        {
            // Lets the count be used directly as an int; a null instance throws here.
            return (n).Value;
        }

        /// <summary>
        /// Dtoよりクラスを生成する
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>クラスインスタンス</returns>
        public static AutoAverageTimes FromDTO(IAutoAverageTimesDTO dto)
        {
            if (dto == null)
            {
                // Null DTOs count as unreadable data, not as a default count.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_proc", "");
            }
            // Only version 1 is known; other versions throw NotImplementedException.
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
        /// <returns>クラスインスタンス</returns>
        private static AutoAverageTimes FromDTO_V1(IAutoAverageTimesDTO dto)
        {
            AutoAverageTimesDTO_V1 autoAverageTimesDTO = dto as AutoAverageTimesDTO_V1;
            if (autoAverageTimesDTO == null)
            {
                // Thrown when a version 1 DTO is not AutoAverageTimesDTO_V1.
                throw new InvalidReadDataApplicationException("orth_InvalidReadData_value", "");
            }
            return new AutoAverageTimes(autoAverageTimesDTO.Value);
        }

        /// <summary>
        /// バージョン1のDtoへ変換
        /// </summary>
        /// <returns></returns>
        public IAutoAverageTimesDTO ToDTO()
        {
            // Saves the ID, scope and count as version 1, the only form FromDTO_V1 reads back.
            return new AutoAverageTimesDTO_V1(this.ID, this.Scope, this.Value);
        }
        #endregion

        /// <summary>
        /// 概念上Dtoに変換
        /// </summary>
        /// <returns></returns>
        public override IPropertyDTO ToIPropertyDTO()
        {
            // Exposes the typed DTO through the general property DTO interface used for all
            // properties.
            return ToDTO() as IPropertyDTO;
        }

    }

}
