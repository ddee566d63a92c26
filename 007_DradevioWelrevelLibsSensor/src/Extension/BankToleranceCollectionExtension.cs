/*
 * Extension methods on BankToleranceCollection that build new collections by filtering list items,
 * merging tolerances from a second collection, or moving one group's items under another
 * GroupTrait. Each operation starts from CreateToleranceSetCollectionBuilder, which deep-copies
 * the source and calls the collection's own non-public builder factory by reflection. FilterCommon
 * removes from each group and from the total set every item that no IFilter accepts. The merge and
 * regrouping methods instead fill a fresh builder, using Copy to carry tolerance values and
 * HasEnabled to derive each group's judgeable flag before Build.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using System.Reflection;


namespace DradeVio.Welrevel.Libs.Sensor.Extension
{
    public static class BankToleranceCollectionExtension
    {
        #region static fields
        /// <summary>
        /// メソッドキャッシュ
        /// </summary>
        private static Dictionary<string, MethodInfo> _methodDic = new Dictionary<string, MethodInfo>();
        #endregion

        #region Public Methods
        /// <summary>
        /// 自分自身のディープコピーを引数にToleranceSetCollectionBuilderのインスタンスを作るのだ。
        /// </summary>
        /// <param name="bankToleranceCollection">拡張するインスタンス</param>
        /// <returns>ディープコピーを引数にToleranceSetCollectionBuilderのインスタンス</returns>
        public static ToleranceSetCollectionBuilder CreateToleranceSetCollectionBuilder(this BankToleranceCollection bankToleranceCollection)
        {
            // The non-public factory below is invoked on this copy, not on the extended instance.
            BankToleranceCollection base1 = bankToleranceCollection.DeepCopy();

            // Looks up the parameterless non-public instance method of BankToleranceCollection
            // whose name matches this extension, invokes it with no arguments and casts the
            // result; the lookup is cached by name through GetMethod.
            return (ToleranceSetCollectionBuilder)GetMethod(nameof(CreateToleranceSetCollectionBuilder), BindingFlags.NonPublic | BindingFlags.Instance, null).Invoke(base1, new object[0]);
        }

        /// <summary>
        /// 詰め直す
        /// </summary>
        /// <param name="bankToleranceCollection">拡張するインスタンス</param>
        /// <param name="listItems">品目情報</param>
        /// <returns>フィルターされたBankToleranceCollection</returns>
        public static BankToleranceCollection Filter(this BankToleranceCollection bankToleranceCollection, params IListItem[] listItems)
        {
            List<IFilter> filters = new List<IFilter>();

            // A single ListItemFilter holds all given items, and FilterCommon keeps an item when
            // it matches any of them, so passing no items removes every item from every group and
            // from the total.
            filters.Add(new ListItemFilter().SetCondition(listItems));

            return FilterCommon(bankToleranceCollection, filters).Build();
        }

        /// <summary>
        /// ユーザー光源をセットするメソッドなのだ
        /// </summary>
        /// <param name="bankToleranceCollection">拡張するインスタンス</param>
        /// <param name="userIlluminant">ユーザー光源情報</param>
        /// <returns>ユーザー光源情報がセットされたコレクション</returns>
        public static BankToleranceCollection Filter(this BankToleranceCollection bankToleranceCollection, Dictionary<SensorIlluminantEnum, UserIlluminantDocumentData> userIlluminant)
        {
            List<IFilter> filters = new List<IFilter>();

            // One filter is made per dictionary value from that illuminant's name and data list.
            // Filters are OR-ed, so an empty dictionary leaves no filter and FilterCommon removes
            // every item.
            foreach (var userIlluminantData in userIlluminant.Values)
            {
                filters.Add(new ListItemWithUserIlluminantValueFilter().SetCondition((userIlluminantData.Name, userIlluminantData.DataList)));
            }

            return FilterCommon(bankToleranceCollection, filters).Build();
        }

        /// <summary>
        /// フィルタを行います。
        /// </summary>
        /// <param name="baseBankToleranceCollection"></param>
        /// <param name="anotherBankToleranceCollection"></param>
        /// <returns></returns>
        public static BankToleranceCollection Filter(this BankToleranceCollection baseBankToleranceCollection, BankToleranceCollection anotherBankToleranceCollection)
        {
            // r starts empty and becomes the result; f is a copy of the other collection supplying
            // overriding tolerances; t is a copy of this collection supplying the item list and
            // fallback tolerances.
            ToleranceSetCollectionBuilder rTSetCBuilder = new ToleranceSetCollectionBuilder();
            ToleranceSetCollectionBuilder fTSetCBuilder = anotherBankToleranceCollection.CreateToleranceSetCollectionBuilder();
            ToleranceSetCollectionBuilder tTSetCBuilder = baseBankToleranceCollection.CreateToleranceSetCollectionBuilder();

            // NG-OK指標の設定を適用させる
            int level = anotherBankToleranceCollection.WarningLevel;

            Dictionary<GroupTrait, bool> gJudgeables = new Dictionary<GroupTrait, bool>();

            // Only groups and items present in this collection reach the result, so groups or
            // items found only in the other collection are dropped; for an item present in both,
            // the other collection's tolerance wins over this one's.
            foreach (var gtrait in baseBankToleranceCollection.Keys.ToArray())
            {
                var baseToleranceSetBuilder = tTSetCBuilder.ToleranceFor(gtrait);
                var updateToleranceSetBuilder = fTSetCBuilder.ToleranceFor(gtrait);
                var rToleranceSetBuilder = rTSetCBuilder.ToleranceFor(gtrait);

                bool judgable = false;
                foreach (var listItem in baseToleranceSetBuilder.Items.ToArray())
                {
                    IToleranceBuilder ufTolBuilder;

                    if (updateToleranceSetBuilder.TryGetToleranceBuilder(listItem, out ufTolBuilder))
                    {
                        Copy(ufTolBuilder, rToleranceSetBuilder.Add(listItem));
                    }
                    else if (baseToleranceSetBuilder.TryGetToleranceBuilder(listItem, out var ttTolBuilder))
                    {
                        Copy(ttTolBuilder, rToleranceSetBuilder.Add(listItem));
                    }
                    else
                    {
                        continue;
                    }

                    // ifof並びの内、一つでもenableを所持していたら、その判定は無視しない
                    if (!judgable && rToleranceSetBuilder.TryGetToleranceBuilder(listItem, out var rtTolBuilder))
                    {
                        // The check reads the tolerance just copied into the result, so an
                        // override from the other collection decides it, and once one item is
                        // enabled the rest of the group is not checked.
                        judgable = HasEnabled(rtTolBuilder);
                    }

                }

                gJudgeables.Add(gtrait, judgable);
            }

            rTSetCBuilder.SetGroupJudgeable(gJudgeables);

            bool totalJudgeable = false;

            // The total set becomes the union of all group items without duplicates; items are
            // added without Copy, so total entries keep whatever tolerance Add creates, and the
            // total judgeable flag is set to false.
            foreach (var gtrait in baseBankToleranceCollection.Keys.ToArray())
            {
                foreach (var item in tTSetCBuilder.ToleranceFor(gtrait).Items)
                {
                    if (!rTSetCBuilder.ToleranceForTotal().HasListItem(item))
                    {
                        rTSetCBuilder.ToleranceForTotal().Add(item);
                    }
                }
            }
            
            rTSetCBuilder.SetTotalJudgeable(totalJudgeable);
            // The warning level comes from the other collection, not from this one.
            rTSetCBuilder.SetWarningLevel(level);

            return rTSetCBuilder.Build();
        }

        /// <summary>
        /// 品目IDに紐付いた公差の画面表示上のGroupTraitを入れ替える
        /// </summary>
        /// <param name="baseBankToleranceCollection"></param>
        /// <param name="fromGroupTrait"></param>
        /// <param name="toGroupTrait"></param>
        /// <returns></returns>
        public static BankToleranceCollection ChangeGroupTrait(this BankToleranceCollection baseBankToleranceCollection, GroupTrait fromGroupTrait, GroupTrait toGroupTrait)
        {
            ToleranceSetCollectionBuilder rTSetCBuilder = new ToleranceSetCollectionBuilder();
            ToleranceSetCollectionBuilder tTSetCBuilder = baseBankToleranceCollection.CreateToleranceSetCollectionBuilder();

            // With a missing or identical trait nothing moves, and the result is just a rebuilt
            // copy of this collection.
            if (fromGroupTrait == null || toGroupTrait == null || fromGroupTrait.Equals(toGroupTrait))
            {
                return tTSetCBuilder.Build();
            }

            Dictionary<GroupTrait, bool> gJudgeables = new Dictionary<GroupTrait, bool>();

            foreach (var gtrait in baseBankToleranceCollection.Keys.ToArray())
            {
                bool judgeable = false;
                var tTSetBuilder = tTSetCBuilder.ToleranceFor(gtrait);
                ToleranceSetBuilder rTSetBuilder = null;
                GroupTrait setTrait = null;
                // Every group keeps its trait except fromGroupTrait, which is written under
                // toGroupTrait; e.g. groups A and B moved from A to C give result groups C and B.
                // If fromGroupTrait is not a key, all groups stay as they are.
                if (!gtrait.Equals(fromGroupTrait))
                {
                    setTrait = gtrait;
                }
                else
                {
                    setTrait = toGroupTrait;
                }

                // When the target trait already exists as another group, both groups write into
                // the same builder; an item that both hold keeps the first group's tolerance.
                rTSetBuilder = rTSetCBuilder.ToleranceFor(setTrait);

                foreach (var listItem in tTSetBuilder.Items.ToArray())
                {
                    // The return value is not checked; the item comes from this same builder's
                    // Items.
                    tTSetBuilder.TryGetToleranceBuilder(listItem, out var ttTolBuilder);
                    if (!rTSetBuilder.HasListItem(listItem))
                    {
                        Copy(ttTolBuilder, rTSetBuilder.Add(listItem));
                    }

                    if (!judgeable)
                    {
                        judgeable = HasEnabled(ttTolBuilder);
                    }
                }

                // If toGroupTrait is already a key of the base, the judgeable flags of both
                // groups are merged.
                gJudgeables.TryGetValue(setTrait, out var prevJudgeable);
                gJudgeables[setTrait] = prevJudgeable || judgeable;
            }

            rTSetCBuilder.SetGroupJudgeable(gJudgeables);

            bool totalJudgeable = false;

            foreach (var gtrait in baseBankToleranceCollection.Keys.ToArray())
            {
                foreach (var item in tTSetCBuilder.ToleranceFor(gtrait).Items)
                {
                    if (!rTSetCBuilder.ToleranceForTotal().HasListItem(item))
                    {
                        rTSetCBuilder.ToleranceForTotal().Add(item);
                    }
                }
            }

            rTSetCBuilder.SetTotalJudgeable(totalJudgeable);
            // The warning level is carried over from this collection unchanged; the total set is
            // rebuilt the same way as in the merge Filter.
            rTSetCBuilder.SetWarningLevel(baseBankToleranceCollection.WarningLevel);

            return rTSetCBuilder.Build();
        }

        /// <summary>
        /// 判定可能が入っているかチェックします。
        /// </summary>
        /// <param name="toleranceBuilder"></param>
        /// <returns></returns>
        private static bool HasEnabled(IToleranceBuilder toleranceBuilder)
        {
            bool enable = false;
            // Norm tolerances count as enabled by their Distance limit, upper-lower ones when
            // either bound is enabled, and any other builder type yields false.
            var norTolBuilder = toleranceBuilder as NormToleranceBuilder;

            if (norTolBuilder != null)
            {
                enable = norTolBuilder.Distance.Enabled;
            }
            else
            {
                var ulTolBuilder = toleranceBuilder as UpperLowerToleranceBuilder;
                if (ulTolBuilder != null)
                {
                    enable = ulTolBuilder.Lower.Enabled || ulTolBuilder.Upper.Enabled;
                }
            }

            return enable;
        }

        /// <summary>
        /// フィルタを行います。
        /// </summary>
        /// <param name="bankToleranceCollection">拡張するインスタンス</param>
        /// <param name="filter">フィルタ</param>
        /// <returns></returns>
        private static ToleranceSetCollectionBuilder FilterCommon(this BankToleranceCollection bankToleranceCollection, List<IFilter> filter)
        {
            // Filters are OR-ed, so one hit keeps an item. Items are snapshotted with ToArray
            // because the set is changed during the loop.
            Action<ToleranceSetBuilder> execution = (tSetBuilder) =>
            {
                // フィルタを実行して、フィルタ条件に当てはまるものは削除
                foreach (var item in tSetBuilder.Items.ToArray())
                {

                    bool hit = false;
                    foreach (var f in filter)
                    {
                        if (f.Execute(item))
                        {
                            hit = true;
                            break;
                        }
                    }

                    if (!hit)
                    {
                        tSetBuilder.Remove(item);
                    }

                }
            };

            // Filtering works on a builder made from a deep copy, so the extended collection keeps
            // all its items.
            ToleranceSetCollectionBuilder builder = bankToleranceCollection.CreateToleranceSetCollectionBuilder();

            // GroupTraitの数だけ繰り返し処理
            foreach (var groupTrait in bankToleranceCollection.Keys)
            {
                execution(builder.ToleranceFor(groupTrait));
            }

            // The total set is filtered by the same rules as the groups, independently of which
            // items the groups kept.
            ToleranceSetBuilder toleranceSetBuilder = builder.ToleranceForTotal();
            execution(toleranceSetBuilder);
            return builder;
        }

        /// <summary>
        /// 第一引数の内容を第二引数にコピーするのだ
        /// </summary>
        /// <param name="source">コピー元</param>
        /// <param name="dest">コピー先</param>
        private static void Copy(IToleranceBuilder source, IToleranceBuilder dest)
        {
            // Mismatched runtime types copy nothing, leaving dest as Add created it.
            if (source.GetType() != dest.GetType())
            {
                // この型は想定外
                return;
            }

            // Norm builders receive Warning and Distance; upper-lower builders receive Warning,
            // Upper and Lower; a builder of any other type is left untouched.
            var nor0TolBuilder = source as NormToleranceBuilder;
            if (nor0TolBuilder != null)
            {
                var nor1TolBuilder = dest as NormToleranceBuilder;
                if (nor1TolBuilder != null)
                {
                    nor1TolBuilder.Warning = nor0TolBuilder.Warning;
                    nor1TolBuilder.Distance = nor0TolBuilder.Distance;
                    return;
                }
            }

            var ul0ToleranceBuilder = source as UpperLowerToleranceBuilder;

            if (ul0ToleranceBuilder != null)
            {
                var ul1ToleranceBuilder = dest as UpperLowerToleranceBuilder;
                if (ul1ToleranceBuilder != null)
                {
                    ul1ToleranceBuilder.Warning = ul0ToleranceBuilder.Warning;
                    ul1ToleranceBuilder.Upper = ul0ToleranceBuilder.Upper;
                    ul1ToleranceBuilder.Lower = ul0ToleranceBuilder.Lower;
                }
            }
        }

        /// <summary>
        /// BankToleranceCollectionの拡張メソッドの内部でしか使わないメソッドは、ここにプライベート定義数するのだ。
        /// </summary>
        /// <param name="name">メソッド名</param>
        /// <param name="bindingAttr">関数検索オプション</param>
        /// <param name="types">引数</param>
        /// <returns>メソッド情報</returns>
        private static MethodInfo GetMethod(string name, BindingFlags bindingAttr, Type[] types = null)
        {
            // キャッシュをチェック
            if (!_methodDic.TryGetValue(name, out MethodInfo info))
            {
                // キャッシュに乗ってないときは、Reflectionで探す
                var type = typeof(BankToleranceCollection);
                // Null types selects the parameterless overload. The cache key is the name alone,
                // so a later call with the same name but other flags or types gets the first
                // result back, and a failed lookup caches null as well.
                if (types == null)
                {
                    types = new Type[0];
                }

                info = type.GetMethod(name, bindingAttr, null, types, null);

                // キャッシュに登録
                _methodDic.Add(name, info);
            }

            return info;
        }
        #endregion
    }
}
