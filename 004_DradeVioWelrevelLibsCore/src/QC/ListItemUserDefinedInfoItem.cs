/*
 * Holds a list-type user-defined search item: the full list of selectable entities taken from a
 * UserDefinedInformationRecord, plus the subset the user has selected. An item is built either
 * from a record, starting with no selection, or from explicit lists, which FromDTO uses after
 * rebuilding a version 1 DTO's entities. ToDTO reverses that mapping. UpdateRecord swaps in a
 * newer record and keeps only those selections whose GUID still exists in it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
	/// <summary>
	/// User Defined Information of List type.
	/// </summary>
    public class ListItemUserDefinedInfoItem : ISearchUserDefinedInfoItem
    {
        #region Fields

        private string name;
        private List<SelectListEntity> itemList;
        private List<SelectListEntity> selectedItems;
        /// <summary>
        /// Source record. Its SelectListEntities.SelectList dictionary, keyed by entity GUID,
        /// supplies ItemList and drives UpdateRecord.
        /// </summary>
        private UserDefinedInformationRecord record;

        /// <summary>
        /// Constructor
        /// </summary>
        public ListItemUserDefinedInfoItem(UserDefinedInformationRecord record)
        {
            Name = record.ItemName;
            Record = record;
            // A new item starts with an empty selection rather than null, so the Any call in
            // UpdateRecord has a list to check.
            SelectedItems = new List<SelectListEntity>();
            // ToList takes a snapshot of the dictionary values, so entries added to the record
            // later appear only after UpdateRecord.
            ItemList = record.SelectListEntities.SelectList.Values.ToList();
        }

        /// <summary>
        /// Stores the given lists by reference without copying them. FromDTO_V1 builds items
        /// through this constructor.
        /// </summary>
        public ListItemUserDefinedInfoItem(string name, List<SelectListEntity> itemList, List<SelectListEntity> selectedItems, UserDefinedInformationRecord record)
        {
            this.Name = name;
            this.ItemList = itemList;
            SelectedItems = selectedItems;
            this.Record = record;
        }

        #endregion

        #region Properties

        /// <summary>
        /// <see cref="ISearchUserDefinedInfoItem.Name"/>
        /// </summary>
        public string Name
        {
            get
            {
                return this.name;
            }

            private set
            {
                this.name = value;
            }
        }

        public List<SelectListEntity> ItemList
        {
            get
            {
                return this.itemList;
            }

            private set
            {
                this.itemList = value;
            }
        }

        ///<summary>
        /// <see cref="ISearchUserDefinedInfoItem.Value"/>
        /// </summary>
        public List<SelectListEntity> SelectedItems 
        { 
            get
            {
                return this.selectedItems;
            }

            // This is the one public setter, so callers can replace the whole selection; the other
            // properties change only through the constructors and UpdateRecord.
            set
            {
                this.selectedItems = value;
            }
        }
        
        /// <summary>
        /// <see cref="ISearchUserDefinedInfoItem.Record"/>
        /// </summary>
        public UserDefinedInformationRecord Record
        {
            get 
            { 
                return this.record; 
            }

            private set
            {
                this.record = value;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Generate an object from the DTO.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>Generated object.</returns>
        public static ListItemUserDefinedInfoItem FromDTO(IListItemUserDefinedInfoItemDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // Only version 1 is readable. A null DTO throws InvalidReadDataApplicationException,
            // and any other version throws NotImplementedException.
            if (dto.Version == 1)
            {
                return ListItemUserDefinedInfoItem.FromDTO_V1(dto);
            }
            else
            {
                throw new NotImplementedException();
            }
        }

        private static ListItemUserDefinedInfoItem FromDTO_V1(IListItemUserDefinedInfoItemDTO dto)
        {
            // The version number alone is not enough: the DTO must also be the concrete V1 class,
            // or the read fails as invalid data.
            ListItemUserDefinedInfoItemDTO_V1 v1 = dto as ListItemUserDefinedInfoItemDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException(Resources.data_access_read_invaliddata, String.Empty);
            }

            // Both lists are rebuilt entity by entity in their stored order, and the record is
            // restored from its own DTO.
            List<SelectListEntity> selectedItemsEntities = v1.SelectedItems.Select(i => SelectListEntity.FromDTO(i)).ToList();
            List<SelectListEntity> itemListEntities = v1.ItemList.Select(i => SelectListEntity.FromDTO(i)).ToList();
            return new ListItemUserDefinedInfoItem(v1.Name, itemListEntities, selectedItemsEntities, UserDefinedInformationRecord.FromDTO(v1.Record));
        }

        #region DTO converter
        /// <summary>
        /// Generate a DTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public IListItemUserDefinedInfoItemDTO ToDTO()
        {
            List<ISelectListEntityDTO> itemListDTOs = this.ItemList.Select(i => i.ToDTO()).ToList();

            return new ListItemUserDefinedInfoItemDTO_V1(
                Name, itemListDTOs, this.SelectedItems.Select(i => i.ToDTO()).ToList(), this.Record.ToDTO());
        }

        /// <summary>
        /// Generate a DTO as ISearchUserDefinedInfoItemDTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public ISearchUserDefinedInfoItemDTO ToISearchUserDefinedInfoItemDTO()
        {
            // The as cast yields null, rather than throwing, if the V1 DTO does not implement
            // ISearchUserDefinedInfoItemDTO.
            return this.ToDTO() as ISearchUserDefinedInfoItemDTO;
        }
        #endregion
        public void UpdateRecord(UserDefinedInformationRecord record)
        {
            this.Name = record.ItemName;
            this.Record = record;
            this.ItemList = record.SelectListEntities.SelectList.Values.ToList();

            if (SelectedItems.Any())
            {
                List<SelectListEntity> updatedSelectedItems = new List<SelectListEntity>();
                foreach (SelectListEntity selectedItem in this.SelectedItems)
                {
                    SelectListEntity updatedItem = null;
                    // Selections are matched by GUID, and each is replaced by the record's own
                    // entity. For example, if A and B are selected and the record now holds A'
                    // (with A's GUID) and C, the selection becomes just A'.
                    if (record.SelectListEntities.SelectList.TryGetValue(selectedItem.GUID, out updatedItem))
                    {
                        updatedSelectedItems.Add(updatedItem);
                    }
                }

                // Selections with no match are dropped silently. When nothing was selected, the
                // existing empty list is kept.
                this.SelectedItems = updatedSelectedItems;
            }
        }
        #endregion
    }
}
