using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Maps each wavelength in nanometres, 360 to 740 in steps of 10, to the list item used to plot
    /// it. That gives 39 keys per table, and a wavelength between steps, such as 365, has no entry.
    /// </summary>
    public static class SpectralGraphPlotItemRef
    {
        /// <summary>
        /// Plain spectral items, keyed by wavelength. Built once in the static constructor and
        /// shared by every caller for the life of the process.
        /// </summary>
        private static Dictionary<int, IListItem> _plotItem;
        /// <summary>
        /// Spectral-difference items, keyed by the same 39 wavelengths as the plain table, so one
        /// key finds the matching entry in both.
        /// </summary>
        private static Dictionary<int, IListItem> _diffPlotItem;

        /// <summary>
        /// Returns the shared dictionary itself, not a copy, so anything a caller adds or removes
        /// is seen by every other caller.
        /// </summary>
        public static Dictionary<int, IListItem> GetPlotItem()
        {
            return _plotItem;
        }

        /// <summary>
        /// Returns the shared difference dictionary itself, with the same sharing as the plain
        /// table.
        /// </summary>
        public static Dictionary<int, IListItem> GetDiffPlotItem()
        {
            return _diffPlotItem;
        }

        /// <summary>
        /// Runs once before first use. Both tables must keep identical key sets so that a
        /// wavelength found in one is always found in the other.
        /// </summary>
        static SpectralGraphPlotItemRef()
        {
            // A duplicate key in this initializer throws when the type is first used, which makes
            // every later access to the class fail.
            _plotItem = new Dictionary<int, IListItem>()
            {
                {360, new SpectralListItem(ListItemCode.Spectra360nm)},
                {370, new SpectralListItem(ListItemCode.Spectra370nm)},
                {380, new SpectralListItem(ListItemCode.Spectra380nm)},
                {390, new SpectralListItem(ListItemCode.Spectra390nm)},
                {400, new SpectralListItem(ListItemCode.Spectra400nm)},
                {410, new SpectralListItem(ListItemCode.Spectra410nm)},
                {420, new SpectralListItem(ListItemCode.Spectra420nm)},
                {430, new SpectralListItem(ListItemCode.Spectra430nm)},
                {440, new SpectralListItem(ListItemCode.Spectra440nm)},
                {450, new SpectralListItem(ListItemCode.Spectra450nm)},
                {460, new SpectralListItem(ListItemCode.Spectra460nm)},
                {470, new SpectralListItem(ListItemCode.Spectra470nm)},
                {480, new SpectralListItem(ListItemCode.Spectra480nm)},
                {490, new SpectralListItem(ListItemCode.Spectra490nm)},
                {500, new SpectralListItem(ListItemCode.Spectra500nm)},
                {510, new SpectralListItem(ListItemCode.Spectra510nm)},
                {520, new SpectralListItem(ListItemCode.Spectra520nm)},
                {530, new SpectralListItem(ListItemCode.Spectra530nm)},
                {540, new SpectralListItem(ListItemCode.Spectra540nm)},
                {550, new SpectralListItem(ListItemCode.Spectra550nm)},
                {560, new SpectralListItem(ListItemCode.Spectra560nm)},
                {570, new SpectralListItem(ListItemCode.Spectra570nm)},
                {580, new SpectralListItem(ListItemCode.Spectra580nm)},
                {590, new SpectralListItem(ListItemCode.Spectra590nm)},
                {600, new SpectralListItem(ListItemCode.Spectra600nm)},
                {610, new SpectralListItem(ListItemCode.Spectra610nm)},
                {620, new SpectralListItem(ListItemCode.Spectra620nm)},
                {630, new SpectralListItem(ListItemCode.Spectra630nm)},
                {640, new SpectralListItem(ListItemCode.Spectra640nm)},
                {650, new SpectralListItem(ListItemCode.Spectra650nm)},
                {660, new SpectralListItem(ListItemCode.Spectra660nm)},
                {670, new SpectralListItem(ListItemCode.Spectra670nm)},
                {680, new SpectralListItem(ListItemCode.Spectra680nm)},
                {690, new SpectralListItem(ListItemCode.Spectra690nm)},
                {700, new SpectralListItem(ListItemCode.Spectra700nm)},
                {710, new SpectralListItem(ListItemCode.Spectra710nm)},
                {720, new SpectralListItem(ListItemCode.Spectra720nm)},
                {730, new SpectralListItem(ListItemCode.Spectra730nm)},
                {740, new SpectralListItem(ListItemCode.Spectra740nm)},
            };

            // Entries are still SpectralListItem instances; only the ListItemCode tells a
            // difference item from a plain one.
            _diffPlotItem = new Dictionary<int, IListItem>
            {
                {360, new SpectralListItem(ListItemCode.SpectraDiff360nm )},
                {370, new SpectralListItem(ListItemCode.SpectraDiff370nm )},
                {380, new SpectralListItem(ListItemCode.SpectraDiff380nm )},
                {390, new SpectralListItem(ListItemCode.SpectraDiff390nm )},
                {400, new SpectralListItem(ListItemCode.SpectraDiff400nm )},
                {410, new SpectralListItem(ListItemCode.SpectraDiff410nm )},
                {420, new SpectralListItem(ListItemCode.SpectraDiff420nm )},
                {430, new SpectralListItem(ListItemCode.SpectraDiff430nm )},
                {440, new SpectralListItem(ListItemCode.SpectraDiff440nm )},
                {450, new SpectralListItem(ListItemCode.SpectraDiff450nm )},
                {460, new SpectralListItem(ListItemCode.SpectraDiff460nm )},
                {470, new SpectralListItem(ListItemCode.SpectraDiff470nm )},
                {480, new SpectralListItem(ListItemCode.SpectraDiff480nm )},
                {490, new SpectralListItem(ListItemCode.SpectraDiff490nm )},
                {500, new SpectralListItem(ListItemCode.SpectraDiff500nm )},
                {510, new SpectralListItem(ListItemCode.SpectraDiff510nm )},
                {520, new SpectralListItem(ListItemCode.SpectraDiff520nm )},
                {530, new SpectralListItem(ListItemCode.SpectraDiff530nm )},
                {540, new SpectralListItem(ListItemCode.SpectraDiff540nm )},
                {550, new SpectralListItem(ListItemCode.SpectraDiff550nm )},
                {560, new SpectralListItem(ListItemCode.SpectraDiff560nm )},
                {570, new SpectralListItem(ListItemCode.SpectraDiff570nm )},
                {580, new SpectralListItem(ListItemCode.SpectraDiff580nm )},
                {590, new SpectralListItem(ListItemCode.SpectraDiff590nm )},
                {600, new SpectralListItem(ListItemCode.SpectraDiff600nm )},
                {610, new SpectralListItem(ListItemCode.SpectraDiff610nm )},
                {620, new SpectralListItem(ListItemCode.SpectraDiff620nm )},
                {630, new SpectralListItem(ListItemCode.SpectraDiff630nm )},
                {640, new SpectralListItem(ListItemCode.SpectraDiff640nm )},
                {650, new SpectralListItem(ListItemCode.SpectraDiff650nm )},
                {660, new SpectralListItem(ListItemCode.SpectraDiff660nm )},
                {670, new SpectralListItem(ListItemCode.SpectraDiff670nm )},
                {680, new SpectralListItem(ListItemCode.SpectraDiff680nm )},
                {690, new SpectralListItem(ListItemCode.SpectraDiff690nm )},
                {700, new SpectralListItem(ListItemCode.SpectraDiff700nm )},
                {710, new SpectralListItem(ListItemCode.SpectraDiff710nm )},
                {720, new SpectralListItem(ListItemCode.SpectraDiff720nm )},
                {730, new SpectralListItem(ListItemCode.SpectraDiff730nm )},
                {740, new SpectralListItem(ListItemCode.SpectraDiff740nm )},
            };
        }
    }
}
