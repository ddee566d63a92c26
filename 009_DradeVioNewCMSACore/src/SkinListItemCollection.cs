/*
 * Holds the three column sets for the skin list screen: a fixed primary set, the optional set a
 * user can choose from, and the active set the user picked, which raises a change notification
 * when replaced. GetAllActiveSkinList merges the primary and active sets into the final column
 * order and applies an observation condition to them. Only the active set is persisted; the fixed
 * and optional sets are rebuilt by every constructor. Two DTO versions are read, but ToDTO always
 * writes version 2.
 */
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.NewCMSA.Core.DTO;
using DradeVio.NewCMSA.Core.Helper;
using Prism.Mvvm;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.NewCMSA.Core
{
    public class SkinListItemCollection : BindableBase
    {
        /// <summary>
        /// Starts with the default active columns: comment, creator, measurement date and tag.
        /// </summary>
        public SkinListItemCollection() : this(GetDefaultActiveSkinList())
        { }

        private IEnumerable<SkinListItem> _activeSkinList = new List<SkinListItem>();
        /// <summary>
        /// IDs of active columns that GetAllActiveSkinList places directly after the observation
        /// condition column instead of at the end.
        /// </summary>
        private readonly List<int> _newCustomListItemID = new List<int>() { (int)ListItemCode.DataComment, (int)ListItemCode.CreatedBy, (int)ListItemCode.MeasurementDate, (int)ListItemCode.DataTag };

        public SkinListItemCollection(IEnumerable<SkinListItem> activeSkinList)
        { 
            // The active list is stored as given, without checking it against the optional list.
            ActiveColumnSkinList = activeSkinList;
            LoadFixedSkinList();
            LoadOptionalSkinList();
        }

        public IReadOnlyCollection<SkinListItem> PrimarySkinList { get; private set; }
        public IReadOnlyCollection<SkinListItem> OptionalSkinList { get; private set; }
        public IEnumerable<SkinListItem> ActiveColumnSkinList { get => _activeSkinList; set => SetProperty(ref _activeSkinList, value); }

        public static SkinListItemCollection FromDTO(ISkinListItemCollectionDTO dto)
        {
            switch (dto.Version)
            {
                case 1: return FromDTO_V1(dto);
                case 2: return FromDTO_V2(dto);
            }
            throw new System.NotSupportedException();
        }

        public ISkinListItemCollectionDTO ToDTO()
        {
            /* Save ActiveSkinList to DTO */
            return new SkinListItemCollectionDTO_V2(_activeSkinList.Select(x => x.ToDTO()));
        }

        /// <summary>
        /// Version 1 data is loaded on top of the default active columns: the four defaults come
        /// first and every stored item is appended after them, even if it has the same ID as a
        /// default.
        /// </summary>
        private static SkinListItemCollection FromDTO_V1(ISkinListItemCollectionDTO dto)
        {
            /* Generate default Skin list */
            if (dto is SkinListItemCollectionDTO_V1 dtoV1)
            {
                var defaultActiveSkinList = GetDefaultActiveSkinList();

                foreach (var skinListItemDto in dtoV1.ActiveSkinListItems)
                {
                    defaultActiveSkinList.Add(SkinListItem.FromDTO(skinListItemDto));
                }
                return new SkinListItemCollection(defaultActiveSkinList);
            }
            throw new System.NotSupportedException();
        }

        /// <summary>
        /// Version 2 data holds the complete active list, so it is used as is with no defaults
        /// added; an empty stored list gives no active columns.
        /// </summary>
        private static SkinListItemCollection FromDTO_V2(ISkinListItemCollectionDTO dto)
        {
            if (dto is SkinListItemCollectionDTO_V2 dtoV2)
            {
                var activeSkinList = new List<SkinListItem>();
                foreach (var skinListItemDto in dtoV2.ActiveSkinListItems)
                {
                    activeSkinList.Add(SkinListItem.FromDTO(skinListItemDto));
                }
                return new SkinListItemCollection(activeSkinList);
            }
            throw new System.NotSupportedException();
        }


        /// <summary>
        /// Gets the actual set of skin lists displayed on the Skin List screen with observation condition applied.
        /// </summary>
        /// <param name="condition">Observation condition to be applied</param>
        public IEnumerable<SkinListItem> GetAllActiveSkinList(ObservationConditionItem condition)
        {
            var activeSet = new List<SkinListItem>();
            // Primary columns keep their fixed order; right after the observation condition
            // column, the active items whose IDs are in _newCustomListItemID are inserted in their
            // active-list order.
            foreach (var item in PrimarySkinList)
            {
                activeSet.Add(item);

                if (item.ID == (int)ListItemCode.ColorObservationCondition)
                {
                    foreach (var activeItem in _activeSkinList)
                    {
                        if (_newCustomListItemID.Contains(activeItem.ID))
                        {
                            activeSet.Add(activeItem);
                        }
                    }
                }
            }
            // All other active items follow at the end. Example: with active items DataTag,
            // Delta_E00, DataComment, the result is ObservationCondition, DataTag, DataComment,
            // Hue, Value, Chroma, L, a, b, Delta_E00.
            foreach (var item in _activeSkinList)
            {
                if (!_newCustomListItemID.Contains(item.ID))
                {
                    activeSet.Add(item);
                }
            }

            //Apply observation conditions
            var afterCondition = new List<SkinListItem>();
            // The helper receives a copy of the merged list and returns the converted items
            // through the out parameter, which replaces the empty list created above.
            ListItemCreateHelper.ApplyObservationConditionToListItems(activeSet.ToList(), condition, out afterCondition);
            return afterCondition;
        }


        /// <summary>
        /// The custom columns are inserted after whichever entry has the observation condition ID,
        /// so removing that entry here would drop them from the merged list entirely, since the
        /// later loop skips them.
        /// </summary>
        private void LoadFixedSkinList()
        {
            PrimarySkinList = new List<SkinListItem>
            {
                // The light source column is the observation condition column.
                new SkinListItem(ListItemFactory.Create(ListItemCode.ColorObservationCondition)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Hue)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Value)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Chroma)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Lab_L)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Lab_a)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Lab_b))
            };
        }

        private void LoadOptionalSkinList()
        {
            OptionalSkinList = new List<SkinListItem>
            {
                new SkinListItem(ListItemFactory.Create(ListItemCode.DataComment)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.CreatedBy)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.MeasurementDate)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.DataTag)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Diff_LCh_C)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Diff_LCh_h)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.Delta_E00)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.ITA_Category)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.ColorObservationCondition)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.MeasurementArea)),
            };
        }

        /// <summary>
        /// Returns a new mutable list on each call, so FromDTO_V1 can append to it without touching
        /// any other collection's list.
        /// </summary>
        private static List<SkinListItem> GetDefaultActiveSkinList()
        {
            return new List<SkinListItem>
            {
                new SkinListItem(ListItemFactory.Create(ListItemCode.DataComment)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.CreatedBy)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.MeasurementDate)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.DataTag))
            };
        }


    }
}
