using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.QC;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Holds the absorbance plot items, one per 10 nm step from 360 to 740 nm inclusive, which
    /// gives 39 entries in each table. The key is the wavelength in nanometres and the value is the
    /// list item whose code carries the same wavelength in its name.
    /// </summary>
    public class SpectralGraphPlotItemAbs
    {
        /// <summary>
        /// Built once at type initialisation and shared by all callers. Keys must stay unique,
        /// because a duplicate key in a collection initializer throws when the type initialises, so
        /// the class becomes unusable. Adding a wavelength here also needs the matching entry in
        /// the difference table below.
        /// </summary>
        private static Dictionary<int, IListItem> _plotItem = new Dictionary<int, IListItem>
        {
            { 360, new SpectralListItem(ListItemCode.Specterlist1Status0360) },
            { 370, new SpectralListItem(ListItemCode.Specterlist1Status0370) },
            { 380, new SpectralListItem(ListItemCode.Specterlist1Status0380) },
            { 390, new SpectralListItem(ListItemCode.Specterlist1Status0390) },
            { 400, new SpectralListItem(ListItemCode.Specterlist1Status0400) },
            { 410, new SpectralListItem(ListItemCode.Specterlist1Status0410) },
            { 420, new SpectralListItem(ListItemCode.Specterlist1Status0420) },
            { 430, new SpectralListItem(ListItemCode.Specterlist1Status0430) },
            { 440, new SpectralListItem(ListItemCode.Specterlist1Status0440) },
            { 450, new SpectralListItem(ListItemCode.Specterlist1Status0450) },
            { 460, new SpectralListItem(ListItemCode.Specterlist1Status0460) },
            { 470, new SpectralListItem(ListItemCode.Specterlist1Status0470) },
            { 480, new SpectralListItem(ListItemCode.Specterlist1Status0480) },
            { 490, new SpectralListItem(ListItemCode.Specterlist1Status0490) },
            { 500, new SpectralListItem(ListItemCode.Specterlist1Status0500) },
            { 510, new SpectralListItem(ListItemCode.Specterlist1Status0510) },
            { 520, new SpectralListItem(ListItemCode.Specterlist1Status0520) },
            { 530, new SpectralListItem(ListItemCode.Specterlist1Status0530) },
            { 540, new SpectralListItem(ListItemCode.Specterlist1Status0540) },
            { 550, new SpectralListItem(ListItemCode.Specterlist1Status0550) },
            { 560, new SpectralListItem(ListItemCode.Specterlist1Status0560) },
            { 570, new SpectralListItem(ListItemCode.Specterlist1Status0570) },
            { 580, new SpectralListItem(ListItemCode.Specterlist1Status0580) },
            { 590, new SpectralListItem(ListItemCode.Specterlist1Status0590) },
            { 600, new SpectralListItem(ListItemCode.Specterlist1Status0600) },
            { 610, new SpectralListItem(ListItemCode.Specterlist1Status0610) },
            { 620, new SpectralListItem(ListItemCode.Specterlist1Status0620) },
            { 630, new SpectralListItem(ListItemCode.Specterlist1Status0630) },
            { 640, new SpectralListItem(ListItemCode.Specterlist1Status0640) },
            { 650, new SpectralListItem(ListItemCode.Specterlist1Status0650) },
            { 660, new SpectralListItem(ListItemCode.Specterlist1Status0660) },
            { 670, new SpectralListItem(ListItemCode.Specterlist1Status0670) },
            { 680, new SpectralListItem(ListItemCode.Specterlist1Status0680) },
            { 690, new SpectralListItem(ListItemCode.Specterlist1Status0690) },
            { 700, new SpectralListItem(ListItemCode.Specterlist1Status0700) },
            { 710, new SpectralListItem(ListItemCode.Specterlist1Status0710) },
            { 720, new SpectralListItem(ListItemCode.Specterlist1Status0720) },
            { 730, new SpectralListItem(ListItemCode.Specterlist1Status0730) },
            { 740, new SpectralListItem(ListItemCode.Specterlist1Status0740) }
        };
        
        /// <summary>
        /// Mirrors the measured table key for key, using the difference-from-target codes. Both
        /// tables need the same wavelengths so that the measured graph and the difference graph
        /// plot the same points. For example, 550 maps to the Status0550 code in one table and to
        /// the DiffStatus0550 code in the other.
        /// </summary>
        private static Dictionary<int, IListItem> _diffPlotItem = new Dictionary<int, IListItem>
        {
            { 360, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0360) },
            { 370, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0370) },
            { 380, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0380) },
            { 390, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0390) },
            { 400, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0400) },
            { 410, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0410) },
            { 420, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0420) },
            { 430, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0430) },
            { 440, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0440) },
            { 450, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0450) },
            { 460, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0460) },
            { 470, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0470) },
            { 480, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0480) },
            { 490, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0490) },
            { 500, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0500) },
            { 510, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0510) },
            { 520, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0520) },
            { 530, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0530) },
            { 540, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0540) },
            { 550, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0550) },
            { 560, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0560) },
            { 570, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0570) },
            { 580, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0580) },
            { 590, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0590) },
            { 600, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0600) },
            { 610, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0610) },
            { 620, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0620) },
            { 630, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0630) },
            { 640, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0640) },
            { 650, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0650) },
            { 660, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0660) },
            { 670, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0670) },
            { 680, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0680) },
            { 690, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0690) },
            { 700, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0700) },
            { 710, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0710) },
            { 720, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0720) },
            { 730, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0730) },
            { 740, new SpectralListItem(ListItemCode.DiffSpecterlist1Status0740) }
        };

        /// <summary>
        /// Hands out the shared static dictionary itself, so edits by a caller persist for the life
        /// of the process.
        /// </summary>
        public static Dictionary<int, IListItem> GetPlotItem()
        {
            return _plotItem;
        }
        
        /// <summary>
        /// Returns the shared difference table. A caller should copy it before changing it, since
        /// the same table is returned on every call.
        /// </summary>
        public static Dictionary<int, IListItem> GetDiffPlotItem()
        {
            return _diffPlotItem;
        }
    }
}
