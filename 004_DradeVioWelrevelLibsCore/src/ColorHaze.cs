/*
 * Represents a haze measurement: one numeric value and the haze test method, on top of the
 * measured-color base that supplies the inherited Attribute and Properties. The only constructor
 * is internal and takes a HazeBuilder. FromDTO chooses a reader by the DTO's Version; the reader
 * fills a builder and passes it to that constructor. ToDTO always writes the V2 layout. A static
 * table maps each haze method to a display key, and GetHazeTypeDispString translates that key.
 */
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;


namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// ColorHaze
    /// Version 1.3.0
    /// </summary>
    public class ColorHaze : MeasuredColorBase, IPhysicalPropertyMeasurement
    {
        #region "HazeType"
        /// <summary>
        /// Type for hazeTest
        /// </summary>
        public enum HazeTypeEnum
        {
            /// <summary>
            /// CIE 1931 standard illuminant C for HazeTransmittance only measurement
            /// </summary>
            ASTM_D1003_97_A,
            /// <summary>
            /// CIE standard illuminant D65 for HazeTransmittance only measurement.
            /// </summary>
            ASTM_D1003_97_C
        }
        #endregion

        #region 属性
        /// <summary>
        /// Measured haze value, set once from the builder and exposed read-only as Value.
        /// </summary>
        private readonly double lz;
        /// <summary>
        /// Haze test method, set once from the builder and exposed read-only as HazeType.
        /// </summary>
        private readonly HazeTypeEnum ma;

        /// <summary>
        /// Value of hazeTest 
        /// </summary>
        public double Value => lz;

        /// <summary>
        /// Method used for HazeTest
        /// </summary>
        public HazeTypeEnum HazeType => ma;
        #endregion

        #region "HazeType 表示文字"
        /// <summary>
        ///HazeType IDString
        /// </summary>
        private static readonly Dictionary<HazeTypeEnum, IDString> _idsDictionary = new Dictionary<HazeTypeEnum, IDString>()
        {
            {HazeTypeEnum.ASTM_D1003_97_A, IDString.ASTM_D1003_97_A },
            {HazeTypeEnum.ASTM_D1003_97_C, IDString.ASTM_D1003_97_C }
        };

        /// <summary>
        /// Get Hazetype Display String for a HazeTypeEnum
        /// </summary>
        /// <param name="htype">descirbed data type</param>
        /// <returns>translated string for the HazeType</returns>
        public static string GetHazeTypeDispString(HazeTypeEnum htype)
        {
            // Guards against an enum value that is not in the table, such as an integer cast
            // outside the two defined members; if the assertion does not stop execution, the
            // indexer below throws KeyNotFoundException for such a value.
            WelrevelAssert.Assert(_idsDictionary.ContainsKey(htype), nameof(_idsDictionary), $"data not existed for {htype.ToString()}");
            // The returned text comes from the default globalization instance's translation of the
            // display key, not from the enum member's name.
            return TheGlobalization.Default.T(_idsDictionary[htype]);
        }
        #endregion



        /// <summary>
        /// The base constructor takes the shared data from the same builder first; only the value
        /// and the haze method are copied here.
        /// </summary>
        internal ColorHaze(HazeBuilder builder) : base(builder)
        {
            this.lz = builder.Value_;
            this.ma = builder.HazeType_;
        }

        #region 模型相互转换 external

        /// <summary>
        /// 根据DTO生成ColorHaze
        /// </summary>
        public static ColorHaze FromDTO(IColorHazeDTO dto)
        {
            // A null DTO is rejected before its Version is read.
            if (dto == null) throw new InvalidReadDataApplicationException(nameof(dto), "不许使用空值的IColorHazeDTO创建类");

            // Each known DTO layout version has its own reader; any other number, such as 0 or 3,
            // falls through to NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
            }

            throw new System.NotImplementedException();
        }

        private static ColorHaze FromDTO_V1(IColorHazeDTO dto)
        {
            // Version 1 alone is not enough: the object must also be the concrete ColorHazeDTO_V1
            // class, or it is rejected as invalid read data.
            if (!(dto is ColorHazeDTO_V1 temp)) throw new InvalidReadDataApplicationException(nameof(dto), "不许使用空值的ColorHazeDTO_V1创建类");

            // An attribute of Copied is stored as Demo_Copy; every other attribute passes through
            // unchanged.
            HazeBuilder builder = new HazeBuilder(temp.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : temp.Attribute);
            #region
            builder.Value(temp.Value);
            builder.HazeType(temp.HazeType);
            #endregion

            #region  接收各种属性
            // In V1, properties are held in a dictionary keyed by property code; only the values
            // are converted, and each result goes to the builder without a null check.
            foreach (KeyValuePair<PropertyCode, IPropertyDTO> property in temp.Properties)
            {
                IProperty ii = IPropertyModelerFromDTO.FromDTO(property.Value);
                builder.Property(ii);
            }

            #endregion

            return new ColorHaze(builder);
        }

        private static ColorHaze FromDTO_V2(IColorHazeDTO dto)
        {
            if (!(dto is ColorHazeDTO_V2 temp)) throw new InvalidReadDataApplicationException(nameof(dto), "不许使用空值的ColorHazeDTO_V1创建类");

            HazeBuilder builder = new HazeBuilder(temp.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : temp.Attribute);
            #region
            builder.Value(temp.Value);
            builder.HazeType(temp.HazeType);
            #endregion

            #region  接收各种属性
            // In V2, properties are a list of wrapper objects, each holding one property DTO.
            foreach (SpectrumPropertiesDTO_V1 dtos in temp.Properties)
            {
                IProperty ii = IPropertyModelerFromDTO.FromDTO(dtos.Property);

                // Unlike the V1 reader, a property that converts to null is dropped instead of
                // being handed to the builder.
                if (ii != null)
                {
                    builder.Property(ii);
                }
            }

            #endregion

            return new ColorHaze(builder);
        }

        /// <summary>
        /// 模型转换为DTO
        /// </summary>
        /// <returns></returns>
        public IColorHazeDTO ToDTO()
        {
            // Each property in the model's map gets its own SpectrumPropertiesDTO_V1, the list
            // form that FromDTO_V2 reads back; map keys are not written separately.
            List<SpectrumPropertiesDTO_V1> props = new List<SpectrumPropertiesDTO_V1>();
            foreach (KeyValuePair<PropertyCode, IProperty> item in this.Properties)
            {
                SpectrumPropertiesDTO_V1 spectrumProperties = new SpectrumPropertiesDTO_V1();
                IPropertyDTO dd = item.Value.ToIPropertyDTO();

                spectrumProperties.Property = dd;

                props.Add(spectrumProperties);
            }

            // The V2 layout is always produced, so a V1 DTO that was read in is written back out
            // as V2.
            return new ColorHazeDTO_V2(props,this.Attribute, this.Value, this.HazeType);
        }

        /// <summary>
        /// IPhysicalPropertyMeasurementDTO对象
        /// </summary>
        /// <returns></returns>
        public IPhysicalPropertyMeasurementDTO ToIPhysicalPropertyMeasurementDTO()
        {
            // The as cast returns null if the V2 DTO does not implement
            // IPhysicalPropertyMeasurementDTO; it does not throw.
            return this.ToDTO() as IPhysicalPropertyMeasurementDTO;
        }

        /// <summary>
        /// 模型转换为IMeasuredDataComponentDTO
        /// </summary>
        /// <returns></returns>
        public override IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO()
        {
            // Reuses ToDTO, so the result is also the V2 layout, or null if the cast fails.
            return ToDTO() as IMeasuredDataComponentDTO;
        }


        #endregion
    }
}
