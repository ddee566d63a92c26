/*
 * Builds two lookup tables, once per application domain, and hands them out through two getters.
 * Both tables are keyed by the integers 360 to 740 in steps of 10. Each value is a
 * SpectralListItem wrapping the ListItemCode whose name carries the same number: without a d in
 * the first table, and with a d in the second. The static constructor fills both tables before any
 * getter can run, so callers never see a null field. Every caller receives the same dictionary
 * instances.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public static class SpectralGraphPlotItemRef
    {
        /// <summary>
        /// Table of the plain-coded items. It is assigned only in the static constructor and is
        /// never reassigned anywhere in this class.
        /// </summary>
        private static Dictionary<int, IListItem> _plotItem;
        /// <summary>
        /// Companion table with the same 39 keys as _plotItem, so a key that is valid in one table
        /// is valid in the other.
        /// </summary>
        private static Dictionary<int, IListItem> _diffPlotItem;

        /// <summary>
        /// Returns the shared dictionary itself, so an Add, Remove or value replacement by one
        /// caller changes what every later caller sees. Using the indexer with a key outside the
        /// set, such as 365 or 750, throws KeyNotFoundException, while TryGetValue returns false
        /// instead.
        /// </summary>
        public static Dictionary<int, IListItem> GetPlotItem()
        {
            return _plotItem;
        }

        /// <summary>
        /// Follows the same sharing rule as GetPlotItem. For key 500 it gives the item built from
        /// Spectral_d500, where GetPlotItem gives the one built from Spectral_500.
        /// </summary>
        public static Dictionary<int, IListItem> GetDiffPlotItem()
        {
            return _diffPlotItem;
        }

        /// <summary>
        /// The runtime runs this once, before the first access to any static member, so both
        /// getters always see filled tables. An exception thrown here would make every later use of
        /// the type fail with TypeInitializationException.
        /// </summary>
        static SpectralGraphPlotItemRef()
        {
            // Holds 39 entries, since (740 - 360) / 10 + 1 = 39. The collection initializer calls
            // Add for each entry, so a repeated key would throw ArgumentException during type
            // initialization rather than overwrite the earlier entry.
            _plotItem = new Dictionary<int, IListItem>()
            {
                {360, new SpectralListItem(ListItemCode.Spectral_360)},
                {370, new SpectralListItem(ListItemCode.Spectral_370)},
                {380, new SpectralListItem(ListItemCode.Spectral_380)},
                {390, new SpectralListItem(ListItemCode.Spectral_390)},
                {400, new SpectralListItem(ListItemCode.Spectral_400)},
                {410, new SpectralListItem(ListItemCode.Spectral_410)},
                {420, new SpectralListItem(ListItemCode.Spectral_420)},
                {430, new SpectralListItem(ListItemCode.Spectral_430)},
                {440, new SpectralListItem(ListItemCode.Spectral_440)},
                {450, new SpectralListItem(ListItemCode.Spectral_450)},
                {460, new SpectralListItem(ListItemCode.Spectral_460)},
                {470, new SpectralListItem(ListItemCode.Spectral_470)},
                {480, new SpectralListItem(ListItemCode.Spectral_480)},
                {490, new SpectralListItem(ListItemCode.Spectral_490)},
                {500, new SpectralListItem(ListItemCode.Spectral_500)},
                {510, new SpectralListItem(ListItemCode.Spectral_510)},
                {520, new SpectralListItem(ListItemCode.Spectral_520)},
                {530, new SpectralListItem(ListItemCode.Spectral_530)},
                {540, new SpectralListItem(ListItemCode.Spectral_540)},
                {550, new SpectralListItem(ListItemCode.Spectral_550)},
                {560, new SpectralListItem(ListItemCode.Spectral_560)},
                {570, new SpectralListItem(ListItemCode.Spectral_570)},
                {580, new SpectralListItem(ListItemCode.Spectral_580)},
                {590, new SpectralListItem(ListItemCode.Spectral_590)},
                {600, new SpectralListItem(ListItemCode.Spectral_600)},
                {610, new SpectralListItem(ListItemCode.Spectral_610)},
                {620, new SpectralListItem(ListItemCode.Spectral_620)},
                {630, new SpectralListItem(ListItemCode.Spectral_630)},
                {640, new SpectralListItem(ListItemCode.Spectral_640)},
                {650, new SpectralListItem(ListItemCode.Spectral_650)},
                {660, new SpectralListItem(ListItemCode.Spectral_660)},
                {670, new SpectralListItem(ListItemCode.Spectral_670)},
                {680, new SpectralListItem(ListItemCode.Spectral_680)},
                {690, new SpectralListItem(ListItemCode.Spectral_690)},
                {700, new SpectralListItem(ListItemCode.Spectral_700)},
                {710, new SpectralListItem(ListItemCode.Spectral_710)},
                {720, new SpectralListItem(ListItemCode.Spectral_720)},
                {730, new SpectralListItem(ListItemCode.Spectral_730)},
                {740, new SpectralListItem(ListItemCode.Spectral_740)},
            };

            // Keys must stay aligned with the table above: for each key k, this table uses
            // Spectral_dk where the first uses Spectral_k, so looking up one key in both tables
            // yields the matching pair.
            _diffPlotItem = new Dictionary<int, IListItem>
            {
                {360, new SpectralListItem(ListItemCode.Spectral_d360 )},
                {370, new SpectralListItem(ListItemCode.Spectral_d370 )},
                {380, new SpectralListItem(ListItemCode.Spectral_d380 )},
                {390, new SpectralListItem(ListItemCode.Spectral_d390 )},
                {400, new SpectralListItem(ListItemCode.Spectral_d400 )},
                {410, new SpectralListItem(ListItemCode.Spectral_d410 )},
                {420, new SpectralListItem(ListItemCode.Spectral_d420 )},
                {430, new SpectralListItem(ListItemCode.Spectral_d430 )},
                {440, new SpectralListItem(ListItemCode.Spectral_d440 )},
                {450, new SpectralListItem(ListItemCode.Spectral_d450 )},
                {460, new SpectralListItem(ListItemCode.Spectral_d460 )},
                {470, new SpectralListItem(ListItemCode.Spectral_d470 )},
                {480, new SpectralListItem(ListItemCode.Spectral_d480 )},
                {490, new SpectralListItem(ListItemCode.Spectral_d490 )},
                {500, new SpectralListItem(ListItemCode.Spectral_d500 )},
                {510, new SpectralListItem(ListItemCode.Spectral_d510 )},
                {520, new SpectralListItem(ListItemCode.Spectral_d520 )},
                {530, new SpectralListItem(ListItemCode.Spectral_d530 )},
                {540, new SpectralListItem(ListItemCode.Spectral_d540 )},
                {550, new SpectralListItem(ListItemCode.Spectral_d550 )},
                {560, new SpectralListItem(ListItemCode.Spectral_d560 )},
                {570, new SpectralListItem(ListItemCode.Spectral_d570 )},
                {580, new SpectralListItem(ListItemCode.Spectral_d580 )},
                {590, new SpectralListItem(ListItemCode.Spectral_d590 )},
                {600, new SpectralListItem(ListItemCode.Spectral_d600 )},
                {610, new SpectralListItem(ListItemCode.Spectral_d610 )},
                {620, new SpectralListItem(ListItemCode.Spectral_d620 )},
                {630, new SpectralListItem(ListItemCode.Spectral_d630 )},
                {640, new SpectralListItem(ListItemCode.Spectral_d640 )},
                {650, new SpectralListItem(ListItemCode.Spectral_d650 )},
                {660, new SpectralListItem(ListItemCode.Spectral_d660 )},
                {670, new SpectralListItem(ListItemCode.Spectral_d670 )},
                {680, new SpectralListItem(ListItemCode.Spectral_d680 )},
                {690, new SpectralListItem(ListItemCode.Spectral_d690 )},
                {700, new SpectralListItem(ListItemCode.Spectral_d700 )},
                {710, new SpectralListItem(ListItemCode.Spectral_d710 )},
                {720, new SpectralListItem(ListItemCode.Spectral_d720 )},
                {730, new SpectralListItem(ListItemCode.Spectral_d730 )},
                {740, new SpectralListItem(ListItemCode.Spectral_d740 )},
            };
        }
    }
}
