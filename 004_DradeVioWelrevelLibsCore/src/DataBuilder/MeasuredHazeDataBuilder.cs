/*
 * Merges four single-bank measurements into one haze MeasuredData: the sample and the no-sample
 * runs, each over a white and a black backing. AddSampleData and AddNoSampleData must both be
 * called before Build, and each checks its pair for exactly one bank holding color or spectrum
 * data. Build copies spectrum data when the white sample has any, otherwise XYZ color data, into
 * the base class's sample and no-sample child builders. It tags every copy with its HazeBacking
 * and adds the colorimetrics and the white sample's properties. It then hands over to base.Build,
 * which chooses a no-sample branch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// 分光データあるいはXYZを処理するBuilder。
    /// </summary>
    public class MeasuredHazeDataBuilder : MeasuredDataBuilder
    {
        /// <summary>
        /// Null until the Add* methods are called; Build dereferences all four, so calling Build
        /// first throws NullReferenceException.
        /// </summary>
        private MeasuredData _whiteData;
        private MeasuredData _blackData;
        private MeasuredData _whiteNoSampleData;
        private MeasuredData _blackNoSampleData;

        public MeasuredHazeDataBuilder(DataAttribute at = DataAttribute.Measured) : base(at)
        {}

        /// <summary>
        /// The fields are assigned before validation, so a call that throws still leaves the
        /// rejected data stored.
        /// </summary>
        public void AddNoSampleData(MeasuredData white, MeasuredData black)
        {
            _whiteNoSampleData = white;
            _blackNoSampleData = black;

            // Each side must hold exactly one bank, because Build reads only index 0 of Spectrums
            // and Colors.
            if (_whiteNoSampleData.Banks.Count != 1
                || _blackNoSampleData.Banks.Count != 1)
            {
                throw new WelrevelLogicException("Haze measurement does not have bank data.");
            }

            // Passes when both sides have color bank data or both have spectrum data. A white
            // color-only and black spectrum-only pair throws, because the white side has no
            // spectrum.
            if (!_whiteNoSampleData.HasColorBankData()
                || !_blackNoSampleData.HasColorBankData())
            {
                if (!_whiteNoSampleData.HasSpectrumData()
                    || !_blackNoSampleData.HasSpectrumData())
                {
                    throw new WelrevelLogicException("Haze measurement data does not have Color or Spectrum data.");
                }
            }
        }

        public void AddSampleData(MeasuredData white, MeasuredData black)
        {
            _whiteData = white;
            _blackData = black;

            if (_whiteData.Banks.Count != 1
                || _blackData.Banks.Count != 1)
            {
                throw new WelrevelLogicException("Haze measurement does not have bank data.");
            }

            if (!_whiteData.HasColorBankData()
                || !_blackData.HasColorBankData())
            {
                if (!_whiteData.HasSpectrumData()
                    || !_blackData.HasSpectrumData())
                {
                    throw new WelrevelLogicException("Haze measurement data does not have Color or Spectrum data.");
                }
            }
        }

        /// <summary>
        /// これまで設定した情報をもとにMeasuredDataオブジェクトを作成します。
        /// </summary>
        /// <returns></returns>

        public override MeasuredData Build()
        {
            // Only the white sample decides the path, and the black and no-sample data are read
            // the same way without their own check here.
            if (_whiteData.HasSpectrumData())
            {
                // The two sample spectra go into _spectrum and the two no-sample spectra into the
                // no-sample list. Base Build therefore takes the branch at 139 if colorimetrics
                // were added, else the one at 189.
                SpectrumBuilder white = NewSpectrum();
                AddSpectrumParamFromMeasuredData(_whiteData, white);

                SpectrumBuilder black = NewSpectrum();
                AddSpectrumParamFromMeasuredData(_blackData, black);

                SpectrumBuilder noSampleWhite = NewNoSampleSpectrum();
                AddSpectrumParamFromMeasuredData(_whiteNoSampleData, noSampleWhite);

                SpectrumBuilder noSampleBlack = NewNoSampleSpectrum();
                AddSpectrumParamFromMeasuredData(_blackNoSampleData, noSampleBlack);

                // The backing tag is the only thing telling white from black, because both spectra
                // sit in the same list.
                white.Property(HazeBacking.WhiteBack);
                black.Property(HazeBacking.BlackBack);

                noSampleWhite.Property(HazeBacking.WhiteBack);
                noSampleBlack.Property(HazeBacking.BlackBack);

                // Copies only the component properties of the first spectrum of each input.
                foreach (IProperty p in _whiteData.Spectrums[0].Properties.Values)
                {
                    white.Property(p);
                }

                foreach (IProperty p in _blackData.Spectrums[0].Properties.Values)
                {
                    black.Property(p);
                }

                foreach (IProperty p in _whiteNoSampleData.Spectrums[0].Properties.Values)
                {
                    noSampleWhite.Property(p);
                }

                foreach (IProperty p in _blackNoSampleData.Spectrums[0].Properties.Values)
                {
                    noSampleBlack.Property(p);
                }
            }
            else if (_whiteData.HasColorBankData())
            {
                // Index i is reused on the white no-sample bank, so that bank needs at least as
                // many entries, in the same order. Example: 3 white entries give 3 sample and 3
                // no-sample XYZ builders, and i = 2 reads entry 2 of both.
                for (int i = 0; i < _whiteData.Colors[0].Count; i++)
                {
                    XYZBuilder white = NewColor();
                    white.Illuminant(_whiteData.Colors[0][i].Illuminant);
                    white.Observer(_whiteData.Colors[0][i].Observer);
                    white.XYZ(_whiteData.Colors[0][i].X,
                             _whiteData.Colors[0][i].Y,
                             _whiteData.Colors[0][i].Z);

                   white.Property(HazeBacking.WhiteBack);

                    foreach (IProperty property in _whiteData.Colors[0][i].Properties.Values)
                    {
                        white.Property(property);
                    }

                    XYZBuilder whiteNoSample = NewNoSampleColor();
                    whiteNoSample.Illuminant(_whiteNoSampleData.Colors[0][i].Illuminant);
                    whiteNoSample.Observer(_whiteNoSampleData.Colors[0][i].Observer);
                    whiteNoSample.XYZ(_whiteNoSampleData.Colors[0][i].X,
                                   _whiteNoSampleData.Colors[0][i].Y,
                                   _whiteNoSampleData.Colors[0][i].Z);

                    whiteNoSample.Property(HazeBacking.WhiteBack);

                    foreach (IProperty property in _whiteNoSampleData.Colors[0][i].Properties.Values)
                    {
                        whiteNoSample.Property(property);
                    }
                }

                // A separate loop over the black count, so _xyz ends up with all white entries
                // followed by all black ones.
                for (int i = 0; i < _blackData.Colors[0].Count; i++)
                {
                    XYZBuilder black = NewColor();
                    black.Illuminant(_blackData.Colors[0][i].Illuminant);
                    black.Observer(_blackData.Colors[0][i].Observer);
                    black.XYZ(_blackData.Colors[0][i].X,
                              _blackData.Colors[0][i].Y,
                              _blackData.Colors[0][i].Z);
                    black.Property(HazeBacking.BlackBack);
                    foreach (IProperty property in _blackData.Colors[0][i].Properties.Values)
                    {
                        black.Property(property);
                    }

                    XYZBuilder blackNoSample = NewNoSampleColor();
                    blackNoSample.Illuminant(_blackNoSampleData.Colors[0][i].Illuminant);
                    blackNoSample.Observer(_blackNoSampleData.Colors[0][i].Observer);
                    blackNoSample.XYZ(_blackNoSampleData.Colors[0][i].X,
                                   _blackNoSampleData.Colors[0][i].Y,
                                   _blackNoSampleData.Colors[0][i].Z);
                    blackNoSample.Property(HazeBacking.BlackBack);
                    foreach (IProperty property in _blackNoSampleData.Colors[0][i].Properties.Values)
                    {
                        blackNoSample.Property(property);
                    }
                }
            }

            // Takes only the first colorimetric of each sample. White is added before black, so
            // the colorimetric list order is white, then black.
            if (_whiteData.Colorimetrics.Any())
            {
                NewColorimetric().ColorimetricDictionary(_whiteData.Colorimetrics.FirstOrDefault().ToDictionary());
            }

            if (_blackData.Colorimetrics.Any())
            {
                NewColorimetric().ColorimetricDictionary(_blackData.Colorimetrics.FirstOrDefault().ToDictionary());
            }

            // Measurement-level properties come from the white sample only. A second Build on the
            // same instance re-adds these IDs, and Dictionary.Add throws.
            foreach (IProperty p in _whiteData.Properties.Values)
            {
                this.Property(p);
            }

            // Only one of the two copy paths ran, so base Build never sees spectrum and XYZ
            // together.
            return base.Build();
        }

        /// <summary>
        /// Copies the first spectrum's start, pitch and point count, then each value in index
        /// order. For example, 40 points become a 40-element list.
        /// </summary>
        private void AddSpectrumParamFromMeasuredData(MeasuredData data, SpectrumBuilder sb)
        {
            sb.From(data.Spectrums[0].From);
            sb.Pitch(data.Spectrums[0].Pitch);
            sb.Size(data.Spectrums[0].Count);
            List<double> values = new List<double>();

            for (int i = 0; i < data.Spectrums[0].Count; i++)
            {
                values.Add(data.Spectrums[0].Data(i));
            }

            sb.Data(values);
        }
    }
}
