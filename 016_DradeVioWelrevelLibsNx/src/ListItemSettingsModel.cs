using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Nx.DataSet;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Nx
{
    public partial class ListItemSettingsModel
    {
        /// <summary>
        /// Readonly: the list reference stays fixed after the constructor, so refilling a table
        /// means changing its contents rather than assigning a new list. The major and medium
        /// tables hold the same row type and are told apart only by which list holds a row.
        /// </summary>
        private readonly IList<ItemCategoryDataSet.ItemCategory> _itemCategoryMajorTable;
        private readonly IList<ItemCategoryDataSet.ItemCategory> _itemCategoryMediumTable;
        private readonly IList<ItemCategoryDataSet.RelationItemCategory> _relationCategoryTable;
        private readonly IList<ItemCategoryDataSet.ListItem> _listItemSettingTable;
        private readonly IList<ItemCategoryDataSet.RelationItemCategoryListItem> _relationItemCategoryListItemTable;
        /// <summary>
        /// Unlike the tables, this field and the next are not readonly, and the constructor does
        /// not set them, so they can be reassigned later.
        /// </summary>
        private UserDefinedInformationList _userDefinedInformationListItemSource;
        private UserEquationCollection _userEquationCollection;

        /// <summary>
        /// Creates the five tables empty; the Set and Create methods fill them.
        /// </summary>
        public ListItemSettingsModel()
        {
            // Each table gets its own List, so a row added to one never shows up in another, even
            // where two tables share a row type.
            this._itemCategoryMajorTable = new List<ItemCategoryDataSet.ItemCategory>();
            this._itemCategoryMediumTable = new List<ItemCategoryDataSet.ItemCategory>();
            this._relationCategoryTable = new List<ItemCategoryDataSet.RelationItemCategory>();
            this._listItemSettingTable = new List<ItemCategoryDataSet.ListItem>();
            this._relationItemCategoryListItemTable = new List<ItemCategoryDataSet.RelationItemCategoryListItem>();
        }
    }
}
