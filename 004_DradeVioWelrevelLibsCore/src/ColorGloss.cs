/*
 * Represents one gloss reading: a numeric value plus the measurement geometry, built through
 * GlossBuilder on top of MeasuredColorBase, with Attribute and Properties inherited. Reading
 * accepts DTO versions 1 and 2. Both copy the value, geometry and properties into a fresh builder
 * and map the Copied attribute to Demo_Copy. Writing always produces a version 2 DTO, so a version
 * 1 record read here is written back in the newer shape. Geometry display text comes from a static
 * resource table shared by plain and error geometries.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Property.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
    public class ColorGloss : MeasuredColorBase, IPhysicalPropertyMeasurement
    {
        private readonly double _value;
        private readonly GeometryEnum _geometry;
        /// <summary>
        /// Each of the four plain geometries has a *_MeasurementError counterpart. Any new member
        /// also needs an entry in _idsDictionary, or DispStringOfGeometry fails its assertion.
        /// </summary>
        public enum GeometryEnum
        {
            Deg20_20,
            Deg60_60,
            Deg85_85,
            Deg8_8,
            Deg20_20_MeasurementError,
            Deg60_60_MeasurementError,
            Deg85_85_MeasurementError,
            Deg8_8_MeasurementError
        };

        internal ColorGloss(GlossBuilder builder)
            : base(builder)
        {
            _value = builder.Value_;
            _geometry = builder.Geometry_;
        }

        public double Value
        {
            get
            {
                return _value;
            }
        }

        public GeometryEnum Geometry 
        { 
            get
            {
                return _geometry;
            }
        }

        #region DTO

        /// <summary>
        /// Unlike ColorBank, two versions are accepted. Any other version throws
        /// NotImplementedException, and a null dto throws InvalidReadDataApplicationException.
        /// </summary>
        public static ColorGloss FromDTO(IColorGlossDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(nameof(dto));
            }
            switch (dto.Version)
            {
                case 1:
                    {
                        return FromDTO_V1(dto);
                    }
                case 2:
                    {
                        return FromDTO_V2(dto);
                    }
                default:
                    {
                        throw new NotImplementedException();
                    }
            }
        }

        private static ColorGloss FromDTO_V1(IColorGlossDTO dto)
        {
            if (!(dto is ColorGlossDTO_V1 d))
            {
                throw new InvalidReadDataApplicationException(nameof(dto));
            }
            // A record stored as Copied is loaded as Demo_Copy; every other attribute passes
            // through unchanged.
            var attribute = d.Attribute == DataAttribute.Copied? DataAttribute.Demo_Copy : d.Attribute;
            var builder = new GlossBuilder(attribute);
            builder.Value(d.Value);
            builder.Geometry(d.Geometry);
            // In version 1, each entry's Value holds the property DTO. Each one is converted and
            // added to the builder without a null check.
            foreach (var item in d.Properties)
            {
                var p = IPropertyModelerFromDTO.FromDTO(item.Value);
                builder.Property(p);
            }
            return new ColorGloss(builder);
        }

        private static ColorGloss FromDTO_V2(IColorGlossDTO dto)
        {
            if (!(dto is ColorGlossDTO_V2 d))
            {
                throw new InvalidReadDataApplicationException(nameof(dto));
            }
            var attribute = d.Attribute == DataAttribute.Copied ? DataAttribute.Demo_Copy : d.Attribute;
            var builder = new GlossBuilder(attribute);
            builder.Value(d.Value);
            builder.Geometry(d.Geometry);
            // Version 2 stores properties as a list of wrappers whose Property holds the DTO. A
            // conversion that yields null is skipped rather than passed to the builder.
            foreach (var item in d.Properties)
            {
                var p = IPropertyModelerFromDTO.FromDTO(item.Property);
                if (p != null)
                {
                    builder.Property(p);
                }
            }
            return new ColorGloss(builder);
        }

        /// <summary>
        /// Error geometries reuse the display string of their plain angle, so, for example,
        /// Deg60_60_MeasurementError shows the same text as Deg60_60.
        /// </summary>
        private static readonly Dictionary<GeometryEnum, IDString> _idsDictionary =
            new Dictionary<GeometryEnum, IDString>()
            {
                { GeometryEnum.Deg20_20, Resources.Cg_Deg20_20 },
                { GeometryEnum.Deg60_60, Resources.Cg_Deg60_60 },
                { GeometryEnum.Deg85_85, Resources.Cg_Deg85_85 },
                { GeometryEnum.Deg8_8, Resources.Cg_Deg8_8 },
                { GeometryEnum.Deg20_20_MeasurementError, Resources.Cg_Deg20_20 },
                { GeometryEnum.Deg60_60_MeasurementError, Resources.Cg_Deg60_60 },
                { GeometryEnum.Deg85_85_MeasurementError, Resources.Cg_Deg85_85 },
                { GeometryEnum.Deg8_8_MeasurementError, Resources.Cg_Deg8_8 }
            };
        public string DispStringOfGeometry() 
        {
            WelrevelAssert.Assert(_idsDictionary.ContainsKey(Geometry), nameof(Geometry), nameof(ColorGloss));
            return TheGlobalization.Default.T(_idsDictionary[Geometry]);
        }
        /// <summary>
        /// Always writes version 2. Each property is converted and wrapped in a
        /// SpectrumPropertiesDTO_V1, the shape that FromDTO_V2 unwraps through item.Property.
        /// </summary>
        public IColorGlossDTO ToDTO()
        {
            var list = new List<SpectrumPropertiesDTO_V1>();
            foreach (var property in Properties)
            {
                var sp = new SpectrumPropertiesDTO_V1();
                IPropertyDTO pDTO = property.Value.ToIPropertyDTO();
                sp.Property = pDTO;
                list.Add(sp);
            }
            return new ColorGlossDTO_V2(list, Attribute, Value, Geometry);
        }

        /// <summary>
        /// The as-cast yields null rather than throwing if the returned DTO type does not implement
        /// the requested interface.
        /// </summary>
        public IPhysicalPropertyMeasurementDTO ToIPhysicalPropertyMeasurementDTO()
        {
            return ToDTO() as IPhysicalPropertyMeasurementDTO;
        }

        public override IMeasuredDataComponentDTO ToIMeasuredDataComponentDTO()
        {
            return ToDTO() as IMeasuredDataComponentDTO;
        }
        #endregion
    }
}
