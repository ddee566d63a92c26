/*
 * Builds up the model's list-item tables and answers queries over them. Each setter appends a
 * ListItem to _listItemSettingTable and links its code to one or more category ids through rows in
 * _relationItemCategoryListItemTable, which the recently-used setter fills on its own. The queries
 * read these shared tables: they filter categories, join relation rows to settings by item code
 * for a medium category, or match item names against keywords, and return deep clones of the
 * settings. Items need to be added before they are queried, and a setter called twice adds its
 * rows again, as none of them checks for duplicates.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Nx.ListItem;
using static DradeVio.Welrevel.Libs.Nx.DataSet.ItemCategoryDataSet;
using DradeVio.Welrevel.Libs.Nx.Properties;

namespace DradeVio.Welrevel.Libs.Nx
{
    /// <summary>
    /// ListItem設定モデル
    /// </summary>
    public partial class ListItemSettingsModel
    {
        /// <summary>
        /// ユーザ定義情報をセットします。
        /// </summary>
        /// <param name="userDefinedInformationList">ユーザ定義情報</param>
        public void SetUserDefInfo(UserDefinedInformationList userDefinedInformationList)
        {
            this._userDefinedInformationListItemSource = userDefinedInformationList;
            // The source is stored even when it has no records, but the list item and its
            // Property_Major link are added only when at least one record exists.
            if (this._userDefinedInformationListItemSource.Records.Values.Count != 0)
            {
                this._listItemSettingTable.Add( new DataSet.ItemCategoryDataSet.ListItem( ListItemCode.UserDefInfo ) );
                this._relationItemCategoryListItemTable.Add( new RelationItemCategoryListItem( ListItemCategoryConst.Property_Major, ListItemCode.UserDefInfo ) );
            }
        }


        /// <summary>
        /// データタグの項目を作成します。
        /// </summary>
        public void CreateDataTagItem()
        {
            // Adds the data tag under Property_Major with no check, so each call adds another pair
            // of rows.
            this._listItemSettingTable.Add(new DataSet.ItemCategoryDataSet.ListItem(ListItemCode.DataTag));
            this._relationItemCategoryListItemTable.Add(new RelationItemCategoryListItem(ListItemCategoryConst.Property_Major, ListItemCode.DataTag));
        }
        /// <summary>
        /// 最近使ったリスト項目のリストをセットします。
        /// </summary>
        /// <param name="collection">最近使ったリスト項目</param>
        public void SetRecentUsedListItem(IEnumerable<IListItem> collection)
        {
            // Only relation rows are added here; lookups by category find the setting by joining
            // this code against _listItemSettingTable.
            foreach (var listItem in collection)
            {
                // 追加
                this._relationItemCategoryListItemTable.Add(new RelationItemCategoryListItem(ListItemCategoryConst.RecentUse_Medium, (ListItemCode)listItem.Id));
            }
        }
        /// <summary>
        /// ユーザ計算式をセットします。
        /// </summary>
        /// <param name="collection">ユーザ計算式</param>
        public void SetUserEquation(UserEquationCollection collection)
        {
            this._userEquationCollection = collection;
            // Codes are handed out in order from UserEquation1, so with three equations they get
            // UserEquation1, UserEquation1 + 1 and UserEquation1 + 2.
            var code = (int)ListItemCode.UserEquation1;
            if (collection.Count != 0)
            {
                foreach (var eq in this._userEquationCollection.UserEquationList)
                {
                   // ユーザー計算式
                    var listItemSetting = new DataSet.ItemCategoryDataSet.ListItem((ListItemCode)code);
                    (listItemSetting.ListItemSetting.ListItem as UserEquationListItem).UpdateUserEquationData(eq.Value);
                    // The name is read after the equation data is applied, so it shows that
                    // equation.
                    listItemSetting.Name = listItemSetting.ListItemSetting.ListItem.DispString();
                    this._listItemSettingTable.Add(listItemSetting);
                    // Each equation is linked to two categories, Other_Major and Special_Medium.
                    this._relationItemCategoryListItemTable.Add(new RelationItemCategoryListItem(ListItemCategoryConst.Other_Major, (ListItemCode)code));
                    this._relationItemCategoryListItemTable.Add(new RelationItemCategoryListItem(ListItemCategoryConst.Special_Medium, (ListItemCode)code));
                    code++;
                }
            }
        }
        /// <summary>
        /// ユーザ計算式を更新します。
        /// </summary>
        /// <param name="equation">ユーザ計算式</param>
        public void UpdateUserEquation(UserEquation equation)
        {
            // Finds an item by equation ID; the query is lazy, so Any and each FirstOrDefault
            // below run it again.
            var listItem = _listItemSettingTable.Where(i => { return (i.ListItemSetting.ListItem is UserEquationListItem) && (i.ListItemSetting.ListItem as UserEquationListItem).EquationData.ID.Equals(equation.ID); });
            // ユーザ計算式が見つかったら、更新
            if (listItem.Any())
            {
                (listItem.FirstOrDefault().ListItemSetting.ListItem as UserEquationListItem).UpdateUserEquationData(equation);
                // Here the name comes from equation.Name, while SetUserEquation takes it from
                // DispString.
                listItem.FirstOrDefault().Name = equation.Name;
            }
        }
        /// <summary>
        /// 項目分類の項目リストを返します。
        /// </summary>
        /// <param name="showPropertyAndOthers">プロパティ・その他項目の表示が許可されていたらtrue</param>
        /// <returns>項目分類の項目リスト</returns>
        public IEnumerable<ItemCategory> GetItemCategoryMajor( bool showPropertyAndOthers )
        {
            // When false, the Property_Major and Other_Major categories are left out of the
            // result.
            if (showPropertyAndOthers)
            {
                // プロパティ及びその他を含めた項目を返す。
                return _itemCategoryMajorTable;
            }
            // プロパティ及びその他を含まない項目のリストを返す。（measurementのみ）
            return _itemCategoryMajorTable.Where( c => { return c.Id != ListItemCategoryConst.Property_Major && c.Id != ListItemCategoryConst.Other_Major; } );
        }
        /// <summary>
        /// 項目分類中項目のリストを返します。
        /// </summary>
        /// <returns>項目分類中項目のリスト</returns>
        public IEnumerable<ItemCategory> GetItemCategoryMedium()
        {
            // Hands back the table itself rather than a copy.
            return _itemCategoryMediumTable;
        }
        /// <summary>
        /// 項目分類中項目リレーションのリストを返します。
        /// </summary>
        /// <returns>項目分類中項目リレーションのリスト</returns>
        public IEnumerable<RelationItemCategory> GetRelationCategory()
        {
            return _relationCategoryTable;
        }
        /// <summary>
        /// 中項目に含まれる項目リストを返します。
        /// </summary>
        /// <param name="mediumId">中項目ID</param>
        /// <returns>項目リスト</returns>
        public IEnumerable<IListItemSetting> GetListItemSettings( long mediumId )
        {
            // One result per relation row in the medium category, in table order: the first
            // setting with the matching code is deep-cloned, so a code linked twice gives two
            // clones.
            return _relationItemCategoryListItemTable
                .Where( x => { return x.CategoryId == mediumId; } )
                .Select( x => { return _listItemSettingTable.Where( y => { return y.Id == x.ListItemCode; } ).Select( y => { return y.ListItemSetting; } ).FirstOrDefault().DeepClone(); } ).ToList();
        }
        /// <summary>
        /// 項目の設定リストを返す
        /// </summary>
        /// <param name="keywords">追加キーワード</param>
        /// <returns>項目の設定リスト</returns>
        public IEnumerable<IListItemSetting> GetListItemSettings(params string[] keywords)
        {
            // 何もキーワードが設定されていない場合は、値を返さない
            if (keywords.All(x => { return string.Empty.Equals(x); })) return Enumerable.Empty<IListItemSetting>();

            // キーワードに "∆" が登録されているかを判定
            var findDelta = keywords.All(x => { return x.Equals(CanvasTextObject.Delta); });
            // findDelta is true only when every keyword is exactly Delta; otherwise Delta is
            // replaced by TriangleMarker in the keywords here and in each name below, so the two
            // match each other. Calling with no keywords, or only empty ones, has already returned
            // an empty result.
            if (!findDelta)
            {
                // 部分アンドキーワードからΔを除外
                keywords = keywords.Select(x => { return x.Replace(CanvasTextObject.Delta, CanvasTextObject.TriangleMarker); }).ToArray();
            }
            // キーワードを大文字に変換
            var queryKeyword = keywords.Select(x => { return x.ToUpper(); });

            // AND search: a name matches only when it contains every keyword. For example, "ab"
            // and "C" become "AB" and "C", which both occur in the name "Abc" once it is
            // upper-cased to "ABC".
            return this._listItemSettingTable
                .Where(x =>
                {
                    // Names are upper-cased the same way as the keywords, which makes the match
                    // case-insensitive.
                    var keyword = x.Name.ToUpper();
                    // キーワードに∆が含まれない場合は、キーワードと対象文字列から∆を除外した状態で判定
                    if (!findDelta)
                    {
                        keyword = keyword.Replace(CanvasTextObject.Delta, CanvasTextObject.TriangleMarker);
                    }
                    // 全キーワードと一致し検索ワードが見つかった場合は、リスト項目をチェックする。（アンドキーワード検索）
                    foreach (var item in queryKeyword)
                    {
                        // An empty keyword is found at index 0, so empty strings mixed with real
                        // keywords filter nothing out.
                        if (keyword.IndexOf(item) == -1)
                            return false;
                    }

                    // 該当する項目リストかをチェック
                    return true;
                }).Select(x => x.ListItemSetting.DeepClone()).ToList();
        }
        /// <summary>
        /// プロパティ項目かを判定する
        /// </summary>
        /// <param name="listItem">リスト項目</param>
        /// <returns>プロパティ項目リストの場合はtrue</returns>
        public bool IsPropertyListItem(IListItem listItem)
        {
            // True when any Property_Major relation row has a code equal to the item's Id.
            return CategoryListItems(ListItemCategoryConst.Property_Major).Any(i => (int)i.ListItemCode == listItem.Id);
        }
        /// <summary>
        /// その他項目かを判定する
        /// </summary>
        /// <param name="listItem">リスト項目</param>
        /// <returns>その他項目リストの場合はtrue</returns>
        public bool IsOthersListItem(IListItem listItem)
        {
            // Same test as IsPropertyListItem, against the Other_Major rows.
            return CategoryListItems(ListItemCategoryConst.Other_Major).Any(i => (int)i.ListItemCode == listItem.Id);
        }
        /// <summary>
        /// カテゴリ毎のリスト項目を返します。
        /// </summary>
        /// <param name="categoryId">カテゴリId</param>
        /// <returns>指定カテゴリリスト項目を返す。</returns>
        private IEnumerable<RelationItemCategoryListItem> CategoryListItems(long categoryId)
        {
            // A lazy filter, evaluated against the table as it stands when the caller enumerates
            // it.
            return _relationItemCategoryListItemTable.Where( t => { return t.CategoryId == categoryId; } );
        }
    }
}
