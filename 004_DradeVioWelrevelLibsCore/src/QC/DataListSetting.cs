/*
 * Holds a list view's layout and view state: title width, column items with their widths, a filter
 * string, a sort field and a sort order. Properties with backing fields raise change notifications
 * through Prism's SetProperty, while ColumnListItems and ExistColumnInfo have private setters and
 * raise none. FromDTO picks a reader by the DTO's Version, checks the concrete DTO type and
 * rebuilds each column item through IListItemModelerFromDTO with the user-defined information
 * list. ToDTO always writes the V2 form, so a setting read from V1 is saved back as V2 with an
 * empty filter and sort field and no sort order.
 */
using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Collections.Generic;
using System.Linq;
using Prism.Mvvm;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DevExpress.Data;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class DataListSetting : BindableBase
    {
        double _titleWidth;
        List<double> _columnWidthList;

        public DataListSetting(double titleWidth, List<IListItem> columnListItems, List<double> columnwidth, string fillterString, string sortFieldName, DevExpress.Data.ColumnSortOrder columnSortOrder)
        {

            TitleWidth = titleWidth;
            ColumnListItems = columnListItems;
            ColumnWidthList = columnwidth;
            // True only when both lists are non-empty; unlike Update, the constructor does not
            // require the two counts to match, and it throws if either list is null.
            ExistColumnInfo = columnListItems.Any() && columnwidth.Any();
            FillterString = fillterString;
            SortFieldName = sortFieldName;
            SortOrder = columnSortOrder;
        }

        public double TitleWidth
        {
            get { return _titleWidth; }
            set { SetProperty(ref _titleWidth, value); }
        }


        public List<IListItem> ColumnListItems { get; private set; }

        public List<double> ColumnWidthList
        {
            get { return _columnWidthList; }
            set { SetProperty(ref _columnWidthList, value); }
        }

        public bool ExistColumnInfo { get; private set; }

        string _fillterString;
        /// <summary>
        /// フィルター文字列
        /// </summary>
        public string FillterString
        {
            get { return _fillterString; }
            set { SetProperty(ref _fillterString, value); }
        }

        string _sortFieldName;
        /// <summary>
        /// ソートするフィールドの名前
        /// </summary>
        public string SortFieldName
        {
            get { return _sortFieldName; }
            set { SetProperty(ref _sortFieldName, value); }
        }

        ColumnSortOrder _sortOrder;
        /// <summary>
        /// ソート順
        /// </summary>
        public ColumnSortOrder SortOrder 
        {
            get { return _sortOrder; }
            set { SetProperty(ref _sortOrder, value); }
        }

        /// <summary>
        /// A null DTO raises InvalidReadDataApplicationException; a Version other than 1 or 2
        /// raises NotImplementedException.
        /// </summary>
        public static DataListSetting FromDTO(IDataListSettingDTO dto, UserDefinedInformationList userdef)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("IDataListSettingDTO", "");
            }

            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto, userdef);
                case 2:
                    return FromDTO_V2(dto, userdef);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Validates before any assignment, so a rejected call leaves every property unchanged:
        /// three items with two widths, or a title of 0.0, both throw. Empty lists with a positive
        /// title pass and set ExistColumnInfo to false.
        /// </summary>
        public void Update(double title, List<IListItem> listitems, List<double> widths, string fillterString, string sortFieldName, ColumnSortOrder columnSortOrder)
        {
            if (listitems.Count != widths.Count || title <= 0.0)
            {
                throw new InvalidOperationException("カラム情報、またはタイトルの幅に異常があります。この情報は保存できません。");
            }

            TitleWidth = title;
            ColumnListItems = listitems;
            ColumnWidthList = widths;
            ExistColumnInfo = listitems.Any() && widths.Any();
            FillterString = fillterString;
            SortFieldName = sortFieldName;
            SortOrder = columnSortOrder;
        }

        public bool ExistListItemColumnInfo(IListItem item)
        {
            // Short-circuits so that an item in a list whose widths are empty still reports false.
            if (!ExistColumnInfo) return false;

            return ColumnListItems.Contains(item);
        }

        /// <summary>
        /// V1 has no filter or sort data, so empty strings and ColumnSortOrder.None are filled in.
        /// A DTO reporting Version 1 but of another concrete type throws.
        /// </summary>
        static DataListSetting FromDTO_V1(IDataListSettingDTO dto, UserDefinedInformationList userdef)
        {
            if (dto is DataListSettingDTO_V1 v1)
            {
                var items = v1.ColumnListItems
                        .Select(i => IListItemModelerFromDTO.FromDTO(i, userdef))
                        .ToList();

                return new DataListSetting(v1.Titlewidth, items, v1.ColumnWidthList, string.Empty, string.Empty, ColumnSortOrder.None);
            }

            throw new InvalidReadDataApplicationException("IDataListSettingDTO", "");
        }

        /// <summary>
        /// Same as the V1 reader, but filter, sort field and sort order come from the DTO.
        /// </summary>
        static DataListSetting FromDTO_V2(IDataListSettingDTO dto, UserDefinedInformationList userdef)
        {
            if (dto is DataListSettingDTO_V2 v2)
            {
                var items = v2.ColumnListItems
                        .Select(i => IListItemModelerFromDTO.FromDTO(i, userdef))
                        .ToList();

                return new DataListSetting(v2.Titlewidth, items, v2.ColumnWidthList, v2.FillterString, v2.SortFieldName, v2.SortOrder);
            }

            throw new InvalidReadDataApplicationException("IDataListSettingDTO", "");
        }

        public IDataListSettingDTO ToDTO()
        {
            return new DataListSettingDTO_V2(TitleWidth, ColumnListItems.Select(i => i.ToIListItemDTO()).ToList(), ColumnWidthList, FillterString, SortFieldName, SortOrder);
        }

    }
}
