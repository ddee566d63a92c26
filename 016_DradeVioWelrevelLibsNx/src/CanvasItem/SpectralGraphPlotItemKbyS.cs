/*
 * Builds two fixed lookup tables that map integer keys from 360 to 740, in steps of 10, to
 * SpectralListItem objects. One table uses the plain KbyS_ list codes and the other uses the
 * KbyS_d codes. The static constructor fills both tables before any member of the class is first
 * used. The two static getters then hand those same tables to callers. Both tables hold the same
 * key set, so a key found in one is found in the other.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class SpectralGraphPlotItemKbyS
    {
        /// <summary>
        /// Holds 39 entries, and each value's list code matches its key, so key 450 holds
        /// ListItemCode.KbyS_450.
        /// </summary>
        private static Dictionary<int, IListItem> _plotItem;
        /// <summary>
        /// Has the same 39 keys as _plotItem, but each value uses the d-prefixed code, so key 450
        /// holds ListItemCode.KbyS_d450.
        /// </summary>
        private static Dictionary<int, IListItem> _diffPlotItem;
        /// <summary>
        /// Returns the shared dictionary itself, so an entry a caller adds or removes is seen by
        /// every later caller. Indexing a key outside the table, such as 365 or 750, throws
        /// KeyNotFoundException, while TryGetValue returns false instead.
        /// </summary>
        public static Dictionary<int, IListItem> GetPlotItem()
        {
            return _plotItem;
        }
        /// <summary>
        /// Sharing and missing-key behaviour are the same as in GetPlotItem, applied to the d-code
        /// table.
        /// </summary>
        public static Dictionary<int, IListItem> GetDiffPlotItem()
        {
            return _diffPlotItem;
        }
        /// <summary>
        /// Does nothing, because all state is static and instances carry no data.
        /// </summary>
        public SpectralGraphPlotItemKbyS()
        {
        }
        /// <summary>
        /// The runtime runs this once, before the first instance or static member access, so
        /// neither getter returns a null table. If it threw, every later use of the type would
        /// throw TypeInitializationException.
        /// </summary>
        static SpectralGraphPlotItemKbyS()
        {
            // The collection initializer calls Add, so a repeated key here would throw
            // ArgumentException during type initialization. Adding a key needs a matching
            // ListItemCode member and a matching entry in _diffPlotItem to keep the key sets
            // equal.
            _plotItem = new Dictionary<int, IListItem>
            {
                { 360, new SpectralListItem(ListItemCode.KbyS_360)},
                { 370, new SpectralListItem(ListItemCode.KbyS_370)},
                { 380, new SpectralListItem(ListItemCode.KbyS_380)},
                { 390, new SpectralListItem(ListItemCode.KbyS_390)},
                { 400, new SpectralListItem(ListItemCode.KbyS_400)},
                { 410, new SpectralListItem(ListItemCode.KbyS_410)},
                { 420, new SpectralListItem(ListItemCode.KbyS_420)},
                { 430, new SpectralListItem(ListItemCode.KbyS_430)},
                { 440, new SpectralListItem(ListItemCode.KbyS_440)},
                { 450, new SpectralListItem(ListItemCode.KbyS_450)},
                { 460, new SpectralListItem(ListItemCode.KbyS_460)},
                { 470, new SpectralListItem(ListItemCode.KbyS_470)},
                { 480, new SpectralListItem(ListItemCode.KbyS_480)},
                { 490, new SpectralListItem(ListItemCode.KbyS_490)},
                { 500, new SpectralListItem(ListItemCode.KbyS_500)},
                { 510, new SpectralListItem(ListItemCode.KbyS_510)},
                { 520, new SpectralListItem(ListItemCode.KbyS_520)},
                { 530, new SpectralListItem(ListItemCode.KbyS_530)},
                { 540, new SpectralListItem(ListItemCode.KbyS_540)},
                { 550, new SpectralListItem(ListItemCode.KbyS_550)},
                { 560, new SpectralListItem(ListItemCode.KbyS_560)},
                { 570, new SpectralListItem(ListItemCode.KbyS_570)},
                { 580, new SpectralListItem(ListItemCode.KbyS_580)},
                { 590, new SpectralListItem(ListItemCode.KbyS_590)},
                { 600, new SpectralListItem(ListItemCode.KbyS_600)},
                { 610, new SpectralListItem(ListItemCode.KbyS_610)},
                { 620, new SpectralListItem(ListItemCode.KbyS_620)},
                { 630, new SpectralListItem(ListItemCode.KbyS_630)},
                { 640, new SpectralListItem(ListItemCode.KbyS_640)},
                { 650, new SpectralListItem(ListItemCode.KbyS_650)},
                { 660, new SpectralListItem(ListItemCode.KbyS_660)},
                { 670, new SpectralListItem(ListItemCode.KbyS_670)},
                { 680, new SpectralListItem(ListItemCode.KbyS_680)},
                { 690, new SpectralListItem(ListItemCode.KbyS_690)},
                { 700, new SpectralListItem(ListItemCode.KbyS_700)},
                { 710, new SpectralListItem(ListItemCode.KbyS_710)},
                { 720, new SpectralListItem(ListItemCode.KbyS_720)},
                { 730, new SpectralListItem(ListItemCode.KbyS_730)},
                { 740, new SpectralListItem(ListItemCode.KbyS_740)},
            };

            // Mirrors _plotItem key for key, from 360 with KbyS_d360 to 740 with KbyS_d740, so one
            // key fetches a paired plain and d-code item.
            _diffPlotItem = new Dictionary<int, IListItem>
            {
                { 360, new SpectralListItem(ListItemCode.KbyS_d360)},
                { 370, new SpectralListItem(ListItemCode.KbyS_d370)},
                { 380, new SpectralListItem(ListItemCode.KbyS_d380)},
                { 390, new SpectralListItem(ListItemCode.KbyS_d390)},
                { 400, new SpectralListItem(ListItemCode.KbyS_d400)},
                { 410, new SpectralListItem(ListItemCode.KbyS_d410)},
                { 420, new SpectralListItem(ListItemCode.KbyS_d420)},
                { 430, new SpectralListItem(ListItemCode.KbyS_d430)},
                { 440, new SpectralListItem(ListItemCode.KbyS_d440)},
                { 450, new SpectralListItem(ListItemCode.KbyS_d450)},
                { 460, new SpectralListItem(ListItemCode.KbyS_d460)},
                { 470, new SpectralListItem(ListItemCode.KbyS_d470)},
                { 480, new SpectralListItem(ListItemCode.KbyS_d480)},
                { 490, new SpectralListItem(ListItemCode.KbyS_d490)},
                { 500, new SpectralListItem(ListItemCode.KbyS_d500)},
                { 510, new SpectralListItem(ListItemCode.KbyS_d510)},
                { 520, new SpectralListItem(ListItemCode.KbyS_d520)},
                { 530, new SpectralListItem(ListItemCode.KbyS_d530)},
                { 540, new SpectralListItem(ListItemCode.KbyS_d540)},
                { 550, new SpectralListItem(ListItemCode.KbyS_d550)},
                { 560, new SpectralListItem(ListItemCode.KbyS_d560)},
                { 570, new SpectralListItem(ListItemCode.KbyS_d570)},
                { 580, new SpectralListItem(ListItemCode.KbyS_d580)},
                { 590, new SpectralListItem(ListItemCode.KbyS_d590)},
                { 600, new SpectralListItem(ListItemCode.KbyS_d600)},
                { 610, new SpectralListItem(ListItemCode.KbyS_d610)},
                { 620, new SpectralListItem(ListItemCode.KbyS_d620)},
                { 630, new SpectralListItem(ListItemCode.KbyS_d630)},
                { 640, new SpectralListItem(ListItemCode.KbyS_d640)},
                { 650, new SpectralListItem(ListItemCode.KbyS_d650)},
                { 660, new SpectralListItem(ListItemCode.KbyS_d660)},
                { 670, new SpectralListItem(ListItemCode.KbyS_d670)},
                { 680, new SpectralListItem(ListItemCode.KbyS_d680)},
                { 690, new SpectralListItem(ListItemCode.KbyS_d690)},
                { 700, new SpectralListItem(ListItemCode.KbyS_d700)},
                { 710, new SpectralListItem(ListItemCode.KbyS_d710)},
                { 720, new SpectralListItem(ListItemCode.KbyS_d720)},
                { 730, new SpectralListItem(ListItemCode.KbyS_d730)},
                { 740, new SpectralListItem(ListItemCode.KbyS_d740)},
            };
        }
    }
}
