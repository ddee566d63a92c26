/*
 * Holds one default BankToleranceCollection per GroupTraitType, either built from a fixed item
 * list or restored from a version-1 DTO. GetDefaultTolerancesForSetting and GetDefaultTolerance
 * hand out copies made by DeepCopy, while Update writes into the held dictionary. For UvSettings,
 * Update merges the incoming values into the existing entry, and Cut and Adjust values are spread
 * to their sub-conditions. ToDTO wraps the live dictionary for saving.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class DefaultToleranceCollection
    {
        // 初期のユーザー警告設定レベルを80%とする
        private int _initialWaringLevel = 80;
        /// <summary>
        /// Lookups through the indexer throw KeyNotFoundException for a GroupTraitType that has no
        /// entry. The default constructor creates one entry per collection returned by
        /// AllGroupTraitCollection.
        /// </summary>
        private Dictionary<GroupTraitType, BankToleranceCollection> _defalutTolerances;

        public DefaultToleranceCollection()
        {
            Initialize();
        }

        /// <summary>
        /// Stores the given dictionary reference without copying it, so later changes made through
        /// Update are visible to the caller's dictionary.
        /// </summary>
        public DefaultToleranceCollection(Dictionary<GroupTraitType, BankToleranceCollection> collection)
        {
            DefalutTolerances = collection;
        }

        public Dictionary<GroupTraitType, BankToleranceCollection> DefalutTolerances
        {
            get { return _defalutTolerances; }
            set { _defalutTolerances = value; }
        }

        /// <summary>
        /// DTOからCoreオブジェクトに復元して返す
        /// ※データ復元に失敗した場合はInvalidReadDataApplicationException()を送出する
        /// </summary>
        /// <param name="dto"></param>
        /// <returns></returns>
        /// <exception cref="InvalidReadDataApplicationException"></exception>
        public static DefaultToleranceCollection FromDTO(IDefaultToleranceCollectionDTO dto)
        {
            if (dto == null) throw new InvalidReadDataApplicationException(Resources.NullReferenceException, "");
            // Only version 1 is restored; any other version throws NotImplementedException. The
            // as-cast yields null if the object is not a DefaultToleranceCollectionDTO_V1.
            if (dto.Version == 1) return FromDTO_V1(dto as DefaultToleranceCollectionDTO_V1);

            throw new NotImplementedException();
        }

        public static DefaultToleranceCollection FromDTO_V1(DefaultToleranceCollectionDTO_V1 dto)
        {
            var defalutTolerances = new Dictionary<GroupTraitType, BankToleranceCollection>();
            // Rebuilds each entry with BankToleranceCollection.FromDTO, keeping the same
            // GroupTraitType keys.
            return new DefaultToleranceCollection(dto.DefalutTolerances
                .ToDictionary(item => item.Key, item => BankToleranceCollection.FromDTO(item.Value)));
        }

        /// <summary>
        /// Builds a new dictionary so callers can edit the result without touching the held
        /// entries. Most types get a full copy. UvSettings is cut down to the selectable
        /// conditions: with useUvAdjust true the copy covers Adjust, Full and Cut; with it false it
        /// covers only Full and Cut.
        /// </summary>
        public Dictionary<GroupTraitType, BankToleranceCollection> GetDefaultTolerancesForSetting(bool useUvAdjust)
        {
            var result = new Dictionary<GroupTraitType, BankToleranceCollection>();
            foreach (var pair in DefalutTolerances)
            {
                if (pair.Key == GroupTraitType.UvSettings)
                {
                    if (useUvAdjust)
                    {
                        var uvCandidateTraits = new List<GroupTrait>()
                        {
                            new GroupTrait(UvCondition.Adjust),
                            new GroupTrait(UvCondition.Full),
                            new GroupTrait(UvCondition.Cut),
                        };
                        result.Add(pair.Key, pair.Value.DeepCopy(uvCandidateTraits));
                    }
                    else
                    {
                        var uvCandidateTraits = new List<GroupTrait>()
                        {
                            new GroupTrait(UvCondition.Full),
                            new GroupTrait(UvCondition.Cut),
                        };
                        result.Add(pair.Key, pair.Value.DeepCopy(uvCandidateTraits));
                    }
                }
                else
                {
                    // Non-UV types are copied without restricting the traits.
                    result.Add(pair.Key, pair.Value.DeepCopy());
                }
            }
            return result;
        }

        /// <summary>
        /// UvSettings is merged into the existing entry so that the derived Cut and Adjust
        /// sub-conditions are filled in too. Any other type is replaced by the passed instance
        /// itself, not a copy, and is added if it was missing.
        /// </summary>
        public void Update(GroupTraitType gtype, BankToleranceCollection defaultTolerance)
        {
            if (gtype == GroupTraitType.UvSettings)
            {
                SetUvConditionDefaultTolerances(gtype, defaultTolerance);
            }
            else
            {
                DefalutTolerances[gtype] = defaultTolerance;
            }
        }

        /// <summary>
        /// GroupTraitCollectionタイプを指定して、現在保持しているデフォルト値のコピーを返す
        /// </summary>
        /// <param name="collection"></param>
        /// <returns></returns>
        public BankToleranceCollection GetDefaultTolerance(GroupTraitCollection collection)
        {
            // The copy is limited to the traits of the given collection. It throws
            // KeyNotFoundException if the collection's Type has no entry.
            return DefalutTolerances[collection.Type].DeepCopy(collection.GroupTraits);
        }
        
        public IDefaultToleranceCollectionDTO ToDTO()
        {
            // Hands over the live dictionary, not a copy.
            return new DefaultToleranceCollectionDTO_V1(DefalutTolerances);
        }
        
        private BankToleranceCollection CreateDeepCopy(GroupTraitType type)
        {
            // Full copy of one type's entry, with no trait filter.
            return DefalutTolerances[type].DeepCopy();
        }

        private void Initialize()
        {
            // Every entry is built from the same item list, judgeable map pattern and warning
            // level, so all types start out alike.
            var itemCollection = GetInitialListItemCollection();
            _defalutTolerances = new Dictionary<GroupTraitType, BankToleranceCollection>();
            var builder = new DefaultToleranceBuilder();
            foreach (var defaultgitem in GroupTraitCollection.AllGroupTraitCollection())
            {
                var isBanndJudgeable = new Dictionary<GroupTrait, bool>();
                // 初期ではBankToleranceは全バンク判定
                isBanndJudgeable = defaultgitem.ToDictionary(i => i, i => false);
                // Add throws if AllGroupTraitCollection yields two collections with the same Type.
                _defalutTolerances.Add(defaultgitem.Type, builder.Build(defaultgitem, itemCollection, isBanndJudgeable, _initialWaringLevel, false));
            }
        }

        private ListItemCollection GetInitialListItemCollection()
        {
            // Fixed items used only by Initialize: dE, dL, da and measurement time. Each is scoped
            // per bank under the default observation condition.
            var collection = new ListItemCollection(new IListItem[]
            {
                new ColorListItem(-1101, ObservationConditionItem.DefaultObservationConditionItem, true,
                    ListItemScope.EachBank, Resources.dE, Resources.ItemDescriptionDeltaE, 2),
                new ColorListItem(-1102, ObservationConditionItem.DefaultObservationConditionItem, true,
                    ListItemScope.EachBank, Resources.dL, Resources.ItemDescriptionDeltaL, 2),
                new ColorListItem(-1103, ObservationConditionItem.DefaultObservationConditionItem, true,
                    ListItemScope.EachBank, Resources.da, Resources.ItemDescriptionDeltaA, 2),
                new ColorListItem(-6000, ObservationConditionItem.DefaultObservationConditionItem, true,
                    ListItemScope.EachBank, Resources.DataMeasurementTime,
                    Resources.ItemDescriptionDataMeasurementTime, 2)
            });
            return collection;
        }

        private void SetUvConditionDefaultTolerances(GroupTraitType gtype, BankToleranceCollection defaultTolerance)
        {
            // UV条件に変更がはいったので、現在保持しているGroupTraitCollectionから、改めてBankToleranceCollectionを作成し
            // 置き換えた方がよいんだけど。身動き取れなくなるためやめざるをえない。間違えない程度に、代入するロジックを工夫している
            foreach (var pair in defaultTolerance)
            {
                // This lookup runs before the UV type check, so every key of the incoming
                // collection must be present in IsGroupJudgeable, even keys that are then skipped.
                var isBankJudgeable = defaultTolerance.IsGroupJudgeable[pair.Key];
                // Traits whose property is not a UvCondition are ignored.
                if (!(pair.Key.Property is UvCondition uv))
                    continue;

                // The total, judge-item and warning settings are copied inside the loop, so they
                // are copied only if the incoming collection holds at least one UvCondition trait.
                DefalutTolerances[gtype].IsTotalJudgeable = defaultTolerance.IsTotalJudgeable;
                DefalutTolerances[gtype].UpdateTotalTolerance(defaultTolerance.TotalTolerance);
                DefalutTolerances[gtype].UpdateJudgeItems(defaultTolerance.JudgeItems);
                DefalutTolerances[gtype].SetWarningLevel(defaultTolerance.WarningLevel);
                // UV values not listed here set nothing, including a sub-condition such as Cut400
                // that appears directly in the input. For example, input holding Full and Cut
                // makes six SetBankTolerance calls: Full, Cut and the four Cut variants, all
                // taking the Cut tolerance.
                switch (uv.Value)
                {
                    case UvConditionEnum.Full:
                        DefalutTolerances[gtype].SetBankTolerance(pair.Key, pair.Value, isBankJudgeable);
                        break;
                    case UvConditionEnum.Cut:
                        DefalutTolerances[gtype].SetBankTolerance(pair.Key, pair.Value, isBankJudgeable);
                        // The four cut variants take the Cut tolerance and judgeable flag
                        // unchanged.
                        var cut400 = new GroupTrait(UvCondition.Cut400);
                        var cut420 = new GroupTrait(UvCondition.Cut420);
                        var cut400Low = new GroupTrait(UvCondition.Cut400Low);
                        var cut420Low = new GroupTrait(UvCondition.Cut420Low);
                        DefalutTolerances[gtype].SetBankTolerance(cut400, pair.Value, isBankJudgeable);
                        DefalutTolerances[gtype].SetBankTolerance(cut420, pair.Value, isBankJudgeable);
                        DefalutTolerances[gtype].SetBankTolerance(cut400Low, pair.Value, isBankJudgeable);
                        DefalutTolerances[gtype].SetBankTolerance(cut420Low, pair.Value, isBankJudgeable);
                        break;
                    case UvConditionEnum.Adjust:
                        DefalutTolerances[gtype].SetBankTolerance(pair.Key, pair.Value, isBankJudgeable);
                        // The Adjust tolerance and flag are copied to the four N/L cut conditions.
                        var candidateTrait = new GroupTrait(UvCondition.Cut400N);
                        var candidateCut400LTrait = new GroupTrait(UvCondition.Cut400L);
                        var candidateCut420Trait = new GroupTrait(UvCondition.Cut420N);
                        var candidateCut420LTrait = new GroupTrait(UvCondition.Cut420L);
                        DefalutTolerances[gtype].SetBankTolerance(candidateTrait, pair.Value, isBankJudgeable);
                        DefalutTolerances[gtype].SetBankTolerance(candidateCut400LTrait, pair.Value, isBankJudgeable);
                        DefalutTolerances[gtype].SetBankTolerance(candidateCut420Trait, pair.Value, isBankJudgeable);
                        DefalutTolerances[gtype].SetBankTolerance(candidateCut420LTrait, pair.Value, isBankJudgeable);
                        break;
                }
            }
        }
    }
}
