/*
 * Holds a sample image bitmap together with the pixel size of its centre circle, with a fixed code
 * and Data scope. Unlike the enum-backed properties, every read builds a new instance through the
 * public constructor. FromDTO checks the version, FromDTO_V1 checks the concrete DTO class, and
 * ToDTO always writes SampleImageDTO_V1 with both values.
 */
using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.Property
{
    /// <summary>
    /// サンプルイメージプロパティ
    /// </summary>
    public class SampleImage : PropertyBase<Bitmap>
    {
        /// <summary>
        /// Kept outside the base class because PropertyBase holds only one value. It is set once in
        /// the constructor and exposed read-only.
        /// </summary>
        private int _centerCirclePixelSize;
        #region -プロパティ-

        /// <summary> プロパティ表示文字列 </summary>
        public override string DispString { get { return ToString(); } }
        /// <summary> サンプルイメージセンタ丸部分のピクセル数 </summary>
        public int CenterCirclePixelSize => _centerCirclePixelSize;

        #endregion

        #region -static-

        /// <summary>
        /// DTO から プロパティへ変換
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static SampleImage FromDTO(ISampleImageDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.MA_00015);
            }

            // Only version 1 is read; any other version ends in NotImplementedException.
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();
        }

        #endregion

        /// <summary>
        /// DTO から サンプルイメージプロパティへ変換
        /// </summary>
        /// <param name="dto">サンプルイメージプロパティのDTO（DTO_V1）</param>
        /// <returns>サンプルイメージプロパティ</returns>
        private static SampleImage FromDTO_V1(ISampleImageDTO dto)
        {
            if (!(dto is SampleImageDTO_V1 model))
            {
                throw new InvalidReadDataApplicationException(Resources.DA_00300);
            }

            // The centre circle size from the DTO is passed through with no range check, so a zero
            // or negative value survives a round trip unchanged.
            return new SampleImage(model.Value, model.CenterCirclePixelSize);
        }


        /// <summary>
        /// プロパティを DTO クラスへ変換する
        /// </summary>
        /// <returns>サンプルイメージのプロパティ値DTO(SampleImageDTO_V1)</returns>
        public ISampleImageDTO ToDTO()
        {
            return new SampleImageDTO_V1(ID, Scope, Value, CenterCirclePixelSize);
        }

        /// <summary>
        /// プロパティを IPropertyDTO クラスへ変換する
        /// </summary>
        /// <returns></returns>
        public override IPropertyDTO ToIPropertyDTO()
        {
            return ToDTO() as IPropertyDTO;
        }

        #region -コンストラクタ-

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="image"> イメージ </param>
        /// <param name="centerCirclePixelSize"> センタ丸部分のピクセル数 </param>
        public SampleImage(Bitmap image, int centerCirclePixelSize)
            : base(PropertyCode.SampleImage ,PropertyScope.Data, image)
        {
            _centerCirclePixelSize = centerCirclePixelSize;
        }

        #endregion
    }
}
