/*
 * Test subclass that hides the spectrum and color factories so the child builders they return come
 * preset, leaving tests to supply only the data. The default attribute is Demo.
 */
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// テスト用に既定の波長範囲や光源・観察者を設定したBuilderを返すMeasuredDataBuilder。
    /// </summary>
    public class MeasuredDataBuilderForTest : MeasuredDataBuilder
    {
        public MeasuredDataBuilderForTest(DataAttribute at = DataAttribute.Demo) : base(at)
        { }

        /// <summary>
        /// Declared with new rather than override, so the presets apply only when the call is made
        /// through a MeasuredDataBuilderForTest reference.
        /// </summary>
        public new SpectrumBuilder NewSpectrum()
        {
            // 40 points from 360 at a pitch of 10 cover 360 to 750 (360 + 39 × 10).
            return base.NewSpectrum()
                       .From((Wavelength)360)
                       .Pitch((Wavelength)10)
                       .Size(40);
        }

        /// <summary>
        /// The base NewColor is virtual, so calling it through a MeasuredDataBuilder reference runs
        /// the base version without these presets.
        /// </summary>
        public new XYZBuilder NewColor()
        {
            return base.NewColor()
                       .Illuminant(IlluminantEnum.A)
                       .Observer(ObserverEnum.Deg2);
        }

        public new SpectrumBuilder NewNoSampleSpectrum()
        {
            return base.NewNoSampleSpectrum()
                       .From((Wavelength)360)
                       .Pitch((Wavelength)10)
                       .Size(40);
        }

        public override GlossBuilder NewGloss() { return base.NewGloss(); }
    }
}
