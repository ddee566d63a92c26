using DradeVio.Welrevel.Libs.Core.QC;
using System.Collections.Generic;
namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Static lookup tables that map a wavelength in nanometres to the list entry for that
    /// wavelength's plotted value. Both tables are built once, by the static constructor, before
    /// the first use of this type.
    /// </summary>
    public class SpectralGraphPlotItemKbyS
    {
        private static Dictionary<int, IListItem> _plotItem;
        private static Dictionary<int, IListItem> _diffPlotItem;
        /// <summary>
        /// This returns the shared dictionary itself, so every caller sees one instance, and any
        /// change a caller makes is seen by all others. Looking up a key that is not a multiple of
        /// 10, or that falls outside 360..740, throws KeyNotFoundException with the indexer.
        /// TryGetValue reports a miss instead.
        /// </summary>
        public static Dictionary<int, IListItem> GetPlotItem()
        {
            return _plotItem;
        }
        /// <summary>
        /// Same sharing and key rules as GetPlotItem, but for the difference table.
        /// </summary>
        public static Dictionary<int, IListItem> GetDiffPlotItem()
        {
            return _diffPlotItem;
        }
        /// <summary>
        /// Instances hold no state. The tables are static and are reached only through the static
        /// getters.
        /// </summary>
        public SpectralGraphPlotItemKbyS()
        {
        }
        static SpectralGraphPlotItemKbyS()
        {
            // Keys run from 360 to 740 in 10 nm steps, which gives 39 entries. The codes run _800
            // to _838 in the same order, so code = 800 + (wavelength - 360) / 10. For example, 550
            // nm gives 800 + 19 = _819. Adding a wavelength means adding its code at the matching
            // offset in both tables.
            _plotItem = new Dictionary<int, IListItem>
            {
                { 360, new SpectralListItem(ListItemCode._800)},
                { 370, new SpectralListItem(ListItemCode._801)},
                { 380, new SpectralListItem(ListItemCode._802)},
                { 390, new SpectralListItem(ListItemCode._803)},
                { 400, new SpectralListItem(ListItemCode._804)},
                { 410, new SpectralListItem(ListItemCode._805)},
                { 420, new SpectralListItem(ListItemCode._806)},
                { 430, new SpectralListItem(ListItemCode._807)},
                { 440, new SpectralListItem(ListItemCode._808)},
                { 450, new SpectralListItem(ListItemCode._809)},
                { 460, new SpectralListItem(ListItemCode._810)},
                { 470, new SpectralListItem(ListItemCode._811)},
                { 480, new SpectralListItem(ListItemCode._812)},
                { 490, new SpectralListItem(ListItemCode._813)},
                { 500, new SpectralListItem(ListItemCode._814)},
                { 510, new SpectralListItem(ListItemCode._815)},
                { 520, new SpectralListItem(ListItemCode._816)},
                { 530, new SpectralListItem(ListItemCode._817)},
                { 540, new SpectralListItem(ListItemCode._818)},
                { 550, new SpectralListItem(ListItemCode._819)},
                { 560, new SpectralListItem(ListItemCode._820)},
                { 570, new SpectralListItem(ListItemCode._821)},
                { 580, new SpectralListItem(ListItemCode._822)},
                { 590, new SpectralListItem(ListItemCode._823)},
                { 600, new SpectralListItem(ListItemCode._824)},
                { 610, new SpectralListItem(ListItemCode._825)},
                { 620, new SpectralListItem(ListItemCode._826)},
                { 630, new SpectralListItem(ListItemCode._827)},
                { 640, new SpectralListItem(ListItemCode._828)},
                { 650, new SpectralListItem(ListItemCode._829)},
                { 660, new SpectralListItem(ListItemCode._830)},
                { 670, new SpectralListItem(ListItemCode._831)},
                { 680, new SpectralListItem(ListItemCode._832)},
                { 690, new SpectralListItem(ListItemCode._833)},
                { 700, new SpectralListItem(ListItemCode._834)},
                { 710, new SpectralListItem(ListItemCode._835)},
                { 720, new SpectralListItem(ListItemCode._836)},
                { 730, new SpectralListItem(ListItemCode._837)},
                { 740, new SpectralListItem(ListItemCode._838)},
            };

            // The keys here are the same as in _plotItem, and each S-prefixed code keeps the same
            // offset as its unprefixed partner, so 550 nm maps to _S819. Keeping both tables on
            // the same key set lets a caller use one wavelength to look up both.
            _diffPlotItem = new Dictionary<int, IListItem>
            {
                { 360, new SpectralListItem(ListItemCode._S800)},
                { 370, new SpectralListItem(ListItemCode._S801)},
                { 380, new SpectralListItem(ListItemCode._S802)},
                { 390, new SpectralListItem(ListItemCode._S803)},
                { 400, new SpectralListItem(ListItemCode._S804)},
                { 410, new SpectralListItem(ListItemCode._S805)},
                { 420, new SpectralListItem(ListItemCode._S806)},
                { 430, new SpectralListItem(ListItemCode._S807)},
                { 440, new SpectralListItem(ListItemCode._S808)},
                { 450, new SpectralListItem(ListItemCode._S809)},
                { 460, new SpectralListItem(ListItemCode._S810)},
                { 470, new SpectralListItem(ListItemCode._S811)},
                { 480, new SpectralListItem(ListItemCode._S812)},
                { 490, new SpectralListItem(ListItemCode._S813)},
                { 500, new SpectralListItem(ListItemCode._S814)},
                { 510, new SpectralListItem(ListItemCode._S815)},
                { 520, new SpectralListItem(ListItemCode._S816)},
                { 530, new SpectralListItem(ListItemCode._S817)},
                { 540, new SpectralListItem(ListItemCode._S818)},
                { 550, new SpectralListItem(ListItemCode._S819)},
                { 560, new SpectralListItem(ListItemCode._S820)},
                { 570, new SpectralListItem(ListItemCode._S821)},
                { 580, new SpectralListItem(ListItemCode._S822)},
                { 590, new SpectralListItem(ListItemCode._S823)},
                { 600, new SpectralListItem(ListItemCode._S824)},
                { 610, new SpectralListItem(ListItemCode._S825)},
                { 620, new SpectralListItem(ListItemCode._S826)},
                { 630, new SpectralListItem(ListItemCode._S827)},
                { 640, new SpectralListItem(ListItemCode._S828)},
                { 650, new SpectralListItem(ListItemCode._S829)},
                { 660, new SpectralListItem(ListItemCode._S830)},
                { 670, new SpectralListItem(ListItemCode._S831)},
                { 680, new SpectralListItem(ListItemCode._S832)},
                { 690, new SpectralListItem(ListItemCode._S833)},
                { 700, new SpectralListItem(ListItemCode._S834)},
                { 710, new SpectralListItem(ListItemCode._S835)},
                { 720, new SpectralListItem(ListItemCode._S836)},
                { 730, new SpectralListItem(ListItemCode._S837)},
                { 740, new SpectralListItem(ListItemCode._S838)},
            };
        }
    }
}
