using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;


namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// サンプル温度保持プロパティ
    /// </summary>
    public class SampleTemperature : PropertyBase<double>
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public SampleTemperature(double value)
            : base(PropertyCode.SampleTemperature, PropertyScope.Component, value)
        {
        }

        /// <summary> 表示文字列 </summary>
        public override string DispString { get { return Value.ToString(); } }

        /// <summary>
        /// Value値（double）を直接呼び出す
        /// </summary>
        /// <param name="n"></param>
        /// <returns></returns>
        public static implicit operator double(SampleTemperature n)
        {
            // Converting a null SampleTemperature throws NullReferenceException, because n.Value
            // is read without a check.
            return n.Value;
        }

        /// <summary>
        /// DTO から プロパティへ変換
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static SampleTemperature FromDTO(ISampleTemperatureDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.MA_00015);
            }

            // Only version 1 DTOs can be read; any other version throws NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// DTO から プロパティへ変換
        /// </summary>
        /// <param name="dto">DTO</param>
        /// <returns>プロパティ</returns>
        private static SampleTemperature FromDTO_V1(ISampleTemperatureDTO dto)
        {
            // The concrete SampleTemperatureDTO_V1 type is required; another type that reports
            // version 1 is rejected as unreadable data.
            if (!(dto is SampleTemperatureDTO_V1 model))
            {
                throw new InvalidReadDataApplicationException(Resources.DA_00300);
            }

            return new SampleTemperature(model.Value);
        }

        /// <summary>
        /// プロパティを DTO クラスへ変換する
        /// </summary>
        /// <returns></returns>
        public ISampleTemperatureDTO ToDTO()
        {
            return new SampleTemperatureDTO_V1(ID, Scope, Value);
        }

        /// <summary>
        /// プロパティを IPropertyDTO クラスへ変換する
        /// </summary>
        /// <returns></returns>
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }
    }
}
