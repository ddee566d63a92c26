using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// Builder for opacity measured data
    /// </summary>
    public class MeasuredOpacityDataBuilder : MeasuredDataBuilder
    {
        // Source data: white background measured data
        private MeasuredData _whiteData;

        // Source data: black background measured data
        private MeasuredData _blackData;

        /// <summary>
        /// create instance with original data
        /// </summary>
        /// <param name="white">white background measured data</param>
        /// <param name="black">black background measured data</param>
        /// <param name="at">Attribute(default measured)</param>
        public MeasuredOpacityDataBuilder(MeasuredData white, MeasuredData black, DataAttribute at = DataAttribute.Measured)
                       : base(at)
        {
            // Both readings are kept by reference and checked here, so a null argument fails on
            // the first member access below rather than at Build time.
            _whiteData = white;
            _blackData = black;
            // Currently only 1ch data is supported
            if (_whiteData.Banks.Count != 1 || _blackData.Banks.Count != 1)
            {
                throw new WelrevelLogicException("Not supported data. Bank count must be 1.");
            }
            // Both readings must share one kind of bank: both spectral or both colorimetric. A
            // spectral white with a colour black is rejected here.
            if (!(_whiteData.HasColorBankData() && _blackData.HasColorBankData()) &&
                !(_whiteData.HasSpectrumData() && _blackData.HasSpectrumData()))
            {
                throw new WelrevelLogicException("Not supported data. Bank type must be spectrum or color.");
            }
        }
        /// <summary>
        /// Build measured data
        /// </summary>
        /// <returns>Built measured data</returns>
        public override MeasuredData Build()
        {
            // The branch is chosen from the white reading alone; the constructor check guarantees
            // the black reading has the same bank kind.
            if (_whiteData.HasSpectrumData())
            {
                var whiteSb = NewSpectrum();
                AddSpectrumParamFromMeasuredData(_whiteData, whiteSb);
                var blackSb = NewSpectrum();
                AddSpectrumParamFromMeasuredData(_blackData, blackSb);

                // The backing property is set before the copied properties, so a copied property
                // with the same code may replace the backing tag, depending on how the builder
                // stores properties.
                whiteSb.Property(OpacityBacking.WhiteBack);
                blackSb.Property(OpacityBacking.BlackBack);

                // White background (backaing) data is regarded as main data, and individual properties are copied
                foreach (var prop in _whiteData.Spectrums[0].Properties.Values)
                {
                    whiteSb.Property(prop);
                }

                // The black reading keeps its own bank properties; only the measured-data level
                // properties are taken from white alone.
                foreach (var prop in _blackData.Spectrums[0].Properties.Values)
                {
                    blackSb.Property(prop);
                }
            }
            else if (_whiteData.HasColorBankData())
            {
                // White and black colour entries are added as separate colour records, white
                // first, so the built data holds twice the number of illuminant/observer pairs.
                for (var i = 0; i < _whiteData.Colors[0].Count; i++)
                {
                    var wxyzBuilder = NewColor();
                    wxyzBuilder.Illuminant(_whiteData.Colors[0][i].Illuminant);
                    wxyzBuilder.Observer(_whiteData.Colors[0][i].Observer);
                    wxyzBuilder.XYZ(_whiteData.Colors[0][i].X, _whiteData.Colors[0][i].Y, _whiteData.Colors[0][i].Z);
                    wxyzBuilder.Property(OpacityBacking.WhiteBack);

                    foreach (var prop in _whiteData.Colors[0][i].Properties.Values)
                    {
                        wxyzBuilder.Property(prop);
                    }
                }

                for (var i = 0; i < _blackData.Colors[0].Count; i++)
                {
                    var bxyzBuilder = NewColor();
                    bxyzBuilder.Illuminant(_blackData.Colors[0][i].Illuminant);
                    bxyzBuilder.Observer(_blackData.Colors[0][i].Observer);
                    bxyzBuilder.XYZ(_blackData.Colors[0][i].X, _blackData.Colors[0][i].Y, _blackData.Colors[0][i].Z);
                    bxyzBuilder.Property(OpacityBacking.BlackBack);

                    foreach (var prop in _blackData.Colors[0][i].Properties.Values)
                    {
                        bxyzBuilder.Property(prop);
                    }
                }
            }

            // Only the white reading's top-level properties are copied, so any top-level property
            // that exists only on the black reading is dropped.
            foreach (var prop in _whiteData.Properties.Values)
            {
                Property(prop);
            }

            return base.Build();
        }
        /// <summary>
        /// Copy basic parameters from measured data to spectrum data
        /// </summary>
        /// <param name="data">Copy target measured data</param>
        /// <param name="sb">Copy destination measuring spectrum data creation object</param>
        private void AddSpectrumParamFromMeasuredData(MeasuredData data, SpectrumBuilder sb)
        {
            // Only bank 0 is read, which relies on the single-bank check in the constructor.
            sb.From(data.Spectrums[0].From);
            sb.Pitch(data.Spectrums[0].Pitch);
            sb.Size(data.Spectrums[0].Count);

            List<double> spectrumData = new List<double>();

            // The values are copied point by point into a new list so the built spectrum holds its
            // own list rather than the source's storage.
            for (int i = 0; i < data.Spectrums[0].Count; i++)
            {
                spectrumData.Add(data.Spectrums[0].Data(i));
            }
            sb.Data(spectrumData);
        }
    }
}
