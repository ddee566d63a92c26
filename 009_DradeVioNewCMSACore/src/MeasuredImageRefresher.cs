namespace DradeVio.NewCMSA.Core
{
    using System.Linq;
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.DataBuilder;
    using DradeVio.Welrevel.Libs.Core.Property;

    /// <summary>
    /// Refresh image when measuredata was changed formally
    /// </summary>
    public class MeasuredImageRefresher : MeasuredDataBuilder
    {
        /// <summary>
        /// _originalData
        /// </summary>
        private MeasuredData _originalData;

        /// <summary>
        /// Initializes a new instance of the <see cref="MeasuredImageRefresher"/> class.
        /// </summary>
        /// <param name="original"><see cref="MeasuredData"/></param>
        public MeasuredImageRefresher(MeasuredData original)
            : base(original.DataAttribute)
        {
            // Only the original is kept here; its DataAttribute has already been passed to the
            // base builder.
            this._originalData = original;
        }

        /// <inheritdoc/>
        public override MeasuredData Build()
        {
            return base.Build();
        }

        /// <summary>
        /// Copy Data
        /// </summary>
        /// <returns><see cref="SpectrumBuilder"/></returns>
        public SpectrumBuilder CopySpectrumData()
        {
            // Each spectrum of the original gets its own builder, so each loop pass sets
            // From, Pitch, Size and Data on the builder of that spectrum.
            SpectrumBuilder spectrumBuilder = null;
            foreach (var spectrum in _originalData.Spectrums)
            {
                spectrumBuilder = this.NewSpectrum();
                // The result of this lookup is discarded; the line has no effect on what the
                // builder receives.
                _ = spectrum.GetPropertyOrDefault(CM2600dPropertyCode.TristimulusReflectValues, null);
                spectrumBuilder.From(spectrum.From);
                spectrumBuilder.Pitch(spectrum.Pitch);
                spectrumBuilder.Size(spectrum.Count);
                spectrumBuilder.Data(spectrum.RawData());
                // Every property value of the spectrum is copied across, including tristimulus
                // values when they are present.
                foreach (var prop in spectrum.Properties)
                {
                    spectrumBuilder.Property(prop.Value);
                }
            }

            // The caller receives the builder, not a built spectrum, so it can still change it
            // before Build is called. With no spectrum, a new empty builder is returned.
            return spectrumBuilder ?? this.NewSpectrum();
        }
    }
}
