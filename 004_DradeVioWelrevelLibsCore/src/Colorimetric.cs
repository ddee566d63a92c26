/*
 * Holds one colorimetric reading: ten named scale values kept as strings, plus the attribute and
 * properties from the measured-color base. The public constructor copies the ten values from a
 * ColorimetricBuilder into a fixed array, and each getter reads one slot of it. FromDTO accepts
 * DTO versions 1 to 3. Each version has its own reader, which fills a builder and calls Build.
 * Writing always produces the V3 layout. ToDictionary exposes the same ten values again, keyed by
 * ColorimetricTypeEnum.
 */
using System.Collections.Generic;
using System.Linq;

using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// Colorimetric
    /// 格式 1.1.0.0
    /// </summary>
    public class Colorimetric : MeasuredColorBase, IColorimetricMeasurement
    {
        /// <summary>
        /// ColorimetricTypeEnum
        /// </summary>
        public enum ColorimetricTypeEnum
        {
            /// <summary>
            /// Gardner
            /// </summary>
            Gardner,
            /// <summary>
            /// Hazen_APHA
            /// </summary>
            Hazen_APHA,
            /// <summary>
            /// Iodine_Color_Number
            /// </summary>
            Iodine_Color_Number,
            /// <summary>
            /// Ph_EU_AUTO
            /// </summary>
            Ph_EU_AUTO,
            /// <summary>
            /// Ph_EU_B
            /// </summary>
            Ph_EU_B,
            /// <summary>
            /// Ph_EU_BY
            /// </summary>
            Ph_EU_BY,
            /// <summary>
            /// Ph_EU_Y
            /// </summary>
            Ph_EU_Y,
            /// <summary>
            /// Ph_EU_GY
            /// </summary>
            Ph_EU_GY,
            /// <summary>
            /// Ph_EU_R
            /// </summary>
            Ph_EU_R,
            /// <summary>
            /// US_Pharmacopeia
            /// </summary>
            US_Pharmacopeia
        }

        /// <summary>
        /// Ten slots in the same order as ColorimetricTypeEnum, from index 0 for Gardner to index 9
        /// for UsPharmacopeia. The constructor and the getters must use the same index order, or
        /// values end up under the wrong scale.
        /// </summary>
        private readonly string[] _data;

        /// <summary>
        /// Gets Gardner
        /// </summary>
        public string Gardner => _data[0];

        /// <summary>
        /// Gets HazenApha
        /// </summary>
        public string HazenApha => _data[1];

        /// <summary>
        /// Gets IodineColorNumber
        /// </summary>
        public string IodineColorNumber => _data[2];

        /// <summary>
        /// Gets PhEuAuto
        /// </summary>
        public string PhEuAuto => _data[3];

        /// <summary>
        /// Gets PhEuB
        /// </summary>
        public string PhEuB => _data[4];

        /// <summary>
        /// Gets PhEuBY
        /// </summary>
        public string PhEuBY => _data[5];

        /// <summary>
        /// Gets PhEuY
        /// </summary>
        public string PhEuY => _data[6];

        /// <summary>
        /// Gets PhEuGY
        /// </summary>
        public string PhEuGY => _data[7];

        /// <summary>
        /// Gets PhEuR
        /// </summary>
        public string PhEuR => _data[8];

        /// <summary>
        /// Gets UsPharmacopeia
        /// </summary>
        public string UsPharmacopeia => _data[9];

        /// <summary>
        /// Initializes a new instance of the <see cref="Colorimetric"/> class.
        /// </summary>
        /// <param name="builder">builder</param>
        public Colorimetric(ColorimetricBuilder builder) : base(builder)
        {
            // The array always has length 10. The order of elements here decides which getter
            // returns which builder value; for example, slot 3 holds PhEuAuto_ and is read by
            // PhEuAuto.
            _data = new string[10] { builder.Gardner_, builder.HazenApha_, builder.IodineColorNumber_, builder.PhEuAuto_, builder.PhEuB_, builder.PhEuBY_, builder.PhEuY_, builder.PhEuGY_, builder.PhEuR_, builder.UsPharmacopeia_ };
        }

        /// <summary>
        /// Converts colorimetric from DTO
        /// </summary>
        /// <param name="dto">ColorimetricDTO</param>
        /// <returns>Colorimetric</returns>
        public static Colorimetric FromDTO(IColorimetricDTO dto)
        {
            // A null DTO is rejected before its Version is read.
            if (dto == null) throw new InvalidReadDataApplicationException(nameof(dto), "should not get a null IColorimetricDTO as input.");
            // Versions 1 to 3 are supported; any other number, including 0, throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                case 3:
                    return FromDTO_V3(dto);
            }
            throw new System.NotImplementedException();
        }


        private static Colorimetric FromDTO_V1(IColorimetricDTO dto)
        {
            // Requires the concrete ColorimetricDTO_V1 class, not just Version 1; any other DTO
            // object is rejected as invalid read data.
            if (!(dto is ColorimetricDTO_V1 temp)) throw new InvalidReadDataApplicationException(nameof(dto), "should not get a null ColorimetricDTO_V1 as input.");
            // Copied becomes Demo_Copy and other attributes pass through. Each V1 value is turned
            // into text with ToString, so the stored string depends on that value's type and its
            // ToString output; the V2 and V3 readers pass strings straight through.
            ColorimetricBuilder builder = new ColorimetricBuilder(temp.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : temp.Attribute)
                .Gardner(temp.Gardner.ToString())
                .HazenApha(temp.HazenApha.ToString())
                .IodineColorNumber(temp.IodineColorNumber.ToString())
                .PhEuAuto(temp.PhEuAuto.ToString())
                .PhEuB(temp.PhEuB.ToString())
                .PhEuBY(temp.PhEuBY.ToString())
                .PhEuY(temp.PhEuY.ToString())
                .PhEuGY(temp.PhEuGY.ToString())
                .PhEuR(temp.PhEuR.ToString())
                .UsPharmacopeia(temp.UsPharmacopeia.ToString());

            // Properties come from a dictionary keyed by code; each value is converted and handed
            // to the builder without a null check.
            foreach (KeyValuePair<PropertyCode, IPropertyDTO> property in temp.Properties)
            {
                IProperty ii = IPropertyModelerFromDTO.FromDTO(property.Value);
                builder.Property(ii);
            }

            // The reading is made by the builder's Build, not by calling the constructor directly.
            return builder.Build();
        }

        private static Colorimetric FromDTO_V2(IColorimetricDTO dto)
        {
            if (!(dto is ColorimetricDTO_V2 temp)) throw new InvalidReadDataApplicationException(nameof(dto), "should not get a null ColorimetricDTO_V2 as input.");
            // Same steps as V1, except that the ten values are already strings and go to the
            // builder unchanged.
            ColorimetricBuilder builder = new ColorimetricBuilder(temp.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : temp.Attribute)
                .Gardner(temp.Gardner)
                .HazenApha(temp.HazenApha)
                .IodineColorNumber(temp.IodineColorNumber)
                .PhEuAuto(temp.PhEuAuto)
                .PhEuB(temp.PhEuB)
                .PhEuBY(temp.PhEuBY)
                .PhEuY(temp.PhEuY)
                .PhEuGY(temp.PhEuGY)
                .PhEuR(temp.PhEuR)
                .UsPharmacopeia(temp.UsPharmacopeia);

            // V2 keeps the same dictionary form of properties as V1, and each converted result is
            // likewise passed on without a null check.
            foreach (KeyValuePair<PropertyCode, IPropertyDTO> property in temp.Properties)
            {
                IProperty ii = IPropertyModelerFromDTO.FromDTO(property.Value);
                builder.Property(ii);
            }

            return builder.Build();
        }

        private static Colorimetric FromDTO_V3(IColorimetricDTO dto)
        {
            // Requires the concrete ColorimetricDTO_V3 class; any other object with Version 3 is
            // rejected.
            if (!(dto is ColorimetricDTO_V3 temp)) throw new InvalidReadDataApplicationException(nameof(dto), "should not get a null ColorimetricDTO_V3 as input.");
            ColorimetricBuilder builder = new ColorimetricBuilder(temp.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : temp.Attribute)
                .Gardner(temp.Gardner)
                .HazenApha(temp.HazenApha)
                .IodineColorNumber(temp.IodineColorNumber)
                .PhEuAuto(temp.PhEuAuto)
                .PhEuB(temp.PhEuB)
                .PhEuBY(temp.PhEuBY)
                .PhEuY(temp.PhEuY)
                .PhEuGY(temp.PhEuGY)
                .PhEuR(temp.PhEuR)
                .UsPharmacopeia(temp.UsPharmacopeia);
            #region  接收各种属性
            // V3 stores properties as a list of wrappers. A wrapper whose property converts to
            // null is skipped, unlike in the V1 and V2 readers.
            foreach (SpectrumPropertiesDTO_V1 dtos in temp.Properties)
            {
                IProperty ii = IPropertyModelerFromDTO.FromDTO(dtos.Property);

                if (ii != null)
                {
                    builder.Property(ii);
                }
            }

            #endregion


            return builder.Build();
        }

        /// <summary>
        /// 模型转换为IMeasuredDataComponentDTO
        /// </summary>
        /// <returns></returns>
        public override IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO()
        {
            // Writes the V3 layout, the same DTO that ToDTO returns.
            return ToDTO_V3();
        }

        /// <summary>
        /// 模型转换为DTO
        /// </summary>
        /// <returns></returns>
        public IColorimetricDTO ToDTO()
        {
            // The newest layout is always written, so a V1 or V2 DTO that was read in is saved
            // back as V3.
            return ToDTO_V3();
        }

        private ColorimetricDTO_V2 ToDTO_V2()
        {
            // Properties become a dictionary keyed by code here; because of the null-conditional
            // operator, a null property map gives null instead of an empty dictionary.
            return new ColorimetricDTO_V2(
                this.Properties?.ToDictionary(p => p.Key, p => p.Value.ToIPropertyDTO()),
                this.Attribute,
                Gardner,
                HazenApha,
                IodineColorNumber,
                PhEuAuto,
                PhEuB,
                PhEuBY,
                PhEuY,
                PhEuGY,
                PhEuR,
                UsPharmacopeia);
        }

        private ColorimetricDTO_V3 ToDTO_V3()
        {
            // Each property gets its own SpectrumPropertiesDTO_V1 wrapper, the list form that
            // FromDTO_V3 reads back; property codes are not written separately.
            List<SpectrumPropertiesDTO_V1> props = new List<SpectrumPropertiesDTO_V1>();
            foreach (KeyValuePair<PropertyCode, IProperty> item in this.Properties)
            {
                SpectrumPropertiesDTO_V1 spectrumProperties = new SpectrumPropertiesDTO_V1();
                IPropertyDTO dd = item.Value.ToIPropertyDTO();

                spectrumProperties.Property = dd;

                props.Add(spectrumProperties);
            }
            // All ten values are strings, so swapping two arguments would still compile; their
            // order must match the ColorimetricDTO_V3 constructor's parameters.
            return new ColorimetricDTO_V3(
                props,
                this.Attribute,
                Gardner,
                HazenApha,
                IodineColorNumber,
                PhEuAuto,
                PhEuB,
                PhEuBY,
                PhEuY,
                PhEuGY,
                PhEuR,
                UsPharmacopeia);
        }

        /// <summary>
        /// IColorimetricMeasurementDTO对象
        /// </summary>
        /// <returns></returns>
        public IColorimetricMeasurementDTO ToIColorimetricMeasurementDTO()
        {
            // The as cast returns null if the V3 DTO does not implement
            // IColorimetricMeasurementDTO; it does not throw.
            return this.ToDTO() as IColorimetricMeasurementDTO;
        }

        /// <summary>
        /// convert colorimetricDto to dictionary
        /// </summary>
        /// <returns></returns>
        public Dictionary<ColorimetricTypeEnum, string> ToDictionary()
        {
            // A new dictionary is built on each call, with one entry for each of the ten enum
            // members, so changing it does not change this reading.
            return new Dictionary<ColorimetricTypeEnum, string>
            {
                {ColorimetricTypeEnum.Gardner, this.Gardner },
                {ColorimetricTypeEnum.Hazen_APHA, this.HazenApha },
                {ColorimetricTypeEnum.Iodine_Color_Number, this.IodineColorNumber },
                {ColorimetricTypeEnum.Ph_EU_AUTO, this.PhEuAuto },
                {ColorimetricTypeEnum.Ph_EU_B, this.PhEuB },
                {ColorimetricTypeEnum.Ph_EU_BY, this.PhEuBY },
                {ColorimetricTypeEnum.Ph_EU_Y, this.PhEuY },
                {ColorimetricTypeEnum.Ph_EU_GY, this.PhEuGY },
                {ColorimetricTypeEnum.Ph_EU_R, this.PhEuR },
                {ColorimetricTypeEnum.US_Pharmacopeia, this.UsPharmacopeia }
            };
        }
    }
}
