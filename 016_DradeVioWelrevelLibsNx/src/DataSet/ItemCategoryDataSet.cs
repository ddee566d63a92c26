using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.DataSet
{
    /// <summary>
    // カテゴリーデータインポートのカテゴリー欄に入力できる文言と表示文言が対になったデータセット
    /// </summary>
    public class ItemCategoryDataSet
    {

        #region Private Fields
        /// <summary>
        /// Both counters are static, so every instance and caller in the process shares one
        /// sequence; they start at 0 and are never reset by this class.
        /// </summary>
        private static long _relationItemCategoryId;
        /// <summary>
        /// Numbered independently of _relationItemCategoryId, so the two sequences may hand out the
        /// same value for different kinds of record.
        /// </summary>
        private static long _relationItemCategoryListItemId;
        #endregion

        #region Public Method
        /// <summary>
        /// カテゴリデータのシーケンスを取得する
        /// </summary>
        /// <returns>カテゴリデータのシーケンス値</returns>
        public static long Sequence_RelationItemGategoryId_Next
        {
            // Post-increment returns the value before adding one: with the counter at 5 this
            // yields 5 and leaves 6. Reading the getter consumes a number. It is not atomic, so
            // two threads may receive the same value.
            get { return _relationItemCategoryId++; }
        }
        /// <summary>
        /// カテゴリデータのシーケンスを取得する
        /// </summary>
        /// <returns>カテゴリデータのシーケンス値</returns>
        public static long Sequence_RelationItemCategoryId_Current
        {
            // Returns the next value Next will hand out, not the last one issued: after Next
            // returned 5, this reads 6.
            get { return _relationItemCategoryId; }
        }

        /// <summary>
        /// カテゴリデータのシーケンスを取得する
        /// </summary>
        /// <returns>カテゴリデータのシーケンス値</returns>
        public static long Sequence_RelationItemCategoryListItemId_Next
        {
            // Same post-increment rule as the category counter: each read returns the current
            // value, then advances it by one, without locking.
            get { return _relationItemCategoryListItemId++; }
        }
        /// <summary>
        /// カテゴリデータのシーケンスを取得する
        /// </summary>
        /// <returns>カテゴリデータのシーケンス値</returns>
        public static long Sequence_RelationItemCategoryListItemId_Current
        {
            // Reads without advancing, so it equals the id the next call to
            // Sequence_RelationItemCategoryListItemId_Next will return.
            get { return _relationItemCategoryListItemId; }
        }
        /// <summary>
        /// ItemCategoryDataSet default constructor
        /// </summary>
        public ItemCategoryDataSet()
        {
        }
        #endregion

        #region Concrete Class for ListItem

        /// <summary>
        /// Pairs a ListItemCode with its setting object and the display string that setting
        /// produces.
        /// </summary>
        public class ListItem
        {
            #region public Property
            /// <summary>
            /// List item code
            /// </summary>
            public ListItemCode Id { get; set; }
            /// <summary>
            /// Set from the setting's display string in the constructor, not from the code itself.
            /// </summary>
            public string Name { get; set; }
            /// <summary>
            /// Created by the factories for the given code, so Name depends on this object being
            /// non-null.
            /// </summary>
            public IListItemSetting ListItemSetting { get; set; }
            #endregion

            /// <summary>
            /// デフォルトコンストラクタ
            /// </summary>
            public ListItem(ListItemCode id)
            {
                Id = id;

                // Setting must be built first because the next line reads its ListItem to produce
                // Name.
                ListItemSetting = ListItemSettingFactory.Create(ListItemFactory.Create(id));
                Name = ListItemSetting.ListItem.DispString();

            }


        }
        #endregion

        #region Concrete Class for Category
        /// <summary>
        /// Immutable value type: id and name are fixed at construction.
        /// </summary>
        public struct ItemCategory
        {
            #region Private Fields
            private readonly long _id;
            private readonly string _name;
            #endregion
            #region Public Property
            /// <summary>
            /// カテゴリーのID
            /// </summary>
            public long Id { get { return _id; } }
            /// <summary>
            /// カテゴリーの文言
            /// </summary>
            public string Name { get { return _name; } }
            #endregion

            /// <summary>
            /// デフォルトコンストラクタ
            /// </summary>
            /// <param name="id"> ItemCategory id </param>
            /// <param name="name"> ItemCategory name </param>
            public ItemCategory(long id , string name)
            {
                _id = id;
                // The stored name is the translated text, not the key that was passed in, so
                // comparing Name against the raw input string may not match.
                _name = TheGlobalization.Default.T((IDString)name);
            }
        }
        /// <summary>
        /// カテゴリーと価格グループの紐付け用Struct
        /// 
        /// 内部データアクセス用IDと、価格グループのListItemCode、カテゴリーデータの紐付け
        /// </summary>
        public struct RelationItemCategory
        {
            /// <summary>
            /// 内部アクセスID
            /// </summary>
            public long Id { get; set; }
            /// <summary>
            /// 価格グループのListItemCode
            /// </summary>
            public long CategoryGroupId { get; set; }

            /// <summary>
            /// カテゴリーデータ
            /// </summary>
            public long CategoryId { get; set; }

            /// <summary>
            /// デフォルトコンストラクタ
            /// </summary>
            /// <param name="id"> RelationItemCategory id </param>
            /// <param name="categoryGroupId"> Category group id </param>
            /// <param name="categoryId"> ItemCategory id </param>
            public RelationItemCategory(long id, long categoryGroupId, long categoryId)
            {
                // Stores the three values as given; no check ties CategoryGroupId or CategoryId to
                // existing records.
                this.Id = id;
                this.CategoryGroupId = categoryGroupId;
                this.CategoryId = categoryId;
            }
        }
        /// <summary>
        /// カテゴリーと価格グループの紐付け用クラス
        /// 
        /// 内部データアクセス用IDと、カテゴリーデータ、ListItemCodeの紐付け
        /// </summary>
        public class RelationItemCategoryListItem
        {
            /// <summary>
            /// 内部アクセスID
            /// </summary>
            public long Id { get; set; }
            /// <summary>
            /// カテゴリーデータのID
            /// </summary>
            public long CategoryId { get; set; }
            /// <summary>
            /// 価格グループのListItemCode
            /// </summary>
            public ListItemCode ListItemCode { get; set; }

            /// <summary>
            /// デフォルトコンストラクタ
            /// </summary>
            /// <param name="id"> RelationItemCategoryListItem id </param>
            /// <param name="categoryId"> ItemCategory id </param>
            /// <param name="listItemId"> ListItemCode </param>
            public RelationItemCategoryListItem(long id, long categoryId, ListItemCode listItemId)
            {
                // Stored as given with no validation; ids are expected to come from
                // Sequence_RelationItemCategoryListItemId_Next.
                this.Id = id;
                this.CategoryId = categoryId;
                this.ListItemCode = listItemId;
            }

            /// <summary>
            /// IDをシーケンスから採番するコンストラクタ
            /// </summary>
            /// <param name="categoryId"> ItemCategory id </param>
            /// <param name="listItemId"> ListItemCode </param>
            public RelationItemCategoryListItem(long categoryId, ListItemCode listItemId)
                : this(Sequence_RelationItemCategoryListItemId_Next, categoryId, listItemId)
            {
            }
        }
        #endregion
    }

}
