/*
 * ColorOpacity is an immutable measured opacity: a numeric value plus which of three opacity types
 * it uses, on top of what MeasuredColorBase holds. Instances come only from a ColorOpacityBuilder,
 * either inside this assembly or through FromDTO. FromDTO picks a reader by the DTO's Version and
 * rebuilds the value, type, attribute and properties. ToDTO always writes the version 2 shape, and
 * the two interface conversions reuse it. GetOpacityTypeDispString turns a type into localized
 * display text through a static table of resource IDs.
 */
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using IDString = DradeVio.Welrevel.Libs.Infrastructure.IDString;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ColorOpacity : MeasuredColorBase, IPhysicalPropertyMeasurement, IMeasuredDataComponent
    {
        public enum OpacityTypeEnum
        {
            ISO_2471,
            TAPPI_T452_89,
            Contrast_ratio,
        };

        /// <summary>
        /// Holds one resource ID for each of the three OpacityTypeEnum members. A new enum member
        /// needs an entry here, or GetOpacityTypeDispString fails its assertion.
        /// </summary>
        private static readonly Dictionary<OpacityTypeEnum, IDString> _idsDictionary =
            new Dictionary<OpacityTypeEnum, IDString>()
            {
                { OpacityTypeEnum.ISO_2471, (IDString)Resources.ColorOpacityType_18_Item0 },
                { OpacityTypeEnum.TAPPI_T452_89, (IDString)Resources.ColorOpacityType_18_Item1 },
                { OpacityTypeEnum.Contrast_ratio, (IDString)Resources.ColorOpacityType_18_Item2 },
            };


        private readonly double _value;
        private readonly OpacityTypeEnum _opacityType;

        internal ColorOpacity(ColorOpacityBuilder builder) : base(builder)
        {
            _value = builder.Value_;
            _opacityType = builder.OpacityType_;
        }

        /// <summary>
        /// 値
        /// </summary>
        public double Value => _value;

        public OpacityTypeEnum OpacityType => _opacityType;

        /// <summary>
        /// 種類の表示用文字列取得
        /// </summary>
        /// <param name="type"></param>
        public static string GetOpacityTypeDispString(OpacityTypeEnum type)
        {
            //前提条件のチェック
            WelrevelAssert.Assert(_idsDictionary.ContainsKey(type), "Opacity type information was undefined.", "Please report to system administrator.", 39);
            // The indexer runs only after the assertion. TheGlobalization.Default.T turns the
            // resource ID into the display string.
            return TheGlobalization.Default.T(_idsDictionary[type]);
        }

        #region シリアライズ用メソッド
        public static ColorOpacity FromDTO(IColorOpacityDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException("Invalid dto to create Density.", "");

            // Only versions 1 and 2 are readable; any other version throws
            // NotImplementedException.
            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                case 2: return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }
        private static ColorOpacity FromDTO_V1(IColorOpacityDTO dto)
        {
            var colordto = dto as ColorOpacityDTO_V1;
            if (colordto == null) throw new InvalidReadDataApplicationException("Invalid type of Dto.", "");

            // A stored Copied attribute is read back as Demo_Copy; every other attribute is kept
            // as stored.
            var builder = new ColorOpacityBuilder(colordto.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : colordto.Attribute);
            builder.Value(colordto.Value);
            builder.OpacityType(colordto.OpacityType);

            // Version 1 keeps properties as a dictionary keyed by PropertyCode. Only the values
            // are used, and each rebuilt property is added as returned.
            foreach (KeyValuePair<PropertyCode, IPropertyDTO> pair in colordto.Properties)
            {
                var property = IPropertyModelerFromDTO.FromDTO(pair.Value);
                builder.Property(property);
            }

            return new ColorOpacity(builder);
        }

        private static ColorOpacity FromDTO_V2(IColorOpacityDTO dto)
        {
            var colordto = dto as ColorOpacityDTO_V2;
            if (colordto == null) throw new InvalidReadDataApplicationException("Invalid type of Dto.", "");

            var builder = new ColorOpacityBuilder(colordto.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : colordto.Attribute);
            builder.Value(colordto.Value);
            builder.OpacityType(colordto.OpacityType);

            // Version 2 keeps properties as a list of wrappers. A wrapper whose rebuilt property
            // comes back null is skipped rather than added.
            foreach (var item in colordto.Properties)
            {
                IProperty property = IPropertyModelerFromDTO.FromDTO(item.Property);
                if (property != null)
                {
                    builder.Property(property);
                }
            }

            return new ColorOpacity(builder);
        }

        public IColorOpacityDTO ToDTO()
        {
            var list = new List<SpectrumPropertiesDTO_V1>();
            foreach (var value in Properties)
            {
                var spectrumProperty = new SpectrumPropertiesDTO_V1();
                var dto = value.Value.ToIPropertyDTO();
                spectrumProperty.Property = dto;
                list.Add(spectrumProperty);
            }
            // Each property is wrapped in a SpectrumPropertiesDTO_V1, the list shape that
            // FromDTO_V2 reads back.
            return new ColorOpacityDTO_V2(list, Attribute, Value, OpacityType);
        }

        public IPhysicalPropertyMeasurementDTO ToIPhysicalPropertyMeasurementDTO()
        {
            // The as-cast gives null instead of throwing if the DTO type does not implement the
            // requested interface.
            return this.ToDTO() as IPhysicalPropertyMeasurementDTO;
        }

        public override IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO()
        {
            return this.ToDTO() as IMeasuredDataComponentDTO;
        }
        #endregion

    }
}
