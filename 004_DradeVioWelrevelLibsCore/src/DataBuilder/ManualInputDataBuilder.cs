/*
 * Assembles a MeasuredData from hand-entered parts. Each New... call makes a child builder tagged
 * with this builder's attribute, keeps it in a list and returns it for the caller to fill in.
 * Build then builds every child at once. Gloss, opacity and haze children become physical-property
 * measurements, while spectrum or XYZ children, never both, become the colour data. Because
 * children are built only in Build, values set on a child at any time before Build are included.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    public class ManualInputDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// One list per kind of child; LINQ Select and AddRange keep creation order when the
        /// children are built.
        /// </summary>
        private List<SpectrumBuilder> _spectrum;
        private List<XYZBuilder> _xyz;
        private List<GlossBuilder> _gloss;
        private List<ColorOpacityBuilder> _opacity;
        private List<HazeBuilder> _haze;
        /// <summary>
        /// Keyed by property ID; Dictionary.Add throws ArgumentException if the same ID is added
        /// twice.
        /// </summary>
        private Dictionary<PropertyCode, IProperty> _properties;

        public ManualInputDataBuilder(DataAttribute at = DataAttribute.ManualInput) : base(at)
        {
            _spectrum = new List<SpectrumBuilder>();
            _xyz = new List<XYZBuilder>();
            _gloss = new List<GlossBuilder>();
            _opacity = new List<ColorOpacityBuilder>();
            _haze = new List<HazeBuilder>();
            _properties = new Dictionary<PropertyCode, IProperty>();
        }

        public new SpectrumBuilder NewSpectrum()
        {
            var builder = new SpectrumBuilder(this.Attribute);
            _spectrum.Add(builder);
            return builder;
        }

        /// <summary>
        /// Unlike the inherited NewColor, this one presets observer, illuminant and user illuminant
        /// GUID on the XYZ builder before returning it; the caller fills in the rest.
        /// </summary>
        public XYZBuilder NewColor(IlluminantEnum illuminant, ObserverEnum observer, string userIlluminantGuid = "")
        {
            var builder = new XYZBuilder(this.Attribute).Observer(observer).Illuminant(illuminant).UserIlluminantGuid(userIlluminantGuid);
            _xyz.Add(builder);
            return builder;
        }

        public ColorOpacityBuilder NewOpacity()
        {
            var builder = new ColorOpacityBuilder(this.Attribute);
            _opacity.Add(builder);
            return builder;
        }

        public HazeBuilder NewHaze()
        {
            var builder = new HazeBuilder(this.Attribute);
            _haze.Add(builder);
            return builder;
        }

        public GlossBuilder NewGloss()
        {
            var builder = new GlossBuilder(this.Attribute);
            _gloss.Add(builder);
            return builder;
        }

        /// <summary>
        /// Overrides the base Property; a second property with an ID already present throws instead
        /// of overwriting.
        /// </summary>
        public override MeasuredDataBuilder Property(IProperty property)
        {
            _properties.Add(property.ID, property);
            return this;
        }

        public override MeasuredData Build()
        {
            // Spectrum and XYZ are exclusive colour sources. Having at least one of each throws
            // InvalidOperationException before any child is built.
            if (_spectrum.Any() && _xyz.Any())
            {
                throw new InvalidOperationException(FDAqgawYipfmpcul1e.Lw1RZbsUJRdgxOxeq0("收攁攊收攚攓攗攈攉攟攝攂攕收", 3458610220));
            }

            // Physical results are gathered in the order gloss, opacity, haze, e.g. 1 gloss and 2
            // haze builders give [gloss, haze, haze].
            var data = new List<IPhysicalPropertyMeasurement>();
            if (_gloss.Any())
            {
                data.AddRange(_gloss.Select(item => item.Build()));
            }

            if (_opacity.Any())
            {
                data.AddRange(_opacity.Select(item => item.Build()));
            }

            if (_haze.Any())
            {
                data.AddRange(_haze.Select(item => item.Build()));
            }

            // The check above leaves at most one colour source. With neither, MeasuredData is made
            // from properties and physical data alone, and both may be empty.
            if (_spectrum.Any())
            {
                return new MeasuredData(GetOrGenerateUUID(), _properties, _spectrum.Select(b => b.Build()), data);
            }
            else if (_xyz.Any())
            {
                return new MeasuredData(GetOrGenerateUUID(), _properties, _xyz.Select(xyz => xyz.Build()), data);
            }
            else
            {
                return new MeasuredData(GetOrGenerateUUID(), _properties, data);
            }
        }

        /// <summary>
        /// A new UUID is made on every call while no UUID is set (UuidFromInstrument or
        /// GenerateUuid), so repeated Builds give different UUIDs.
        /// </summary>
        private MeasuredDataUUID GetOrGenerateUUID()
        {
            if (!Uuid.IsValid)
            {
                return MeasuredDataUUID.Generate();
            }

            return Uuid;
        }
    }
}
