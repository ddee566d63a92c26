/*
 * Holds one trait's reflectance table as a fixed grid of rows from 300 nm to 780 nm in 10 nm
 * steps. Rows inside the range get a "nm" label, and rows outside get an empty label and false
 * instead of true. One constructor builds empty rows for a given range, while the other copies
 * values from a stored Spectrum and takes its range from it. GetSpectralData reads back the
 * labelled rows by their offset into this grid.
 */
using DradeVio.Welrevel.Libs.Core;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx
{
    public class SpectrumTabItem
    {
        private int startspectrum;
        private int endspectrum;
        private readonly GroupTrait _groupTrait;
        private readonly bool _canEdit;
        private List<SpectrumInputItem> _inputItems;

        public SpectrumTabItem(GroupTrait gouptrait, int from,int end)
        {
            _groupTrait = gouptrait;
            startspectrum = from;
            endspectrum = end;
            _canEdit = true;

            CreateTabItem();
        }

        public SpectrumTabItem(GroupTrait groupTrait, Spectrum data, bool canEdit)
        {
            _groupTrait = groupTrait;
            // The range comes from the spectrum, so GetSpectralData's count equals spectrum.Count
            // only when the spectrum holds one value per 10 nm from From to To.
            startspectrum = data.From.Value_nm;
            endspectrum = data.To.Value_nm;
            _canEdit = canEdit;


            CreateTabItem(data);
        }

        public string Header => GroupTrait.DispString();

        public GroupTrait GroupTrait => _groupTrait;

        public bool IsItemEnabled => _canEdit;

        public List<SpectrumInputItem> InputItems 
        {
            get=> _inputItems;
            set => _inputItems = value;
        }
        /// <summary>
        /// Skips the leading padding: for 400–700 nm, _count is 31 and reading starts at row (400 −
        /// 300) / 10 = 10 and ends at row 40.
        /// </summary>
        public double[] GetSpectralData()
        {
            int _count = (endspectrum - startspectrum) / 10 + 1;
            int _needValueStartFromIndex = (startspectrum - 300) / 10;
            double[] rate = new double[_count];

            for (int i = 0; i < _count; i++)
            {
                var item = InputItems[_needValueStartFromIndex + i];
                rate[i] = item.ItemValue;
            }

            return rate;
        }

        private void CreateTabItem()
        {
            InputItems = new List<SpectrumInputItem>();
            // Adds one empty row per 10 nm below the start, which keeps the 300 nm position at
            // index 0; a 360 nm start gives 6 rows and 400 nm gives 10.
            CreateEmptyItem((startspectrum - 300) / 10);
            CreateSpectrumItem();
            // Trailing padding up to 780 nm: a 700 nm end gives 8 empty rows, 780 nm gives none.
            CreateEmptyItem((780 - endspectrum) / 10);
        }

        private void CreateTabItem(Spectrum spectrum)
        {
            InputItems = new List<SpectrumInputItem>();
            CreateEmptyItem((startspectrum - 300) / 10);
            CreateSpectrumItem(spectrum);
            CreateEmptyItem((780 - endspectrum) / 10);
        }

        private void CreateSpectrumItem()
        {
            for (int i = startspectrum; i <= endspectrum; i += 10)
            {
                InputItems.Add(new SpectrumInputItem($"{i.ToString()}nm", true));
            }
        }

        private void CreateSpectrumItem(Spectrum spectrum)
        {
            for (int i = 0; i < spectrum.Count; i++)
            { 
                // Labels are computed as From plus 10 nm per index rather than read from the
                // spectrum.
                InputItems.Add(new SpectrumInputItem($"{(spectrum.From.Value_nm + 10 * i).ToString()}nm", spectrum[i], true));
            }
        }

        private void CreateEmptyItem(int count)
        {
            for (int i = 0; i < count; i++)
            {
                InputItems.Add(new SpectrumInputItem(string.Empty, false));
            }
        }
    }
}
