/*
 * ColorXYZ holds an immutable tristimulus X, Y, Z measurement. With it go its observer, its
 * illuminant, a user illuminant GUID and the colour space it originally came from. An XYZBuilder
 * supplies every field once, in the internal constructor. The three numbers share one array so
 * that CreateDataInfo can hand them, in X, Y, Z order, to the calculation side as DataType.XYZ.
 * FromDTO dispatches on the DTO's Version to one of three readers, each of which refills a builder
 * and calls Build. Both write paths produce the version 3 DTO, so data written here reads back
 * through FromDTO_V3.
 */
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using Selretec.ColorCore;
using System.Linq;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// XYZ値を持った表色クラス.
    /// </summary>
    public class ColorXYZ : MeasuredColorBase, ICalculableData
    {
        private readonly ObserverEnum _observer;
        private readonly IlluminantEnum _illuminant;
        private readonly string _userIlluminantGuid;
        private readonly ColorSpaceEnum _originalColorSpace;
        /// <summary>
        /// Always three elements: index 0 holds X, 1 holds Y and 2 holds Z. The X, Y and Z
        /// properties and CreateDataInfo rely on that order.
        /// </summary>
        private readonly double[] _data;

        /// <summary>
        /// 2度視野か10度視野かを取得します.
        /// </summary>
        public ObserverEnum Observer { get { return _observer; } }

        /// <summary>
        /// どの光源を使って測定されたかを取得します.
        /// </summary>
        public IlluminantEnum Illuminant { get { return _illuminant; } }

        public string UserIlluminantGuid { get { return _userIlluminantGuid; } }

        /// <summary>
        /// オリジナルの色空間情報を取得します.
        /// </summary>
        public ColorSpaceEnum OriginalColorSpace { get { return _originalColorSpace; } }

        /// <summary>
        /// X値を取得します.
        /// </summary>
        public double X { get { return _data[0]; } }
        /// <summary>
        /// Y値を取得します.
        /// </summary>
        public double Y { get { return _data[1]; } }
        /// <summary>
        /// Z値を取得します.
        /// </summary>
        public double Z { get { return _data[2]; } }

        #region コンストラクタ
        /// <summary>
        /// ColorXYZ class constructor.
        /// </summary>
        /// <param name="builder"></param>
        internal ColorXYZ(XYZBuilder builder) : base(builder)
        {
            // The array is allocated before any element is filled. The builder's doubles are
            // copied in, so later changes to the builder do not reach this instance.
            _data = new double[3];
            _observer = builder.Observer_;
            _illuminant = builder.Illuminant_;
            _userIlluminantGuid = builder.UserIlluminantGuid_;
            _originalColorSpace = builder.OriginalColorSpace_;
            _data[0] = builder.X_;
            _data[1] = builder.Y_;
            _data[2] = builder.Z_;
        }
        #endregion

        #region シリアライズ用メソッド

        /// <summary>
        /// DTOから本クラスのインスタンスを生成する
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        public static ColorXYZ FromDTO(IColorXYZDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException("Invalid dto to create ColorXYZ.", "");

            // Versions 1 to 3 are readable; anything else throws NotImplementedException.
            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                case 2: return FromDTO_V2(dto);
                case 3: return FromDTO_V3(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        private static ColorXYZ FromDTO_V1(IColorXYZDTO dto)
        {
            var colordto = dto as ColorXYZDTO_V1;
            if (colordto == null) throw new InvalidReadDataApplicationException("Invalid type of Dto.", "");

            // Version 1 never sets UserIlluminantGuid on the builder. It also passes the attribute
            // on as stored, without the Copied to Demo_Copy change the later readers make.
            var builder = new XYZBuilder(colordto.Attribute)
                       .Observer(colordto.Observer)
                       .Illuminant(colordto.Illuminant)
                       .OriginalColorSpace(colordto.OriginalColorSpace)
                       .XYZ(colordto.X, colordto.Y, colordto.Z);

            // Each rebuilt property is added as returned, with no null check.
            foreach (KeyValuePair<PropertyCode, IPropertyDTO> pair in colordto.Properties)
            {
                var property = IPropertyModelerFromDTO.FromDTO(pair.Value);
                builder.Property(property);
            }

            return builder.Build();
        }

        private static ColorXYZ FromDTO_V2(IColorXYZDTO dto)
        {
            var colordto = dto as ColorXYZDTO_V2;
            if (colordto == null) throw new InvalidReadDataApplicationException("Invalid type of Dto.", "");

            // A stored Copied attribute is read back as Demo_Copy; any other attribute is kept as
            // stored.
            var builder = new XYZBuilder(colordto.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : colordto.Attribute)
                       .Observer(colordto.Observer)
                       .Illuminant(colordto.Illuminant)
                       .OriginalColorSpace(colordto.OriginalColorSpace)
                       .XYZ(colordto.X, colordto.Y, colordto.Z)
                       .UserIlluminantGuid(colordto.UserIlluminantGuid);

            foreach (KeyValuePair<PropertyCode, IPropertyDTO> pair in colordto.Properties)
            {
                var property = IPropertyModelerFromDTO.FromDTO(pair.Value);
                builder.Property(property);
            }

            return builder.Build();
        }

        private static ColorXYZ FromDTO_V3(IColorXYZDTO dto)
        {
            var colordto = dto as ColorXYZDTO_V3;
            if (colordto == null) throw new InvalidReadDataApplicationException("Invalid type of Dto.", "");

            var builder = new XYZBuilder(colordto.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : colordto.Attribute)
                       .Observer(colordto.Observer)
                       .Illuminant(colordto.Illuminant)
                       .OriginalColorSpace(colordto.OriginalColorSpace)
                       .XYZ(colordto.X, colordto.Y, colordto.Z)
                       .UserIlluminantGuid(colordto.UserIlluminantGuid);

            // Version 3 stores properties as a list of wrappers. A null result from
            // IPropertyModelerFromDTO.FromDTO is skipped instead of added.
            foreach (var item in colordto.Properties)
            {
                IProperty property = IPropertyModelerFromDTO.FromDTO(item.Property);
                if (property != null)
                {
                    builder.Property(property);
                }
            }

            return builder.Build();
        }

        #endregion

        #region ICalculableData メンバ
        public CalculableDataInfo CreateDataInfo()
        {
            // Passes the backing array itself, tagged DataType.XYZ, with X, Y and Z at indexes 0
            // to 2.
            return new CalculableDataInfo(_data, DataType.XYZ);
        }
        #endregion

        #region ICalculableData メンバ

        public override IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO()
        {
            // Writes the same version 3 DTO as ToDTO, so both serialization entry points agree.
            return ToDTO_V3();
        }
        #endregion

        #region シリアライズ用メソッド

        public IColorXYZDTO ToDTO()
        {
            return ToDTO_V3();
        }

        private ColorXYZDTO_V2 ToDTO_V2()
        {
            var properties = Properties?.ToDictionary(p => p.Key, p => p.Value.ToIPropertyDTO());
            var dto = new ColorXYZDTO_V2(properties, Attribute, this.Observer, this.Illuminant, this.UserIlluminantGuid, this.OriginalColorSpace, this.X, this.Y, this.Z);
            return dto;
        }

        private ColorXYZDTO_V3 ToDTO_V3()
        {
            // Properties is enumerated directly. Each entry's value is converted and wrapped in a
            // SpectrumPropertiesDTO_V1, the list shape FromDTO_V3 reads back.
            var list = new List<SpectrumPropertiesDTO_V1>();
            foreach (var value in Properties)
            {
                var spectrumProperty = new SpectrumPropertiesDTO_V1();
                var dto = value.Value.ToIPropertyDTO();
                spectrumProperty.Property = dto;
                list.Add(spectrumProperty);
            }
            var colorXYZ = new ColorXYZDTO_V3(list, Attribute, Observer, Illuminant, UserIlluminantGuid, OriginalColorSpace, X, Y, Z);
            return colorXYZ;
        }

        #endregion
    }
}
