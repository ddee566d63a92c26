/*
 * Holds per-group marker styling for chart series and converts it to and from persisted DTOs.
 * MarkerSeriesStyleInfo carries one style, and MarkerSeriesStyleInfoItem pairs it with a
 * GroupTrait. The keyed collections index their items by that GroupTrait, so a style can be looked
 * up per group. Loading goes from a DTO dictionary through a collection's FromDTO, which converts
 * every key and value and adds the pair, and saving goes the other way through ToDTO. MarkerSize
 * maps five size levels to point sizes and builds a combo-box list from the same table.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;
using System.Drawing;
using System;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    /// <summary>
    /// Keyed by each item's GroupTrait, so KeyedCollection.Add throws ArgumentException when an
    /// item's GroupTrait equals the key of an item already present.
    /// </summary>
    public class MarkerLineSeriesStyleInfoCollection : KeyedCollection<GroupTrait, MarkerLineSeriesStyleInfoItem>
    {
        #region KeyedCollection overrides
        protected override GroupTrait GetKeyForItem(MarkerLineSeriesStyleInfoItem markerSeriesStyleInfoItem)
        {
            return markerSeriesStyleInfoItem.GroupTrait;
        }
        #endregion
        #region DTO
        /// <summary>
        /// A null dictionary is treated as unreadable stored data and raises
        /// InvalidReadDataApplicationException, while an empty dictionary yields an empty
        /// collection. If two distinct DTO keys convert to GroupTraits that compare equal, Add
        /// throws partway through the load.
        /// </summary>
        public static MarkerLineSeriesStyleInfoCollection FromDTO(Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO> dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.DtoIsNotPersistMessage, Properties.Resources.DtoIsNotPersistTitle);
            }
            var group = new MarkerLineSeriesStyleInfoCollection();
            foreach (var item in dto)
            {
                group.Add(new MarkerLineSeriesStyleInfoItem(GroupTrait.FromDTO(item.Key), MarkerLineSeriesStyleInfo.FromDTO(item.Value)));
            }

            return group;
        }
        /// <summary>
        /// Pairs the two lists by index, so groupTraits[i] maps to markerLineSeries[i]. The count
        /// comes from groupTraits only: extra style entries are ignored, a shorter style list fails
        /// on indexing, and a repeated trait makes Dictionary.Add throw. Example: traits [A, B] and
        /// styles [s1, s2, s3] give {A: s1, B: s2}.
        /// </summary>
        public static Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO> CreateMarkerStyleInfoDTO(IList<IGroupTraitDTO> groupTraits, IList<IMarkerLineSeriesStyleInfoDTO> markerLineSeries)
        {
            var markerStyleInfoDTO = new Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO>();
            for (var i = 0; i < groupTraits.Count; i++)
            {
                markerStyleInfoDTO.Add(groupTraits[i], markerLineSeries[i]);
            }

            return markerStyleInfoDTO;
        }

        /// <summary>
        /// Clears first so the result holds exactly the source's items. The same item objects are
        /// added rather than copies, so a later edit to an item shows in both collections.
        /// </summary>
        public void CopyFrom(MarkerLineSeriesStyleInfoCollection from)
        {
            Clear();
            foreach (var item in from)
            {
                Add(item);
            }
        }

        /// <summary>
        /// Converts each item's trait and style separately into one entry; the resulting dictionary
        /// is keyed on the new DTO objects, not on the GroupTraits.
        /// </summary>
        public Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO> ToDTO()
        {
            var group = new Dictionary<IGroupTraitDTO, IMarkerLineSeriesStyleInfoDTO>();
            foreach (var item in this)
            {
                group.Add(item.GroupTrait.ToDTO(), item.MarkerSeriesStyleInfo.ToDTO());
            }
            return group;
        }
        #endregion
    }

    /// <summary>
    /// Mutable description of how one series' markers are drawn: marker style, size, display colour
    /// and outer frame colour, visibility, and legend text.
    /// </summary>
    public class MarkerSeriesStyleInfo
    {
        private HtMarkerStyle _markerStyle;
        private double _size;
        private Color _color;
        private Color _outerColor;
        private bool _visible;
        private string _legendString;

        public HtMarkerStyle MarkerStyle
        {
            get { return _markerStyle; }
            set { _markerStyle = value; }
        }
        public double Size
        {
            get { return _size; }
            set { _size = value; }
        }
        public Color Color
        {
            get { return _color; }
            set { _color = value; }
        }
        public Color OuterColor
        {
            get { return _outerColor; }
            set { _outerColor = value; }
        }
        public bool Visible
        {
            get { return _visible; }
            set { _visible = value; }
        }
        public string LegendString
        {
            get { return _legendString; }
            set { _legendString = value; }
        }

        /// <summary>
        /// Constractor
        /// </summary>
        /// <param name="markerStyle">マーカースタイル</param>
        /// <param name="size">マーカーサイズ</param>
        /// <param name="color">表示色</param>
        /// <param name="outerColor">外枠色</param>
        public MarkerSeriesStyleInfo(
            HtMarkerStyle markerStyle,
            double size,
            Color color,
            Color outerColor,
            bool visible,
            string legendString)
        {
            MarkerStyle = markerStyle;
            Size = size;
            Color = color;
            OuterColor = outerColor;
            Visible = visible;
            LegendString = legendString;
        }

        #region DTO
        /// <summary>
        /// Dispatches on dto.Version. Only version 1 is read and any other version throws
        /// NotImplementedException, so a new DTO version needs its own branch here.
        /// </summary>
        public static MarkerSeriesStyleInfo FromDTO(IMarkerSeriesStyleInfoDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.DtoIsNotPersistMessage, Properties.Resources.DtoIsNotPersistTitle);
            }
            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }
        private static MarkerSeriesStyleInfo FromDTO_V1(IMarkerSeriesStyleInfoDTO dto)
        {
            // The Version check alone does not guarantee the concrete type. An object that reports
            // version 1 but is not a MarkerSeriesStyleInfoDTO_V1 is rejected with the wrong-type
            // exception.
            var dto1 = dto as MarkerSeriesStyleInfoDTO_V1;
            if (dto1 == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.DtoWrongTypeMessage, Properties.Resources.DtoWrongTypeTitle);
            }
            return new MarkerSeriesStyleInfo(
                dto1.MarkerStyle,
                dto1.Size,
                dto1.Color,
                dto1.OuterColor,
                dto1.Visible,
                dto1.LegendString);
        }
        /// <summary>
        /// Always writes the V1 DTO, which is the only concrete type FromDTO_V1 accepts.
        /// </summary>
        public IMarkerSeriesStyleInfoDTO ToDTO()
        {
            return new MarkerSeriesStyleInfoDTO_V1(
                MarkerStyle,
                Size,
                Color,
                OuterColor,
                Visible,
                LegendString);
        }
        #endregion
    }

    /// <summary>
    /// Pairs a style with the GroupTrait that MarkerSeriesStyleInfoCollection uses as the item's
    /// key.
    /// </summary>
    public class MarkerSeriesStyleInfoItem
    {
        private GroupTrait _groupTrait;
        private MarkerSeriesStyleInfo _markerSeriesStyleInfo;

        /// <summary>
        /// KeyedCollection is not notified through this setter. If GroupTrait is changed on an item
        /// already in a collection, the collection's lookup stays under the old key.
        /// </summary>
        public GroupTrait GroupTrait
        {
            get { return _groupTrait; }
            set { _groupTrait = value; }
        }
        public MarkerSeriesStyleInfo MarkerSeriesStyleInfo
        {
            get { return _markerSeriesStyleInfo; }
            set { _markerSeriesStyleInfo = value; }
        }

        public MarkerSeriesStyleInfoItem(
            GroupTrait groupTrait,
            MarkerSeriesStyleInfo markerSeriesStyleInfo)
        {
            this.GroupTrait = groupTrait;
            this.MarkerSeriesStyleInfo = markerSeriesStyleInfo;
        }
    }

    /// <summary>
    /// Same keyed structure as the line-series collection, but for MarkerSeriesStyleInfoItem.
    /// Adding a GroupTrait equal to one already present throws.
    /// </summary>
    public class MarkerSeriesStyleInfoCollection : KeyedCollection<GroupTrait, MarkerSeriesStyleInfoItem>
    {
        #region KeyedCollection overrides
        protected override GroupTrait GetKeyForItem(MarkerSeriesStyleInfoItem markerSeriesStyleInfoItem)
        {
            return markerSeriesStyleInfoItem.GroupTrait;
        }
        #endregion
        #region DTO
        /// <summary>
        /// Null input is rejected as unreadable data. Each entry's key and value are converted
        /// separately, so one value with an unsupported Version makes MarkerSeriesStyleInfo.FromDTO
        /// throw and aborts the whole load.
        /// </summary>
        public static MarkerSeriesStyleInfoCollection FromDTO(Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Properties.Resources.DtoIsNotPersistMessage, Properties.Resources.DtoIsNotPersistTitle);
            }
            var group = new MarkerSeriesStyleInfoCollection();
            foreach (var item in dto)
            {
                group.Add(new MarkerSeriesStyleInfoItem(GroupTrait.FromDTO(item.Key), MarkerSeriesStyleInfo.FromDTO(item.Value)));
            }

            return group;
        }
        /// <summary>
        /// Zips the two lists by index, taking the length from groupTraits. The style list must be
        /// at least that long, and the traits must be distinct dictionary keys.
        /// </summary>
        public static Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> CreateMarkerStyleInfoDTO(IList<IGroupTraitDTO> groupTraits, IList<IMarkerSeriesStyleInfoDTO> markerLineSeries)
        {
            var markerStyleInfoDTO = new Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO>();
            for (var i = 0; i < groupTraits.Count; i++)
            {
                markerStyleInfoDTO.Add(groupTraits[i], markerLineSeries[i]);
            }

            return markerStyleInfoDTO;
        }

        /// <summary>
        /// Replaces the contents with the source's items; the item objects are shared, not cloned.
        /// </summary>
        public void CopyFrom(MarkerSeriesStyleInfoCollection from)
        {
            Clear();
            foreach (var item in from)
            {
                Add(item);
            }
        }

        public Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO> ToDTO()
        {
            var group = new Dictionary<IGroupTraitDTO, IMarkerSeriesStyleInfoDTO>();
            foreach (var item in this)
            {
                group.Add(item.GroupTrait.ToDTO(), item.MarkerSeriesStyleInfo.ToDTO());
            }
            return group;
        }
        #endregion
    }

    /// <summary>
    /// Fixed table of the five selectable marker size levels and the point size each one stands
    /// for.
    /// </summary>
    public class MarkerSize
    {
        public class MarkerSizeData
        {
            private readonly MarkerSizeEnum _id;
            private readonly double _markerSize;
            private readonly string _dispString;

            /// <summary>
            /// DispString is the level's integer value as text; for example, Size3 gives "3".
            /// </summary>
            public MarkerSizeData(MarkerSizeEnum id, double markerSize)
            {
                _id = id;
                _markerSize = markerSize;
                _dispString = ((int)id).ToString();
            }

            public MarkerSizeEnum Id { get { return _id; } }
            public double MarkerSize { get { return _markerSize; } }
            public string DispString { get { return _dispString; } }
        }

        /// <summary>
        /// The values start at 1, and the tables below rely on (int)level - 1 being the list index.
        /// </summary>
        public enum MarkerSizeEnum
        { 
            Size1 = 1,
            Size2 = 2,
            Size3 = 3,
            Size4 = 4,
            Size5 = 5
        }

        /// <summary>
        /// Entries must stay in enum order, from Size1 at index 0 (size 6) to Size5 at index 4
        /// (size 10). For example, Size3 → index 2 → 8.
        /// </summary>
        public static readonly IList<MarkerSizeData> MarkerSizeConvertList = new List<MarkerSizeData>()
        {
            new MarkerSizeData(MarkerSizeEnum.Size1, 6),
            new MarkerSizeData(MarkerSizeEnum.Size2, 7),
            new MarkerSizeData(MarkerSizeEnum.Size3, 8),
            new MarkerSizeData(MarkerSizeEnum.Size4, 9),
            new MarkerSizeData(MarkerSizeEnum.Size5, 10)
        };

        /// <summary>
        /// Must stay after MarkerSizeConvertList, because static field initializers run in textual
        /// order and would otherwise index a list that is still null. Each combo item shows the
        /// level number and carries the matching data.
        /// </summary>
        public static readonly ObservableCollection<WelrevelComboBoxItem<MarkerSizeData>> MarkerSizeComboBoxList = new ObservableCollection<WelrevelComboBoxItem<MarkerSizeData>>
        {
            new WelrevelComboBoxItem<MarkerSizeData>(MarkerSizeConvertList[(int)MarkerSizeEnum.Size1 - 1], MarkerSizeConvertList[(int)MarkerSizeEnum.Size1 - 1].DispString),
            new WelrevelComboBoxItem<MarkerSizeData>(MarkerSizeConvertList[(int)MarkerSizeEnum.Size2 - 1], MarkerSizeConvertList[(int)MarkerSizeEnum.Size2 - 1].DispString),
            new WelrevelComboBoxItem<MarkerSizeData>(MarkerSizeConvertList[(int)MarkerSizeEnum.Size3 - 1], MarkerSizeConvertList[(int)MarkerSizeEnum.Size3 - 1].DispString),
            new WelrevelComboBoxItem<MarkerSizeData>(MarkerSizeConvertList[(int)MarkerSizeEnum.Size4 - 1], MarkerSizeConvertList[(int)MarkerSizeEnum.Size4 - 1].DispString),
            new WelrevelComboBoxItem<MarkerSizeData>(MarkerSizeConvertList[(int)MarkerSizeEnum.Size5 - 1], MarkerSizeConvertList[(int)MarkerSizeEnum.Size5 - 1].DispString),
        };

        /// <summary>
        /// Finds the level whose size equals the value exactly; for example, 9.0 gives Size4. Any
        /// unlisted value, such as 8.5 or 0, falls back to Size3 (size 8), so the result is never
        /// null.
        /// </summary>
        public static MarkerSizeData ConvertDoubleToMarkerSizeData(double markerSize)
        {
            var data = MarkerSizeConvertList.Where(tuple => tuple.MarkerSize == markerSize).FirstOrDefault();
            if (data == null)
            {
                return MarkerSizeConvertList[(int)MarkerSizeEnum.Size3 - 1];
            }
            return data;
        }
    }
}
