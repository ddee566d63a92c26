namespace DradeVio.NewCMSA.Core.Legacy
{
    using DradeVio.Welrevel.Libs.Core;
    using DradeVio.Welrevel.Libs.Core.DataBuilder;
    using DradeVio.Welrevel.Libs.Core.Property;

    /// <summary>
    /// Builds measured data from a legacy document's measurement: one reflectance spectrum of 39
    /// points (360 to 740 nm in steps of 10) measured by the named instrument.
    /// </summary>
    public class LegacyMeasuredDataBuilder : MeasuredDataBuilder
    {
        private readonly string _instrument;
        private readonly string _bodyNumber;

        /// <summary>
        /// Initializes a new instance of the <see cref="LegacyMeasuredDataBuilder"/> class.
        /// </summary>
        /// <param name="instrument">機種名</param>
        /// <param name="bodyNumber">シリアル番号</param>
        public LegacyMeasuredDataBuilder(string instrument, string bodyNumber)
            : base(DataAttribute.Measured)
        {
            _instrument = instrument;
            _bodyNumber = bodyNumber;
        }

        /// <summary>
        /// 反射率から分光データのビルダーを生成する
        /// </summary>
        /// <param name="reflectance">360nmから10nm間隔の反射率</param>
        /// <returns><see cref="SpectrumBuilder"/></returns>
        public SpectrumBuilder NewSpectrum(double[] reflectance)
        {
            SpectrumBuilder spectrumBuilder = this.NewSpectrum();
            spectrumBuilder.From(360);
            spectrumBuilder.Pitch(10);
            spectrumBuilder.Size(reflectance.Length);
            spectrumBuilder.Data(reflectance);
            spectrumBuilder.MeasuredBy(new DeviceModel(_instrument), new DeviceSerial(_bodyNumber));
            return spectrumBuilder;
        }
    }
}
