/*
 * Pairs a list item with a group trait and derives a display string and the item's user illuminant
 * data from them. The constructor takes the string from the list item string factory. It appends a
 * bracketed trait label from a static table unless the trait is NoTrait or the item's code is on
 * the hide list. It also copies the illuminant from the item's observation condition when one is
 * set. UpdateUserIlluminant swaps that illuminant on both this object and the item, then rebuilds
 * the string by the same rule. ToDTO and FromDTO round-trip the item and trait through a version 1
 * DTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core
{
    /// <summary>
    /// IListItem・グループ特性情報保持クラス
    /// </summary>
    public class ListItemContent
    {
        #region フィールド
        /// <summary>
        /// Item
        /// </summary>
        private IListItem Item_;
        /// <summary>
        /// グループ特性
        /// </summary>
        private readonly GroupTrait GroupTrait_;
        /// <summary>
        /// 補助光源情報
        /// </summary>
        private UserIlluminantDocumentData UserIlluminantData_;
        /// <summary>
        /// 文字列表現
        /// </summary>
        private string DispString_;

        /// <summary>
        /// グループし得性のみVersionAでの文字列表現(Readonly)
        /// </summary>
        private static readonly Dictionary<GroupTrait, string> _groupTraitConverter = new Dictionary<GroupTrait, string> {
            { GroupTrait.NoTrait,                 string.Empty                                            },
            { GroupTrait.Sci,                     "[SCI]"                                                 },
            { GroupTrait.Sce,                     "[SCE]"                                                 },
            { new GroupTrait(UvCondition.Full),   "[" + UvCondition.Full.DispString     + "]"     },
            { new GroupTrait(UvCondition.Cut),    "[" + UvCondition.Cut.DispString      + "]"     },
            { new GroupTrait(UvCondition.Adjust), "[" + UvCondition.Adjust.DispString   + "]"     },
            { new GroupTrait(OpacityBacking.WhiteBack),   "[" + OpacityBacking.WhiteBack.DispString    + "]" },
            { new GroupTrait(OpacityBacking.BlackBack),   "[" + OpacityBacking.BlackBack.DispString    + "]" },
            { new GroupTrait(Geometry.Geo_ma25),        "[" + Geometry.Geo_ma25.DispString         + "]" },
            { new GroupTrait(Geometry.Geo_ma45),        "[" + Geometry.Geo_ma45.DispString         + "]" },
            { new GroupTrait(Geometry.Geo_ma75),        "[" + Geometry.Geo_ma75.DispString         + "]" },
            { new GroupTrait(Geometry.Geo_45_m15as_Left), "[" + Geometry.Geo_45_m15as_Left.DispString  + "]" },
            { new GroupTrait(Geometry.Geo_45_15as_Left),  "[" + Geometry.Geo_45_15as_Left.DispString   + "]" },
            { new GroupTrait(Geometry.Geo_45_25as_Left),  "[" + Geometry.Geo_45_25as_Left.DispString   + "]" },
            { new GroupTrait(Geometry.Geo_45_45as_Left),  "[" + Geometry.Geo_45_45as_Left.DispString   + "]" },
            { new GroupTrait(Geometry.Geo_45_75as_Left),  "[" + Geometry.Geo_45_75as_Left.DispString   + "]" },
            { new GroupTrait(Geometry.Geo_45_110as_Left), "[" + Geometry.Geo_45_110as_Left.DispString  + "]" },
            { new GroupTrait(Geometry.Geo_45_m15as_Right), "[" + Geometry.Geo_45_m15as_Right.DispString  + "]" },
            { new GroupTrait(Geometry.Geo_45_15as_Right),  "[" + Geometry.Geo_45_15as_Right.DispString   + "]" },
            { new GroupTrait(Geometry.Geo_45_25as_Right),  "[" + Geometry.Geo_45_25as_Right.DispString   + "]" },
            { new GroupTrait(Geometry.Geo_45_45as_Right),  "[" + Geometry.Geo_45_45as_Right.DispString   + "]" },
            { new GroupTrait(Geometry.Geo_45_75as_Right),  "[" + Geometry.Geo_45_75as_Right.DispString   + "]" },
            { new GroupTrait(Geometry.Geo_45_110as_Right), "[" + Geometry.Geo_45_110as_Right.DispString  + "]" },
            { new GroupTrait(Geometry.Geo_45_m15as_DP),       "[" + Geometry.Geo_45_m15as_DP.DispString        + "]" },
            { new GroupTrait(Geometry.Geo_45_15as_DP),        "[" + Geometry.Geo_45_15as_DP.DispString         + "]" },
            { new GroupTrait(Geometry.Geo_45_25as_DP),        "[" + Geometry.Geo_45_25as_DP.DispString         + "]" },
            { new GroupTrait(Geometry.Geo_45_45as_DP),        "[" + Geometry.Geo_45_45as_DP.DispString         + "]" },
            { new GroupTrait(Geometry.Geo_45_75as_DP),        "[" + Geometry.Geo_45_75as_DP.DispString         + "]" },
            { new GroupTrait(Geometry.Geo_45_110as_DP),       "[" + Geometry.Geo_45_110as_DP.DispString        + "]" },
        };

        /// <summary>
        /// グループし得性追加リスト（Readonly）
        /// </summary>
        /// <remarks>
        /// PCCA_3357
        /// ResolveList_4224 UK検収指摘16行目（QC-08　規格項目の光沢について）対応にて追加
        /// 処理対象：Materiality.Diffuse_Gloss_8degと、Materiality.Gloss_8degのみ対象
        ///（他にオプション品Materiality.N_Gloss_8degはあるが、これには対応しない）
        /// </remarks>
        private static IReadOnlyCollection<ListItemCode> _groupTraitHideList = new List<ListItemCode>
        {
            ListItemCode.Diff_Gloss_8deg,//展開光成分８度
            ListItemCode.Gloss_8deg,//8度
        };
        #endregion

        #region プロパティ
        /// <summary>
        /// Item
        /// </summary>
        public IListItem Item {
            get { return Item_; }
            private set { Item_ = value; }
        }
        /// <summary>
        /// GroupTrait
        /// </summary>
        public GroupTrait GroupTrait { get { return GroupTrait_; } }
        /// <summary>
        /// UserIlluminantData
        /// </summary>
        public UserIlluminantDocumentData UserIlluminantData {
            get { return UserIlluminantData_; }
            private set { UserIlluminantData_ = value; }
        }
        /// <summary>
        /// DispString
        /// </summary>
        public string DispString {
            get { return DispString_; }
            private set { DispString_ = value; }
        }
        #endregion

        #region 構築

        #endregion

        #region メソッド
        public ListItemContent(IListItem item, GroupTrait groupTrait)
        {
            // Item must be set before the check below, because NeedDispGroupTrait reads the Item
            // property rather than the parameter.
            Item = item;
            GroupTrait_ = groupTrait;
            // The label is skipped for NoTrait or when the item's code is on the hide list; for
            // example, a Gloss_8deg item with trait Sci shows only the factory string, while
            // another item with trait Sci shows the factory string followed by [SCI].
            if ((GroupTrait.IsNoTrait == true) || (NeedDispGroupTrait() == false))
            {
                DispString = Factory.ListItemStringFactory.GetListItemString( item );
            }
            else
            {
                // Any trait reaching this branch must be a key of the label table, since the
                // Dictionary indexer throws KeyNotFoundException for a missing key.
                DispString = Factory.ListItemStringFactory.GetListItemString( item ) + _groupTraitConverter[groupTrait];
            }
            
            // UserIlluminantData stays null unless the item is an ICalcColorListItem whose
            // observation condition reports a user illuminant; the cast on the next line relies on
            // that check.
            if (HasUserIlluminant( item ))
            {
                UserIlluminantData = ( ( item as ICalcColorListItem ).ObservationConditionItem.UserIlluminant );
            }
        }

        /// <summary>
        /// DTOからIListItemContent作成
        /// </summary>
        public static ListItemContent FromDTO( IListItemContentDTO dto )
        {
            // A null DTO is rejected with InvalidReadDataApplicationException rather than
            // producing an empty content.
            if ( dto == null )
            {
                // DTO無し
                throw new InvalidReadDataApplicationException( Resources.ListItemContent_FromDTO_E0 );
            }
            // Only version 1 is readable; any other version number throws NotSupportedException.
            if ( dto.Version == 1 )
            {
                return FromDTO_V1( dto );
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// 補助光源情報更新
        /// </summary>
        public void UpdateUserIlluminant( UserIlluminantDocumentData item )
        {
            // 補助光源選択中のListItmeであれば、入替を行う。
            if (HasUserIlluminant(Item))
            {
                // The new illuminant is written both to this object and to the item's observation
                // condition so the two stay the same; when the item has no user illuminant the
                // whole method does nothing.
                UserIlluminantData = item;
                (Item as ICalcColorListItem).ObservationConditionItem.UserIlluminant = item;
                // 表示文字列を更新する
                DispString = Item.DispString_Selected();
                // DispString was just reset from the item's DispString_Selected, not from the
                // factory used by the constructor; the trait label is then appended under the same
                // rule as in the constructor.
                if ((GroupTrait.IsNoTrait == false) && (NeedDispGroupTrait() == true))
                {
                    DispString += _groupTraitConverter[GroupTrait_];
                }
            }
        }

        /// <summary>
        /// 指定されたGUIDと、項目の補助光源のGUIDを比較し、一致するかどうか返す。
        /// </summary>
        public bool HasUserIlluminant(string guid)
        {
            // Returns false when no illuminant is held; otherwise the GUIDs are compared with
            // string ==, which is ordinal and case-sensitive.
            if ( UserIlluminantData == null )
            {
                return false;
            }
            return UserIlluminantData.GUID == guid;
        }

        /// <summary>
        /// 深いコピー
        /// </summary>
        /// <remarks>
        /// Item・GroupTrait・UserIlluminantDataのDeepCloneを返却する
        /// </remarks>
        public ListItemContent DeepClone()
        {
            // The copy is built from a deep clone of Item and the same GroupTrait, so its
            // DispString and UserIlluminantData are recomputed by the constructor from the cloned
            // item rather than taken from this instance.
            return new ListItemContent(
                this.Item.DeepClone(),
                this.GroupTrait);
        }
        #endregion

        #region メソッド - 勝手にプライベート
        /// <summary>
        /// 補助光源情報公開判定
        /// </summary>
        /// <remarks> ICalcColorListItem派生し補助光源持つ</remarks>
        private bool HasUserIlluminant( IListItem item )
        {
            // The as-cast yields null for items that are not ICalcColorListItem, which makes the
            // result false; a null observation condition also gives false.
            ICalcColorListItem listItem = item as ICalcColorListItem;
            return ( listItem != null
                  && listItem.ObservationConditionItem != null
                  && listItem.ObservationConditionItem.HasUserIlluminant() );
        }

        /// <summary>
        /// Itemに対してグループ特性追加表示が必要な場合はTrue
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// PCCA_3357
        /// ResolveList_4224 UK検収指摘16行目（QC-08　規格項目の光沢について）対応にて追加
        /// </remarks>
        private bool NeedDispGroupTrait()
        {
            // A null Item never gets a label. Otherwise Item.Id is cast to ListItemCode, and the
            // label is hidden only for codes in the hide list, which holds Diff_Gloss_8deg and
            // Gloss_8deg.
            if (Item == null)
            {
                return false;
            }
            //_groupTraitHideList内に含まれればFalseを返し、含まれなければTrueを返す。
            return !_groupTraitHideList.Contains((ListItemCode)Item.Id);
        }
        #endregion
        #region DTO変換
        /// <summary>
        /// ListItemDTOに変換
        /// </summary>
        public IListItemContentDTO ToDTO()
        {
            // Only the item and the trait are written, always as a version 1 DTO; DispString and
            // UserIlluminantData are not stored separately and are rebuilt by the constructor when
            // FromDTO_V1 reads the DTO back.
            return new ListItemContentDTO_V1(
                Item.ToIListItemDTO(),
                GroupTrait.ToDTO());
        }

        private static ListItemContent FromDTO_V1( IListItemContentDTO dto )
        {
            // A DTO that reports version 1 but is not a ListItemContentDTO_V1 is rejected with
            // InvalidReadDataApplicationException.
            ListItemContentDTO_V1 dtoV1 = dto as ListItemContentDTO_V1;
            if ( dtoV1 == null )
            {
                // 無し
                throw new InvalidReadDataApplicationException( Resources.ListItemContent_FromDTO_V1_E0 );
            }
            // The content is rebuilt through the public constructor, so the display string and
            // illuminant data follow the same rules as for a new instance.
            return new ListItemContent(
                        IListItemModelerFromDTO.FromDTO( dtoV1.Item, null ),
                        GroupTrait.FromDTO( dtoV1.GroupTrait ) );
        }
        #endregion
    }
}
