/*
 * Collects child builders for one measurement and turns them into a MeasuredData. The child
 * builders cover spectrum, XYZ, gloss, opacity and colorimetric data, plus spectrum and XYZ taken
 * with no sample. Every child is created through a New* method that passes this builder's
 * DataAttribute and records the child in the matching list. Property and the UUID setters store
 * measurement-level data, which Build picks up. Build checks which lists are non-empty, walking
 * from the fullest combination to gloss only, and passes each child's Build result to the matching
 * MeasuredData constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// MeasuredDataを作成するためのクラス
    /// 分光データ、XYZ、光沢、不透明度、測色値の各Builderを登録し、Buildで
    /// MeasuredDataを作る。
    /// </summary>
    public class MeasuredDataBuilder
    {
        /// <summary>
        /// Handed to every child builder, so all components of one MeasuredData carry the same
        /// attribute.
        /// </summary>
        private DataAttribute _attribute;
        /// <summary>
        /// Starts as MeasuredDataUUID.Invalid; while it stays invalid, Build uses a freshly
        /// generated UUID instead.
        /// </summary>
        private MeasuredDataUUID _uuid;
        private List<SpectrumBuilder> _spectrum;
        private List<XYZBuilder> _xyz;
        private List<GlossBuilder> _gloss;
        private List<ColorOpacityBuilder> _opacity;

        private List<ColorimetricBuilder> _colorimetric;

        /// <summary>
        /// The no-sample lists reach MeasuredData only when the matching sample list (_spectrum or
        /// _xyz) is also non-empty; otherwise Build does not use them.
        /// </summary>
        private List<SpectrumBuilder> _noSampleBackingSpectrum;
        private List<XYZBuilder> _noSampleBackingXyz;

        /// <summary>
        /// Keyed by property ID, so each property code can be set once per builder; a second Add
        /// with the same ID throws ArgumentException.
        /// </summary>
        private Dictionary<DradeVio.Welrevel.Libs.Core.Property.PropertyCode,
                          DradeVio.Welrevel.Libs.Core.Property.IProperty> _properties;

        /// <summary>
        /// Protected, so instances come only from subclasses such as the test and haze builders.
        /// </summary>
        protected MeasuredDataBuilder(DataAttribute at)
        {

            _attribute = at;
            _uuid = MeasuredDataUUID.Invalid;
            _spectrum = new List<SpectrumBuilder>();
            _xyz = new List<XYZBuilder>();
            _gloss = new List<GlossBuilder>();
            _opacity = new List<ColorOpacityBuilder>();
            _colorimetric = new List<ColorimetricBuilder>();
            _noSampleBackingSpectrum = new List<SpectrumBuilder>();
            _noSampleBackingXyz = new List<XYZBuilder>();
            _properties = new Dictionary<PropertyCode, IProperty>();
        }

        protected DataAttribute Attribute
        {
            get { return _attribute; }
        }

        protected MeasuredDataUUID Uuid
        {
            get { return _uuid; }
        }

        /// <summary>
        /// Protected, so a subclass decides how spectrum builders are offered to callers.
        /// </summary>
        protected SpectrumBuilder NewSpectrum()
        {
            var b = new SpectrumBuilder(_attribute);
            _spectrum.Add(b);
            return b;
        }

        public virtual XYZBuilder NewColor()
        {
            var xyz = new XYZBuilder(_attribute);
            _xyz.Add(xyz);
            return xyz;
        }

        public virtual GlossBuilder NewGloss()
        {
            var gloss = new GlossBuilder(_attribute);
            _gloss.Add(gloss);
            return gloss;
        }

        public virtual ColorOpacityBuilder NewOpacity()
        {
            var opacity = new ColorOpacityBuilder(_attribute);
            _opacity.Add(opacity);
            return opacity;
        }

        /// <summary>
        /// The XYZ builder goes into the no-sample list; Build uses that list only when _xyz is
        /// non-empty.
        /// </summary>
        public virtual XYZBuilder NewNoSampleColor()
        {
            var xyz = new XYZBuilder(_attribute);
            _noSampleBackingXyz.Add(xyz);
            return xyz;
        }

        protected SpectrumBuilder NewNoSampleSpectrum()
        {
            var b = new SpectrumBuilder(_attribute);
            _noSampleBackingSpectrum.Add(b);
            return b;
        }

        /// <summary>
        /// Protected; the haze builder uses it to copy colorimetric values from its input
        /// measurements.
        /// </summary>
        protected ColorimetricBuilder NewColorimetric()
        {
            var c = new ColorimetricBuilder(_attribute);
            _colorimetric.Add(c);
            return c;
        }

        /// <summary>
        /// この分光感セットに関連するデバイスやインストゥルメントなどの 
        /// PropertyはここでBuilderからMeasuredDataへ関連づける
        /// </summary>
        public virtual MeasuredDataBuilder Property(IProperty property)
        {
            // Dictionary.Add throws ArgumentException when a property with the same ID is already
            // stored, and property.ID throws NullReferenceException for a null argument.
            _properties.Add(property.ID, property);
            return this;
        }

        /// <summary>
        /// UuidFromInstrument and GenerateUuid both overwrite _uuid, so whichever is called last
        /// wins.
        /// </summary>
        public MeasuredDataBuilder UuidFromInstrument(Byte[] uuid)
        {
            _uuid = MeasuredDataUUID.FromInstrument(uuid);
            return this;
        }

        public MeasuredDataBuilder GenerateUuid()
        {
            _uuid = MeasuredDataUUID.Generate();
            return this;
        }

        /// <summary>
        /// これまでなど設定した情報をもとにMeasuredDataオブジェクトを作成します。
        /// </summary>
        /// <returns></returns>
        public virtual MeasuredData Build()
        {
            // Spectrum and XYZ are exclusive, and this check runs first, so no later branch ever
            // mixes them.
            if ((_spectrum.Count != 0) && (_xyz.Count != 0))
            {
                throw new InvalidOperationException("Cannot set Spectrum and XYZ at the same time.");
            }

            // The branches run from the most to the least complete combination, and the first
            // match wins. Example: 1 spectrum, 1 colorimetric and 2 no-sample spectra match here;
            // the same data without the no-sample spectra falls through to the branch at 165.
            // Gloss builders are not passed in any colorimetric branch.
            if (_spectrum.Count != 0 &&
                   _colorimetric.Count != 0 &&
                   _noSampleBackingSpectrum.Count != 0)
            {
                return new MeasuredData(
                    GetOrGenerateUUID(),
                    _properties,
                    _spectrum.Select(b => b.Build()),
                    _noSampleBackingSpectrum.Select(b => b.Build()),
                    _colorimetric.Select(c => c.Build())
                );
            }

            if (_xyz.Count != 0 &&
                _colorimetric.Count != 0 &&
                _noSampleBackingXyz.Count != 0)
            {
                return new MeasuredData(
                    GetOrGenerateUUID(),
                    _properties,
                    _xyz.Select(xyz => xyz.Build()),
                    _noSampleBackingXyz.Select(xyz => xyz.Build()),
                    _colorimetric.Select(c => c.Build())
                );
            }

            // Any no-sample spectra were already caught above, so this branch means there are
            // spectrum and colorimetric builders but no no-sample spectrum.
            if (_spectrum.Count != 0 &&
                   _colorimetric.Count != 0
                )
            {
                return new MeasuredData(
                    GetOrGenerateUUID(),
                    _properties,
                    _spectrum.Select(b => b.Build()),
                    _colorimetric.Select(c => c.Build())
                );
            }

            if (_xyz.Count != 0 &&
                _colorimetric.Count != 0
                )
            {
                return new MeasuredData(
                    GetOrGenerateUUID(),
                    _properties,
                    _xyz.Select(xyz => xyz.Build()),
                    _colorimetric.Select(c => c.Build())
                );
            }

            // No colorimetric builders exist at this point; unlike the colorimetric branches, this
            // one passes gloss along with the no-sample spectra.
            if (_spectrum.Count != 0 &&
                _noSampleBackingSpectrum.Count != 0)
            {
                return new MeasuredData(
                    GetOrGenerateUUID(),
                    _properties,
                    _spectrum.Select(b => b.Build()),
                    _gloss.Select(g => g.Build()),
                    _noSampleBackingSpectrum.Select(b => b.Build())
                );
            }

            if (_xyz.Count != 0 &&
                _noSampleBackingXyz.Count != 0)
            {
                return new MeasuredData(
                    GetOrGenerateUUID(),
                    _properties,
                    _xyz.Select(xyz => xyz.Build()),
                    _gloss.Select(g => g.Build()),
                    _noSampleBackingXyz.Select(xyz => xyz.Build())
                );
            }

            // Spectrum only, with any gloss builders. A no-sample XYZ list cannot be non-empty
            // together with a spectrum here, and it is not used.
            if (_spectrum.Count != 0)
            {
                return new MeasuredData(
                    GetOrGenerateUUID(),
                    _properties,
                    _spectrum.Select(b => b.Build()),
                    _gloss.Select(g => g.Build())
                );
            }

            if (_xyz.Count != 0)
            {
                return new MeasuredData(
                    GetOrGenerateUUID(),
                    _properties,
                    _xyz.Select(xyz => xyz.Build()),
                    _gloss.Select(g => g.Build())
                );
            }


            //他なら何もデータがなくても gloss-onlyならOKである。
            return new MeasuredData(
                GetOrGenerateUUID(),
                _properties,
                _gloss.Select(g => g.Build())
                );
        }

        /// <summary>
        /// Returns a new UUID on every call while _uuid is invalid. Build calls it once per result,
        /// so two Build calls without a set UUID yield two different UUIDs.
        /// </summary>
        private MeasuredDataUUID GetOrGenerateUUID()
        {
            return _uuid.IsValid ? _uuid : MeasuredDataUUID.Generate();
        }
    }
}
