using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.NewCMSA.Core.Helper {

    /// <summary>
    /// テーブル表示を置き換えるセルのリストの作成時に使うクラス
    /// </summary>
    public class ListItemCreateHelper {

        /// <summary>
        /// Built once when the class is first used. Munsell columns come first, then the 2
        /// observers x 2 illuminants x 7 colour columns (28 items), then the spectral columns.
        /// Because the chain is lazy, every enumeration creates new SkinListItem instances.
        /// </summary>
        public static IEnumerable<SkinListItem> ManualListItems = (
            new List<SkinListItem>() {
                new SkinListItem(ListItemFactory.Create(ListItemCode.DataName)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.IndexStar)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.IndexNumberAndStar)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.GroupNumberAndStar)),
                new SkinListItem(ListItemFactory.Create(ListItemCode.GroupNumber)),
                // The group column is the group trait, which the graphs read to find each row.
                new SkinListItem(ListItemFactory.Create(ListItemCode.GroupTraits))
            }).Concat(CreateMunsellListItems())
            .Concat(CreateListItemsForObsCons())
            .Concat(CreateSpectrumListItems());

        /// <summary>
        /// Gives the three L*, a* and b* columns with the given observer and illuminant applied. N,
        /// V and C are not among them, so the condition is always used as given.
        /// </summary>
        public static List<SkinListItem> CreateLabListItemsWithObsCon(ObservationConditionItem condition) {

            List<SkinListItem> borderOriginalItems = new List<SkinListItem>();
            borderOriginalItems.Add(new SkinListItem(ListItemFactory.Create(ListItemCode.Lab_L)));
            borderOriginalItems.Add(new SkinListItem(ListItemFactory.Create(ListItemCode.Lab_a)));
            borderOriginalItems.Add(new SkinListItem(ListItemFactory.Create(ListItemCode.Lab_b)));

            List<SkinListItem> skinListItemsWithObsCon = new List<SkinListItem>();
            // The called method empties borderOriginalItems. The new list only takes its value
            // from the out parameter.
            ApplyObservationConditionToListItems(borderOriginalItems, condition, out skinListItemsWithObsCon);
            return skinListItemsWithObsCon;
        }

        /// <summary>
        /// 観察光源条件を指定したSkinListItemに適応させる
        /// </summary>
        /// <param name="skinListItems">観察光源をしていを適応したいスキンリストアイテム</param>
        /// <param name="condition">観察光源条件</param>
        /// <param name="newSkinListItems">観察光源条件が適応された新しいスキンリストアイテム</param>
        public static void ApplyObservationConditionToListItems(List<SkinListItem> skinListItems, ObservationConditionItem condition, out List<SkinListItem> newSkinListItems) {
            newSkinListItems = new List<SkinListItem>();
            foreach (SkinListItem item in skinListItems) {

                // This clone is made and then thrown away, because the out call on the next line
                // replaces newItem.
                SkinListItem newItem = new SkinListItem(item.OriginalItem.DeepClone());
                ApplyObservationConditionToListItem(item, condition, out newItem);
                newSkinListItems.Add(newItem);
            }
            // Clears the caller's input list once copying is done. Callers must not reuse it after
            // the call.
            skinListItems.Clear();
        }

        /// <summary>
        /// 観察光源条件を指定したSkinListItemに適応させる
        /// </summary>
        /// <param name="skinListItem">観察光源をしていを適応したいスキンリストアイテム</param>
        /// <param name="condition">観察光源条件</param>
        /// <param name="newSkinListItem">観察光源条件が適応された新しいスキンリストアイテム</param>
        public static void ApplyObservationConditionToListItem(SkinListItem skinListItem, ObservationConditionItem condition, out SkinListItem newSkinListItem) {
            // Works on a deep clone, so the template item passed in keeps its original observation
            // condition.
            SkinListItem newSkinListItemTmp = new SkinListItem(skinListItem.OriginalItem.DeepClone());
            // Only items that implement ICalcColorListItem carry an observation condition. Other
            // items are returned as an unchanged clone.
            ICalcColorListItem calcColorListItem = newSkinListItemTmp.OriginalItem as ICalcColorListItem;
            if (calcColorListItem != null) {
                SetObservationCondition(calcColorListItem, condition);
            }
            newSkinListItem = newSkinListItemTmp;

        }

        private static void SetObservationCondition(ICalcColorListItem item, ObservationConditionItem condition) {
            // The Munsell columns N, V and C are always fixed to JIS2 with illuminant C, whatever
            // condition is passed in.
            if (item.Id == (int)ListItemCode.Munsell_C_Hue ||
            item.Id == (int)ListItemCode.Munsell_C_Value ||
            item.Id == (int)ListItemCode.Munsell_C_Chroma) {

                item.ObservationConditionItem.Observer = ObserverEnum.Deg2;
                item.ObservationConditionItem.Illuminant = IlluminantEnum.C;
                return;
            }
            item.ObservationConditionItem.Observer = condition.Observer;
            item.ObservationConditionItem.Illuminant = condition.Illuminant;
        }

        /// <summary>
        /// マンセルの色の値を表す値のリストを作る
        /// </summary>
        /// <returns></returns>
        private static IEnumerable<SkinListItem> CreateMunsellListItems() {
            List<SkinListItem> borderOriginalItems = new List<SkinListItem>();
            borderOriginalItems.Add(new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Hue)));
            borderOriginalItems.Add(new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Value)));
            borderOriginalItems.Add(new SkinListItem(ListItemFactory.Create(ListItemCode.Munsell_C_Chroma)));
            List<SkinListItem> munsellListItems = new List<SkinListItem>();
            // The condition passed here matches the one SetObservationCondition forces on N, V and
            // C anyway.
            ApplyObservationConditionToListItems(borderOriginalItems, new ObservationConditionItem() { Observer = ObserverEnum.Deg2, Illuminant = IlluminantEnum.C }, out munsellListItems);
            return munsellListItems;
        }

        /// <summary>
        /// スペクトルの値を表すSkinListItemのリストを作成する
        /// </summary>
        /// <returns>作成されたスペクトルの値を表すSkinListItemのリストのIEnumerable</returns>
        private static IEnumerable<SkinListItem> CreateSpectrumListItems() {
            // Picks every ListItemCode whose numeric value is in the range 400 to 700 inclusive,
            // in enum declaration order. A new code added in that range becomes a spectral column.
            return Enum.GetValues(typeof(ListItemCode)).Cast<ListItemCode>().Where((code) => ListItemCode.Spectral_400 <= code && code <= ListItemCode.Spectral_700).Select((code) => new SkinListItem(ListItemFactory.Create(code)));
        }
        /// <summary>
        /// 観察条件の値を表すSkinListItemのリストを作成する
        /// </summary>
        /// <returns>作成された観察条件の値を表すスキンリストアイテムのリストのIEnumerable</returns>
        private static IEnumerable<SkinListItem> CreateListItemsForObsCons() {
            List<SkinListItem> borderOriginalItems = new List<SkinListItem> {
                // The original L, a and b are L*, a* and b*, the next three.
                new SkinListItem(ListItemFactory.Create (ListItemCode.Lab_L))  ,
                new SkinListItem(ListItemFactory.Create (ListItemCode.Lab_a))  ,
                new SkinListItem(ListItemFactory.Create (ListItemCode.Lab_b))  ,
                new SkinListItem(ListItemFactory.Create (ListItemCode.LCh_C))  ,
                new SkinListItem(ListItemFactory.Create (ListItemCode.LCh_h))  ,
                new SkinListItem(ListItemFactory.Create (ListItemCode.S_Lab)),
                new SkinListItem(ListItemFactory.Create (ListItemCode.S_Lch))
            };

            // Order is observer, then illuminant, then column. For example, JIS2/D50 gives items 0
            // to 6 and JIS2/D65 gives items 7 to 13 (D50 and D65 are the illuminants
            // the observation condition setting offers).
            List<SkinListItem> skinListItems = new List<SkinListItem>();

            /// CD は観察条件で値が変わらないためループ処理から除外する
            foreach (ObserverEnum observer in new ObserverEnum[] { ObserverEnum.Deg2, ObserverEnum.Deg10 }) {
                foreach (IlluminantEnum illuminant in new IlluminantEnum[] { IlluminantEnum.D50, IlluminantEnum.D65 }) {
                    foreach (SkinListItem item in borderOriginalItems) {
                        List<SkinListItem> appliedItems = new List<SkinListItem>();
                        // Passes a one-item list so each column gets its own clone. appliedItems[0] is that
                        // single result.
                        ApplyObservationConditionToListItems(new List<SkinListItem> { item }, new ObservationConditionItem() { Observer = observer, Illuminant = illuminant }, out appliedItems);
                        skinListItems.Add(appliedItems[0]);
                    }
                }
            }
            return skinListItems;
        }
    }
}
