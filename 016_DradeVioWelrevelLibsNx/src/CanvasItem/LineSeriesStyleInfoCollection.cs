/*
 * Holds line series styles keyed by GroupTrait, so each group has at most one entry, and converts
 * them to and from a dictionary of DTOs. FromDTO and ToDTO convert each key and value through
 * their own FromDTO and ToDTO. CreateLineStyleInfoDTO builds that dictionary from two parallel
 * lists.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem
{
    public class LineSeriesStyleInfoCollection : KeyedCollection<GroupTrait, LineSeriesStyleInfoItem>
    {

        public static LineSeriesStyleInfoCollection FromDTO(Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("", "");
            }

            var list = new LineSeriesStyleInfoCollection();

            foreach (KeyValuePair<IGroupTraitDTO, ILineSeriesStyleInfoDTO> pair in dto)
            {
                // If a second pair's key converts to a GroupTrait equal to one already added, Add
                // throws ArgumentException, because KeyedCollection rejects duplicate keys.
                list.Add(new LineSeriesStyleInfoItem(GroupTrait.FromDTO(pair.Key), LineSeriesStyleInfo.FromDTO(pair.Value)));
            }

            return list;
        }

        public static Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> CreateLineStyleInfoDTO(
            IList<IGroupTraitDTO> groupTraits,
            IList<ILineSeriesStyleInfoDTO> lineSeriesStyles)
        {
            var dic = new Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO>();

            // Pairs entries by index, so groupTraits[i] goes with lineSeriesStyles[i]. A shorter
            // lineSeriesStyles list throws ArgumentOutOfRangeException, and extra styles are
            // ignored. A repeated group trait key throws from Dictionary.Add.
            for (int i = 0; i < groupTraits.Count; i++)
            {
                dic.Add(groupTraits[i], lineSeriesStyles[i]);
            }

            return dic;
        }


        public void CopyFrom(LineSeriesStyleInfoCollection from)
        {
            this.Clear();

            // Adds the same item objects, not copies, so later edits to an item's style show in
            // both collections.
            foreach (var lineSeriesStyleInfoItem in from)
            {
                this.Add(lineSeriesStyleInfoItem);
            }
        }


        protected override GroupTrait GetKeyForItem(LineSeriesStyleInfoItem lineSeriesStyleInfoItem)
        {
            return lineSeriesStyleInfoItem.GroupTrait;
        }

        public Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> ToDTO()
        {
            Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO> dic = new Dictionary<IGroupTraitDTO, ILineSeriesStyleInfoDTO>();

            foreach (var group in this)
            {
                dic.Add(group.GroupTrait.ToDTO(), group.LineSeriesStyleInfo.ToDTO());
            }


            return dic;
        }


    }
}
