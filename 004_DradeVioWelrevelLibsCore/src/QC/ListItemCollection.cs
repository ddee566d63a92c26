/*
 * Holds an ordered, editable list of list items and keeps a bounded history of recently used
 * items, with filters deciding which items that history may hold. ListItemCollection is built from
 * a versioned DTO or from items, edited by code or by item, refreshed in place from user-defined
 * records, user equations and user illuminants, and written back as a version 1 DTO.
 * UpdateBatchObservationSetting first collapses items with repeated codes, then copies one
 * observation condition onto the eligible color items, skipping codes listed in
 * IsObservationConditionFixedItem. ListItemHistory puts newly added items in front of earlier ones
 * and trims the result through its IListItemHistoryFilter, whose Available and MaxNum come from
 * one of three filter classes.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Color;
using DradeVio.Welrevel.Libs.Core.Factory;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    #region ListItemCollection

    /// <summary>
    /// Ordered collection of list items.
    /// </summary>
    public class ListItemCollection
    {
        #region public static methods

        /// <summary>
        /// Creates a collection from a DTO.
        /// </summary>
        /// <param name="dto">DTO to convert.</param>
        /// <param name="userDef">User defined information used by the items.</param>
        /// <returns>New collection converted from the DTO.</returns>
        /// <exception cref="InvalidReadDataApplicationException">dto&#xA0;is&#xA0;null.</exception>
        public static ListItemCollection FromDTO(IListItemCollectionDTO dto, UserDefinedInformationList userDef)
        {
            // A null DTO is reported as unreadable data; only version 1 is then converted, and any
            // other version raises NotSupportedException.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ExceptionDefaultMessage, "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, userDef);
            }

            throw new NotSupportedException();
        }

        #endregion

        #region private fields

        /// <summary>
        /// Backing list; it may be the caller's own list (see the List constructor), and Update and
        /// DeleteDuplicateItem swap it for a new list, so an Items reference taken before a swap
        /// keeps showing the old contents.
        /// </summary>
        private List<IListItem> _items;

        #endregion

        #region constructors
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <summary>
        /// An empty collection.
        /// </summary>
        public ListItemCollection() : this(new List<IListItem>())
        {
        }

        /// <summary>
        /// Keeps the given list itself rather than a copy, so later edits through either reference
        /// are seen by both; a List argument binds here rather than to the IEnumerable overload,
        /// which copies with ToList.
        /// </summary>
        public ListItemCollection(List<IListItem> items)
        {
            _items = items;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public ListItemCollection(IEnumerable<IListItem> items)
        {
            // Copies the sequence into a new list, so the source is enumerated once here and later
            // changes to it are not seen.
            _items = items.ToList();
        }

        #endregion

        #region public props

        /// <summary>
        /// Items of the collection.
        /// </summary>
        public IReadOnlyList<IListItem> Items
        {
            get
            {
                // Exposes the live backing list, so Add, Insert and TryRemove show through it,
                // while Update replaces the list and leaves an earlier reference on the old one.
                return _items;
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Replaces the items.
        /// </summary>
        /// <param name="items">New items.</param>
        public void Update(IEnumerable<IListItem> items)
        {
            // ToList copies the items, which lets DeleteDuplicateItem pass another collection's
            // Items without the two sharing a list.
            _items = items.ToList();
        }

        /// <summary>
        /// Removes the item with the given code.
        /// </summary>
        /// <param name="listItemCode">Code of the item.</param>
        /// <returns>True if an item was removed.</returns>
        public bool TryRemove(ListItemCode listItemCode)
        {
            // List.Remove matches with Equals, so this removes the first stored item equal to a
            // fresh factory item of that code and returns false when none compares equal.
            var removeCandidateItem = ListItemFactory.Create(listItemCode);
            return _items.Remove(removeCandidateItem);
        }

        public bool TryRemove(IListItem item)
        {
            // Removes only the first item that Equals the argument; later equal items stay.
            return _items.Remove(item);
        }

        /// <summary>
        /// Adds a new item with the given code.
        /// </summary>
        /// <param name="listItemCode">Code of the item.</param>
        public void Add(ListItemCode listItemCode)
        {
            // Appends a new factory-built item for the code; a code already present is added
            // again.
            var removeCandidateItem = ListItemFactory.Create(listItemCode);
            _items.Add(removeCandidateItem);
        }

        public void Add(IListItem item)
        {
            _items.Add(item);
        }

        public void Insert(int index, ListItemCode listItemCode)
        {
            var removeCandidateItem = ListItemFactory.Create(listItemCode);
            // List.Insert accepts an index from 0 to Count inclusive, where Count appends at the
            // end; outside that range it throws ArgumentOutOfRangeException.
            _items.Insert(index, removeCandidateItem);
        }

        public void Insert(int index, IListItem item)
        {
            _items.Insert(index, item);
        }

        /// <summary>
        /// Creates a deep copy.
        /// </summary>
        /// <returns>The deep copy.</returns>
        public ListItemCollection DeepCopy()
        {
            // Each item is cloned with DeepClone and the IEnumerable constructor builds a new
            // list, so the copy shares neither the list nor its items.
            return new ListItemCollection(Items.Select(i => i.DeepClone()));
        }

        /// <summary>
        /// Order-sensitive comparison: counts must match, then items are compared pairwise with
        /// Equals, so [A, B] and [B, A] are unequal; other must be non-null.
        /// </summary>
        public bool Equals(ListItemCollection other)
        {
            if (Items.Count != other.Items.Count)
            {
                return false;
            }

            for (var i = 0; i < other.Items.Count; i++)
            {
                if (!Items[i].Equals(other.Items[i]))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Updates the records of the user defined information items.
        /// </summary>
        public void UpdateContent(Dictionary<DataGUID, UserDefinedInformationRecord> items)
        {
            // Only items whose Id is 9506 are considered, and of those only UserDefInfoListItem
            // instances change; each one whose record GUID matches a dictionary key takes that
            // key's record, and items with no matching key keep their record.
            foreach (var item in _items.Where(x => x.Id == 9506))
            {
                foreach (var i in items)
                {
                    var resulttItem = item as UserDefInfoListItem;
                    if (resulttItem != null && resulttItem.ItemRecord.GUID == i.Key)
                    {
                        resulttItem.ItemRecord = i.Value;
                    }
                }
            }
        }

        /// <summary>
        /// Updates the equation data of the user equation items.
        /// </summary>
        /// <param name="userEquationCollection"></param>
        public void UpdateUserEquation(UserEquationCollection userEquationCollection)
        {
            // A null collection leaves every item untouched.
            if (userEquationCollection == null)
            {
                return;
            }

            // Each user-equation item is refreshed from the UserEquationList entry looked up by
            // the item's EquationData.ID, so that ID must be resolvable in the passed collection.
            foreach (var item in Items.Where(i => i is UserEquationListItem))
            {
                (item as UserEquationListItem).UpdateUserEquationData(userEquationCollection.UserEquationList[(item as UserEquationListItem).EquationData.ID]);
            }
        }

        /// <summary>
        /// Updates the user illuminants of the color items.
        /// </summary>
        /// <param name="userIlluminantCollection"></param>
        public void UpdateUserIlluminant(UserIlluminantCollection userIlluminantCollection)
        {
            if (userIlluminantCollection == null)
            {
                // A null collection leaves every item untouched.
                return;
            }
            foreach (var item in Items)
            {
                // A single-condition color item whose condition uses a user illuminant gets the
                // instance fetched by that illuminant's GUID; no other condition field is touched.
                var colorItem = item as ICalcColorListItem;
                if (colorItem != null && colorItem.ObservationConditionItem != null && colorItem.ObservationConditionItem.HasUserIlluminant())
                {
                    colorItem.ObservationConditionItem.UserIlluminant = userIlluminantCollection.FetchUserIlluminant(colorItem.ObservationConditionItem.UserIlluminant.GUID);
                }
                else
                {
                    // Reached for every item not handled above, including single-condition color
                    // items without a user illuminant, so such an item is still refreshed here if
                    // it also implements the multi-condition interface; primary and secondary
                    // conditions are checked independently.
                    var multiColorItem = item as IMultiConditionColorListItem;
                    if (multiColorItem != null)
                    {
                        if (multiColorItem.PrimaryObservationConditionItem != null && multiColorItem.PrimaryObservationConditionItem.HasUserIlluminant())
                        {
                            multiColorItem.PrimaryObservationConditionItem.UserIlluminant = userIlluminantCollection.FetchUserIlluminant(multiColorItem.PrimaryObservationConditionItem.UserIlluminant.GUID);
                        }
                        if (multiColorItem.SecondaryObservationConditionItem != null && multiColorItem.SecondaryObservationConditionItem.HasUserIlluminant())
                        {
                            multiColorItem.SecondaryObservationConditionItem.UserIlluminant = userIlluminantCollection.FetchUserIlluminant(multiColorItem.SecondaryObservationConditionItem.UserIlluminant.GUID);
                        }
                    }
                }
            }
        }

        public void UpdateBatchObservationSetting(ObservationConditionItem observationConditionItem)
        {
            // Duplicates are collapsed first, which replaces _items with deep clones, so the loop
            // below edits the new items and not any item references callers held before the call.
            DeleteDuplicateItem();
            foreach (var item in Items)
            {
                // Codes listed in IsObservationConditionFixedItem keep their own condition;
                // spectral and Ks items are skipped by type, as are items without a condition.
                if (!IsObservationConditionFixedItem(item.Id))
                {
                    var colorItem = item as ICalcColorListItem;
                    if (colorItem != null)
                    {
                        if (!(colorItem is SpectralListItem) && !(colorItem is KsListItem))
                        {
                            if (colorItem != null)
                            {
                                if (colorItem.ObservationConditionItem != null) 
                                {
                                    // Only observer and illuminant are copied from the passed
                                    // condition, which must be non-null whenever an item
                                    // qualifies.
                                    colorItem.ObservationConditionItem.Observer = observationConditionItem.Observer;
                                    colorItem.ObservationConditionItem.Illuminant = observationConditionItem.Illuminant;
                                    // UserIlluminant follows the new illuminant: it is taken from
                                    // the passed condition only for USER and cleared otherwise, so
                                    // no earlier user illuminant stays on a standard illuminant.
                                    if (colorItem.ObservationConditionItem.Illuminant == IlluminantEnum.USER)
                                    {
                                        colorItem.ObservationConditionItem.UserIlluminant = observationConditionItem.UserIlluminant;
                                    }
                                    else
                                    {
                                        colorItem.ObservationConditionItem.UserIlluminant = null;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        
        /// <summary>
        /// Collapses items whose codes occur more than once into one new factory item per code,
        /// appended at the end. Example: codes [5, 7, 5, 8] give duplicate 5; both 5s are removed
        /// from the copy and one fresh 5 is appended, giving [7, 8, 5].
        /// </summary>
        private void DeleteDuplicateItem()
        {
            // Works on a deep copy and swaps it in at the end, so every item, duplicated or not,
            // is replaced by a clone even when no duplicates exist.
            var workingItems = DeepCopy();
            var selectItemsId = new List<int>();
            foreach (var item in Items)
            {
                // Code 9506 and the fixed-condition codes are exempt and may repeat freely.
                if (item.Id != 9506 && !IsObservationConditionFixedItem(item.Id))
                {
                    selectItemsId.Add(item.Id);
                }
            }

            // Deferred query over selectItemsId, re-run on each Contains and in the loop below;
            // results stay stable because selectItemsId is not changed afterwards.
            var duplicateItemId = selectItemsId
                                 .GroupBy(x => x)
                                 .Where(x => x.Count() > 1)
                                 .Select(group => group.Key);

            foreach (var item in Items)
            {
                if (duplicateItemId.Contains(item.Id))
                {
                    // Removal finds the clone through Equals against the original, so it relies on
                    // DeepClone producing items equal to their source.
                    workingItems.TryRemove(item);
                }
            }

            foreach (var id in duplicateItemId)
            {
                // Each replacement is built from the code alone, so settings of the removed items
                // are not carried over.
                workingItems.Add((ListItemCode)id);
            }
            // Update copies the working items into a new list that becomes _items.
            this.Update(workingItems.Items);
        }
        /// <summary>
        /// Lookup over a fixed set of positive and negative codes that uses no instance state;
        /// DeleteDuplicateItem and UpdateBatchObservationSetting use it to exempt items from
        /// collapsing and from batch observation changes, and any unlisted code returns false.
        /// </summary>
        public bool IsObservationConditionFixedItem(int listItemCode)
        {
            if (listItemCode == 1701 || listItemCode == 1702 || listItemCode == 1703 || listItemCode == 1801 || listItemCode == 1802 || listItemCode == 1803 
                || listItemCode == -2209 || listItemCode == -2208 || listItemCode == -2207 || listItemCode == -2202 || listItemCode == -2201 || listItemCode == -2206 || listItemCode == -2210 || listItemCode == -2203 || listItemCode == -2205 || listItemCode == -2204 || listItemCode == 2209 || listItemCode == 2208 || listItemCode == 2207 || listItemCode == 2202 || listItemCode == 2201 || listItemCode == 2206 || listItemCode == 2210 || listItemCode == 2203 || listItemCode == 2205 || listItemCode == 2204
                || listItemCode == -2601 || listItemCode == -2607 || listItemCode == -2609 || listItemCode == -2608 || listItemCode == -2610 || listItemCode == -2301 || listItemCode == -2302 || listItemCode == -2303 || listItemCode == -2304 || listItemCode == -2305 || listItemCode == -2306 || listItemCode == -2400 || listItemCode == 2601 || listItemCode == 2607 || listItemCode == 2609 || listItemCode == 2608 || listItemCode == 2610 || listItemCode == 2301 || listItemCode == 2302 || listItemCode == 2303 || listItemCode == 2304 || listItemCode == 2305 || listItemCode == 2306 || listItemCode == 2400
                || listItemCode == -3003 || listItemCode == -3001 || listItemCode == -3002 || listItemCode == -3013 || listItemCode == -3011 || listItemCode == -3012 || listItemCode == -3021 || listItemCode == -3023 || listItemCode == 3003 || listItemCode == 3001 || listItemCode == 3002 || listItemCode == 3013 || listItemCode == 3011 || listItemCode == 3012 || listItemCode == 3021 || listItemCode == 3023
                || listItemCode == -2701 || listItemCode == -4235 || listItemCode == -4236 || listItemCode == -4231 || listItemCode == -4232 || listItemCode == -4241 || listItemCode == -4242 || listItemCode == -4245 || listItemCode == -4246 || listItemCode == -4108 || listItemCode == -4113 || listItemCode == -4109 || listItemCode == -4114 || listItemCode == -4106 || listItemCode == -4111 || listItemCode == -4107 || listItemCode == -4112 || listItemCode == -4105 || listItemCode == -4110 || listItemCode == -4101 || listItemCode == -4102 || listItemCode == -4251 || listItemCode == -4253 || listItemCode == -4254 || listItemCode == -4252 || listItemCode == -4263 || listItemCode == -4261 || listItemCode == -4264 || listItemCode == -4262
                || listItemCode == -2901 || listItemCode == -2902 || listItemCode == -2912 || listItemCode == -2911 || listItemCode == 2901 || listItemCode == 2902 || listItemCode == 2911 || listItemCode == 2912
                || listItemCode == 2801 || listItemCode == 2802
                || listItemCode == 3031 || listItemCode == 3032 || listItemCode == 3033
                || listItemCode == 3041 || listItemCode == 3042 || listItemCode == 3043
                || listItemCode == 3022
                || listItemCode == 2701
                || listItemCode == 2030 || listItemCode == 2031 || listItemCode == 2032 || listItemCode == 2033 || listItemCode == 2034
                || listItemCode == 2035 || listItemCode == 2036
                || listItemCode == 2037
                || listItemCode == 2038 || listItemCode == 2039
                || listItemCode == 2360 || listItemCode == -2801 || listItemCode == -2802 || listItemCode == -3031 || listItemCode == -3032 || listItemCode == -3033 || listItemCode == -3041 || listItemCode == -3042 || listItemCode == -3043 || listItemCode == -3022 || listItemCode == -4103 || listItemCode == -4104 || listItemCode == -4000 || listItemCode == -4115 || listItemCode == -2360 || listItemCode == 2120 || listItemCode == -2120)
            {
                return true;
            }
            return false;
        }

        #endregion

        #region privatemethods

        /// <summary>
        /// Creates a collection from a version 1 DTO.
        /// </summary>
        /// <param name="dto">DTO to convert.</param>
        /// <returns>The created collection.</returns>
        /// <exception cref="InvalidReadDataApplicationException">dto is not a version 1 DTO.</exception>
        private static ListItemCollection FromDTO_V1(IListItemCollectionDTO dto, UserDefinedInformationList userDef)
        {
            // A DTO that reports version 1 but is not a ListItemCollectionDTO_V1 is rejected as a
            // format failure.
            var dtoV1 = dto as ListItemCollectionDTO_V1;
            if (!(dto is ListItemCollectionDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.ExceptionFailDataFormarChange, "");
            }

            var items = new List<IListItem>();
            foreach (var itemDto in dtoV1.Items)
            {
                // Items are converted in DTO order with the same userDef, and the filled list is
                // handed to the List constructor without another copy.
                items.Add(IListItemModelerFromDTO.FromDTO(itemDto, userDef));
            }

            return new ListItemCollection(items);
        }

        #endregion

        #region change List format
        /// <summary>
        /// Converts to a DTO.
        /// </summary>
        /// <returns></returns>
        public IListItemCollectionDTO ToDTO()
        {
            // Written as version 1, the only version FromDTO reads back.
            return new ListItemCollectionDTO_V1(GetListItems());
        }

        private List<IListItemDTO> GetListItems()
        {
            List<IListItemDTO> itemd = new List<IListItemDTO>();
            foreach (var item in this._items)
            {
                // Order is preserved, so a collection read back with FromDTO keeps the same item
                // order.
                itemd.Add(item.ToIListItemDTO());
            }
            return itemd;
        }
        #endregion
    }

    #endregion

    #region ListItemHistory

    /// <summary>
    /// History of list items, limited by an IListItemHistoryFilter.
    /// </summary>
    public class ListItemHistory
    {
        #region public methods

        /// <summary>
        /// Creates a history from a DTO.
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        public static ListItemHistory FromDTO(IListItemHistoryDTO dto, IListItemHistoryFilter filter)
        {
            // Same version rules as ListItemCollection.FromDTO: null is unreadable data, and only
            // version 1 is converted.
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.ExceptionDefaultMessage, "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, filter);
            }

            throw new NotSupportedException();
        }

        /// <summary>
        /// Converts to a DTO.
        /// </summary>
        /// <returns></returns>
        public IListItemHistoryDTO ToDTO()
        {
            // Enumerates History, so a deferred filter query left by Update is evaluated here and
            // its result fixed in the DTO list.
            return new ListItemHistoryDTO_V1(History.Select(i => i.ToIListItemDTO()).ToList());
        }

        /// <summary>
        /// Puts the added items in front of the history and applies the filter.
        /// </summary>
        /// <param name="addedItems"></param>
        public void Update(IEnumerable<IListItem> addedItems)
        {
            // Merge example: history [A, B, C], added [C, D], MaxNum 3 and all items available
            // give [C, D, A]; added items come first in their given order, and earlier items
            // follow unless already present.
            var added = new List<IListItem>(addedItems);

            foreach (var item in History)
            {
                // Any checks the growing list, so repeats inside the old history are dropped too,
                // while repeats inside addedItems are kept.
                if (!added.Any(i => i.Equals(item)))
                {
                    added.Add(item);
                }
            }

            // Where and Take are deferred, so Available runs again each time History is enumerated
            // and a changed answer changes what History yields; _filter must be non-null because
            // MaxNum is read immediately.
            History = added.Where(i => _filter.Available(i)).Take(_filter.MaxNum);
        }
        #endregion

        #region public props

        private IListItemHistoryFilter _filter;
        private IEnumerable<IListItem> _data;

        /// <summary>
        /// Items of the history.
        /// </summary>
        public IEnumerable<IListItem> History
        {
            get { return _data; }
            private set { _data = value; }
        }

        #endregion

        #region constructor and private methods

        /// <summary>
        /// Constructor.
        /// </summary>
        public ListItemHistory(IEnumerable<IListItem> history, IListItemHistoryFilter filter)
        {
            // The given history is stored as is; the filter and the MaxNum limit apply only from
            // the next Update.
            History = history;
            _filter = filter;
        }

        /// <summary>
        /// Creates a history from a version 1 DTO.
        /// </summary>
        /// <param name="dto"></param>
        /// <param name="filter"></param>
        /// <returns></returns>
        private static ListItemHistory FromDTO_V1(IListItemHistoryDTO dto, IListItemHistoryFilter filter)
        {
            var dtoV1 = dto as ListItemHistoryDTO_V1;
            // A DTO that reports version 1 but is not a ListItemHistoryDTO_V1 is rejected as a
            // format failure.
            if (!(dto is ListItemHistoryDTO_V1))
            {
                throw new InvalidReadDataApplicationException(Resources.ExceptionFailDataFormarChange, "");
            }

            // History items are converted with null user-defined information and collected into a
            // list.
            return new ListItemHistory(dtoV1.History.Select(i => IListItemModelerFromDTO.FromDTO(i, null)).ToList(), filter);
        }
        #endregion
    }

    #endregion
    #region ListItemHistoryFilter

    /// <summary>
    /// History filter for user equations.
    /// </summary>
    public class UserEquationHistoryFilter : IListItemHistoryFilter
    {
        #region public methods

        /// <summary>
        /// Whether the item can be kept in the history.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Available(IListItem item)
        {
            // Color, Ks and spectral items always qualify, physical items only while CanEvaluate
            // is true, and every other item is refused.
            if (item is ColorListItem || item is KsListItem || item is SpectralListItem)
            {
                return true;
            }

            var physicalItem = item as PhysicalListItem;
            if (physicalItem != null)
            {
                return physicalItem.CanEvaluate();
            }

            return false;
        }
        #endregion

        #region public props

        /// <summary>
        /// Maximum number of items.
        /// </summary>
        public int MaxNum
        {
            // Update keeps at most 10 items.
            get { return 10; }
        }
        #endregion
    }
    /// <summary>
    /// History filter for the list item setting.
    /// </summary>
    public class ListItemSettingHistoryFilter : IListItemHistoryFilter
    {
        #region public methods

        /// <summary>
        /// Whether the item can be kept in the history.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Available(IListItem item)
        {
            // Checks run in this order: the listed types are refused first, a physical item is
            // then decided only by CanEvaluate before the ISpecialListItem refusal can reach it,
            // remaining color items go through AvailableInColorListItem, and anything else is
            // accepted.
            if (item is PropertyListItem || item is SpectralListItem || item is GroupTraitListItem || item is KsListItem || item is JudgeListItem) return false;
            var pItem = item as PhysicalListItem;
            if (pItem != null) return pItem.CanEvaluate();
            if (item is ISpecialListItem) return false;
            var colorItem = item as ColorListItem;
            if (colorItem != null)
            {
                return AvailableInColorListItem(colorItem);
            }
            return true;
        }
        #endregion

        private bool AvailableInColorListItem(ColorListItem color)
        {
            // Code 2110 is the only color item refused.
            if (color.Id == 2110)
            {
                return false;
            }
            return true;
        }
        #region public props

        /// <summary>
        /// Maximum number of items.
        /// </summary>
        public int MaxNum
        {
            // Largest limit of the three filters: Update keeps at most 40 items.
            get { return 40; }
        }
        #endregion
    }

    /// <summary>
    /// History filter for the CCS setting.
    /// </summary>
    public class CCSSettingHistoryFilter : IListItemHistoryFilter
    {
        #region public methods

        /// <summary>
        /// Whether the item can be kept in the history.
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        public bool Available(IListItem item)
        {
            // Accepts an item only when its Id is one of the listed codes; the item's type plays
            // no part.
            if (item.Id == -6000 || item.Id == -6002 || item.Id == -6001 || item.Id == -6003 || item.Id == -6311 || item.Id == -6314 || item.Id == -6301 || item.Id == -6302 || item.Id == -6007 || item.Id == -6008 || item.Id == -6006 || item.Id == -6005 || item.Id == -6009 || item.Id == -6004)
            {
                return true;
            }
            return false;
        }
        #endregion

        #region public props

        /// <summary>
        /// Maximum number of items.
        /// </summary>
        public int MaxNum
        {
            // Update keeps at most 10 items.
            get { return 10; }
        }
        #endregion
    }
    #endregion
}
