/*
 * Holds two fixed lookup tables of absorbance list items keyed by an int, one for plain values and
 * one for difference values, and hands them out through two static getters. Both tables are built
 * once by static field initializers when the class is first used. Each getter returns the same
 * shared dictionary every time rather than a copy. SpectralGraphPlotItem reaches these getters
 * when asked for Type_t.Absorbance, and because the two tables use identical keys, a key taken
 * from one finds the matching item in the other.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class SpectralGraphPlotItemAbs
    {
        /// <summary>
        /// Keys run from 360 to 740 in steps of 10, 39 entries, and each key equals the numeric
        /// suffix of its ListItemCode; for example, key 450 holds Absorbance_450. An entry whose
        /// key is already present makes Add throw during static initialization, which surfaces as
        /// TypeInitializationException on first use of the class. Dictionary does not define its
        /// enumeration order, so a caller drawing points from left to right should sort the keys.
        /// </summary>
        private static Dictionary<int, IListItem> _plotItem = new Dictionary<int, IListItem>
        {
            { 360, new SpectralListItem(ListItemCode.Absorbance_360) },
            { 370, new SpectralListItem(ListItemCode.Absorbance_370) },
            { 380, new SpectralListItem(ListItemCode.Absorbance_380) },
            { 390, new SpectralListItem(ListItemCode.Absorbance_390) },
            { 400, new SpectralListItem(ListItemCode.Absorbance_400) },
            { 410, new SpectralListItem(ListItemCode.Absorbance_410) },
            { 420, new SpectralListItem(ListItemCode.Absorbance_420) },
            { 430, new SpectralListItem(ListItemCode.Absorbance_430) },
            { 440, new SpectralListItem(ListItemCode.Absorbance_440) },
            { 450, new SpectralListItem(ListItemCode.Absorbance_450) },
            { 460, new SpectralListItem(ListItemCode.Absorbance_460) },
            { 470, new SpectralListItem(ListItemCode.Absorbance_470) },
            { 480, new SpectralListItem(ListItemCode.Absorbance_480) },
            { 490, new SpectralListItem(ListItemCode.Absorbance_490) },
            { 500, new SpectralListItem(ListItemCode.Absorbance_500) },
            { 510, new SpectralListItem(ListItemCode.Absorbance_510) },
            { 520, new SpectralListItem(ListItemCode.Absorbance_520) },
            { 530, new SpectralListItem(ListItemCode.Absorbance_530) },
            { 540, new SpectralListItem(ListItemCode.Absorbance_540) },
            { 550, new SpectralListItem(ListItemCode.Absorbance_550) },
            { 560, new SpectralListItem(ListItemCode.Absorbance_560) },
            { 570, new SpectralListItem(ListItemCode.Absorbance_570) },
            { 580, new SpectralListItem(ListItemCode.Absorbance_580) },
            { 590, new SpectralListItem(ListItemCode.Absorbance_590) },
            { 600, new SpectralListItem(ListItemCode.Absorbance_600) },
            { 610, new SpectralListItem(ListItemCode.Absorbance_610) },
            { 620, new SpectralListItem(ListItemCode.Absorbance_620) },
            { 630, new SpectralListItem(ListItemCode.Absorbance_630) },
            { 640, new SpectralListItem(ListItemCode.Absorbance_640) },
            { 650, new SpectralListItem(ListItemCode.Absorbance_650) },
            { 660, new SpectralListItem(ListItemCode.Absorbance_660) },
            { 670, new SpectralListItem(ListItemCode.Absorbance_670) },
            { 680, new SpectralListItem(ListItemCode.Absorbance_680) },
            { 690, new SpectralListItem(ListItemCode.Absorbance_690) },
            { 700, new SpectralListItem(ListItemCode.Absorbance_700) },
            { 710, new SpectralListItem(ListItemCode.Absorbance_710) },
            { 720, new SpectralListItem(ListItemCode.Absorbance_720) },
            { 730, new SpectralListItem(ListItemCode.Absorbance_730) },
            { 740, new SpectralListItem(ListItemCode.Absorbance_740) }
        };
        
        /// <summary>
        /// Mirrors _plotItem key for key with the d-prefixed codes; for example, key 450 holds
        /// Absorbance_d450. When adding or removing a key, change both tables together so that a
        /// key from one table still finds its item in the other.
        /// </summary>
        private static Dictionary<int, IListItem> _diffPlotItem = new Dictionary<int, IListItem>
        {
            { 360, new SpectralListItem(ListItemCode.Absorbance_d360) },
            { 370, new SpectralListItem(ListItemCode.Absorbance_d370) },
            { 380, new SpectralListItem(ListItemCode.Absorbance_d380) },
            { 390, new SpectralListItem(ListItemCode.Absorbance_d390) },
            { 400, new SpectralListItem(ListItemCode.Absorbance_d400) },
            { 410, new SpectralListItem(ListItemCode.Absorbance_d410) },
            { 420, new SpectralListItem(ListItemCode.Absorbance_d420) },
            { 430, new SpectralListItem(ListItemCode.Absorbance_d430) },
            { 440, new SpectralListItem(ListItemCode.Absorbance_d440) },
            { 450, new SpectralListItem(ListItemCode.Absorbance_d450) },
            { 460, new SpectralListItem(ListItemCode.Absorbance_d460) },
            { 470, new SpectralListItem(ListItemCode.Absorbance_d470) },
            { 480, new SpectralListItem(ListItemCode.Absorbance_d480) },
            { 490, new SpectralListItem(ListItemCode.Absorbance_d490) },
            { 500, new SpectralListItem(ListItemCode.Absorbance_d500) },
            { 510, new SpectralListItem(ListItemCode.Absorbance_d510) },
            { 520, new SpectralListItem(ListItemCode.Absorbance_d520) },
            { 530, new SpectralListItem(ListItemCode.Absorbance_d530) },
            { 540, new SpectralListItem(ListItemCode.Absorbance_d540) },
            { 550, new SpectralListItem(ListItemCode.Absorbance_d550) },
            { 560, new SpectralListItem(ListItemCode.Absorbance_d560) },
            { 570, new SpectralListItem(ListItemCode.Absorbance_d570) },
            { 580, new SpectralListItem(ListItemCode.Absorbance_d580) },
            { 590, new SpectralListItem(ListItemCode.Absorbance_d590) },
            { 600, new SpectralListItem(ListItemCode.Absorbance_d600) },
            { 610, new SpectralListItem(ListItemCode.Absorbance_d610) },
            { 620, new SpectralListItem(ListItemCode.Absorbance_d620) },
            { 630, new SpectralListItem(ListItemCode.Absorbance_d630) },
            { 640, new SpectralListItem(ListItemCode.Absorbance_d640) },
            { 650, new SpectralListItem(ListItemCode.Absorbance_d650) },
            { 660, new SpectralListItem(ListItemCode.Absorbance_d660) },
            { 670, new SpectralListItem(ListItemCode.Absorbance_d670) },
            { 680, new SpectralListItem(ListItemCode.Absorbance_d680) },
            { 690, new SpectralListItem(ListItemCode.Absorbance_d690) },
            { 700, new SpectralListItem(ListItemCode.Absorbance_d700) },
            { 710, new SpectralListItem(ListItemCode.Absorbance_d710) },
            { 720, new SpectralListItem(ListItemCode.Absorbance_d720) },
            { 730, new SpectralListItem(ListItemCode.Absorbance_d730) },
            { 740, new SpectralListItem(ListItemCode.Absorbance_d740) }
        };

        /// <summary>
        /// Returns the shared table itself, so adding, removing or replacing entries through the
        /// result changes what every later caller gets, including
        /// SpectralGraphPlotItem.GetPlotItem; the SpectralListItem objects inside are shared too.
        /// </summary>
        public static Dictionary<int, IListItem> GetPlotItem()
        {
            return _plotItem;
        }
        
        /// <summary>
        /// The same sharing as in GetPlotItem applies here, and the result keeps the same keys as
        /// the plain table unless a caller has changed one of them.
        /// </summary>
        public static Dictionary<int, IListItem> GetDiffPlotItem()
        {
            return _diffPlotItem;
        }
    }
}
