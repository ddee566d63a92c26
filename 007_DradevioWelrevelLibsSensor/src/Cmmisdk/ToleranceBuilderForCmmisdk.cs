/*
 * Converts tolerance settings given in the CMMISDK form into a BankToleranceCollection by feeding
 * a shared ToleranceSetCollectionBuilder. Callers first chain the fluent setters to record
 * observer/illuminant pairs, per-group ("bank") and total tolerance entries, and measurement
 * conditions, then call Build. Build takes one of two paths: when dummy tolerance types were
 * given, it only registers empty groups; otherwise PreBuild maps each tolerance entry to a list
 * item and a group trait, fills every item × group cell, and marks which groups and the total can
 * be judged. Raw SDK integers are scaled to doubles on the way in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Dradevio.CMMISDK.API;
using DradeVio.Welrevel.Libs.Core;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.Factory;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.Extension;

namespace DradeVio.Welrevel.Libs.Sensor.Cmmisdk
{
    /// <summary>
    /// The fluent setters all return this, so calls can be chained in any order before Build; only
    /// Build and BuildEmpty produce output.
    /// </summary>
    public class ToleranceBuilderForCmmisdk
    {
        /// <summary>
        /// Kept for the life of the instance and never replaced, so a second Build call works on
        /// the same builder rather than a fresh one.
        /// </summary>
        private ToleranceSetCollectionBuilder _builder = new ToleranceSetCollectionBuilder();

        /// <summary>
        /// Bank entries feed the per-group tolerances and total entries feed the total tolerance;
        /// each entry's ObsIll indexes into _observers and _illuminants.
        /// </summary>
        private IList<ToleranceBaseData> _toleranceBankDatas = new List<ToleranceBaseData>();
        private IList<ToleranceBaseData> _toleranceTotalDatas = new List<ToleranceBaseData>();

        /// <summary>
        /// Parallel lists: index i of each forms one observation condition, so AddObserver and
        /// AddIlluminant must be called in matching order and the same number of times.
        /// </summary>
        private IList<_CMMISDK_Observer> _observers = new List<_CMMISDK_Observer>();
        private IList<_CMMISDK_Illuminant> _illuminants = new List<_CMMISDK_Illuminant>();

        /// <summary>
        /// A negative value means no warning level was set; both build paths pass it on only when
        /// it is zero or more.
        /// </summary>
        private int _warningLevel = -1;

        /// <summary>
        /// NoSpecularComponents and MultiAngle each set their own flag and clear the other, so at
        /// most one is true and the last call wins.
        /// </summary>
        private bool _noSpecularComponents = false;
        private bool _multiAngle = false;

        /// <summary>
        /// Holds the kL/kC/kH coefficients per tolerance type and formula; Parametriccoefficients
        /// keeps the first value registered for a key.
        /// </summary>
        private IDictionary<(_CMMISDK_ToleranceType, _CMMISDK_ParametricId), CMMISDK_ParametricCoef> _parametricDic = 
            new Dictionary<(_CMMISDK_ToleranceType, _CMMISDK_ParametricId), CMMISDK_ParametricCoef>();

        /// <summary>
        /// A non-empty _dummyToleranceTypes switches Build to the path that registers groups
        /// without any list items.
        /// </summary>
        private IEnumerable<_CMMISDK_ToleranceType> _dummyToleranceTypes;
        private IEnumerable<_CMMISDK_ToleranceType> _dummyToleranceTypesTotal;

        /// <summary>
        /// Checked in ConvertToGroupTraits: opacity mode maps SPEC and SCE types to white and black
        /// backing groups.
        /// </summary>
        private _CMMISDK_MeasMode _measMode = _CMMISDK_MeasMode.MEASMODE_NONE;
        private _CMMISDK_Uv _measUv;

        private IEnumerable<_CMMISDK_ToleranceType> _toleranceTypes = Enumerable.Empty<_CMMISDK_ToleranceType>();

        /// <summary>
        /// Groups that must appear in the result even when no tolerance entry maps to them; such
        /// groups end up marked as not judgeable.
        /// </summary>
        private IEnumerable<GroupTrait> _groupTraits = Enumerable.Empty<GroupTrait>();

        // ユーザ照明の直接指定.
        private UserIlluminantDocumentData _userIlluminantDocumentData = null;
        /// <summary>
        /// ユーザー照明データに対応した情報を設定
        /// </summary>
        private List<SensorUserIlluminantInfo> _userIlluminantInfoDocumentData = null;

        public ToleranceBuilderForCmmisdk()
        {
        }

        /// <summary>
        /// True when at least one bank entry was added.
        /// </summary>
        public bool HasToleranceBankDatas()
        {
            return this._toleranceBankDatas.Any();
        }

        public bool HasToleranceTotalDatas()
        {
            return this._toleranceTotalDatas.Any();
        }

        /// <summary>
        /// Call in step with AddIlluminant so the two lists stay aligned by index.
        /// </summary>
        public ToleranceBuilderForCmmisdk AddObserver(_CMMISDK_Observer observer)
        {
            this._observers.Add(observer);
            return this;
        }

        public ToleranceBuilderForCmmisdk AddIlluminant(_CMMISDK_Illuminant illuminant)
        {
            this._illuminants.Add(illuminant);
            return this;
        }

        /// <summary>
        /// obsIll must be a valid index into both the observer and illuminant lists; PreBuild
        /// indexes them directly with it.
        /// </summary>
        public ToleranceBuilderForCmmisdk AddToleranceBankData(
            int obsIll, _CMMISDK_ToleranceType toleranceType, _CMMISDK_ToleranceId toleranceId, CMMISDK_ToleranceData toleranceData)
        {
            this._toleranceBankDatas.Add(new ToleranceBaseData(obsIll, toleranceType, toleranceId, toleranceData));
            return this;
        }

        public ToleranceBuilderForCmmisdk AddToleranceTotalData(
            _CMMISDK_ToleranceType toleranceType, _CMMISDK_ToleranceId toleranceId, CMMISDK_ToleranceData toleranceData)
        {
            // Uses observation condition 0, the first observer/illuminant pair added.
            return AddToleranceTotalData(0, toleranceType, toleranceId, toleranceData);
        }

        public ToleranceBuilderForCmmisdk AddToleranceTotalData(
            int obsIll, _CMMISDK_ToleranceType toleranceType, _CMMISDK_ToleranceId toleranceId, CMMISDK_ToleranceData toleranceData)
        {
            this._toleranceTotalDatas.Add(new ToleranceBaseData(obsIll, toleranceType, toleranceId, toleranceData));
            return this;
        }

        /// <summary>
        /// A null total list is replaced by an empty one, so the total sequence is never null after
        /// this call.
        /// </summary>
        public ToleranceBuilderForCmmisdk AddDummyToleranceBankDatas(
            IEnumerable<_CMMISDK_ToleranceType> toleranceTypes, IEnumerable<_CMMISDK_ToleranceType> toleranceTypesTotal = null)
        {
            this._dummyToleranceTypes = toleranceTypes;
            if (toleranceTypesTotal != null)
            {
                _dummyToleranceTypesTotal = toleranceTypesTotal;
            }
            else
            {
                _dummyToleranceTypesTotal = Enumerable.Empty<_CMMISDK_ToleranceType>();
            }
            return this;
        }

        /// <summary>
        /// False both before AddDummyToleranceBankDatas is called (null) and when it was given an
        /// empty sequence.
        /// </summary>
        public bool HasDummyToleranceBankDatas()
        {
            return this._dummyToleranceTypes != null && this._dummyToleranceTypes.Any();
        }

        public ToleranceBuilderForCmmisdk WarningLevel(int warningLevel)
        {
            this._warningLevel = warningLevel;
            return this;
        }

        /// <summary>
        /// Setting this flag clears _multiAngle.
        /// </summary>
        public ToleranceBuilderForCmmisdk NoSpecularComponents()
        {
            this._noSpecularComponents = true;
            this._multiAngle = !this._noSpecularComponents;
            return this;
        }

        /// <summary>
        /// Setting this flag clears _noSpecularComponents.
        /// </summary>
        public ToleranceBuilderForCmmisdk MultiAngle()
        {
            this._multiAngle = true;
            this._noSpecularComponents = !this._multiAngle;
            return this;
        }

        public ToleranceBuilderForCmmisdk MeasMode(_CMMISDK_MeasMode measMode)
        {
            _measMode = measMode;
            return this;
        }

        public ToleranceBuilderForCmmisdk DefaultGroup(IEnumerable<GroupTrait> groupTraits)
        {
            this._groupTraits = groupTraits;
            return this;
        }

        public ToleranceBuilderForCmmisdk MeasUv(_CMMISDK_Uv measUv)
        {
            this._measUv = measUv;
            return this;
        }

        /// <summary>
        /// A second call with the same tolerance type and parametric id is ignored instead of
        /// overwriting or throwing.
        /// </summary>
        public ToleranceBuilderForCmmisdk Parametriccoefficients(_CMMISDK_ToleranceType toleranceType, _CMMISDK_ParametricId parametricId, CMMISDK_ParametricCoef parametricCoef)
        {
            var key = (toleranceType, parametricId);
            if (!_parametricDic.ContainsKey(key))
            {
                _parametricDic.Add(key, parametricCoef);
            }
            return this;
        }

        /// <summary>
        /// Sets the single shared user illuminant and clears the per-number list;
        /// GetObservationConditionItems uses whichever of the two is non-null.
        /// </summary>
        public ToleranceBuilderForCmmisdk UserIlluminantDocumentData(Core.QC.UserIlluminantDocumentData userIlluminantDocumentData)
        {
            this._userIlluminantDocumentData = userIlluminantDocumentData;
            this._userIlluminantInfoDocumentData = null;
            return this;
        }

        /// <summary>
        /// Sets the per-number user illuminant list and clears the single document, so the two
        /// setters are mutually exclusive.
        /// </summary>
        public ToleranceBuilderForCmmisdk UserIlluminantDocumentData(List<SensorUserIlluminantInfo> sensorUserIlluminantInfo)
        {
            this._userIlluminantInfoDocumentData = sensorUserIlluminantInfo;
            this._userIlluminantDocumentData = null;
            return this;
        }

        /// <summary>
        /// Uses a fresh builder, so none of the recorded settings affect the result.
        /// </summary>
        public BankToleranceCollection BuildEmpty()
        {
            return new ToleranceSetCollectionBuilder().Build();
        }

        /// <summary>
        /// The dummy path takes priority: when dummy types are present, the recorded tolerance
        /// entries are ignored.
        /// </summary>
        public BankToleranceCollection Build()
        {
            if (!this.HasDummyToleranceBankDatas())
            {
                return this.PreBuild().Build();
            }
            this.PreDummyToleranceBuild();
            return this._builder.Build();
        }

        /// <summary>
        /// Registers one group for each dummy tolerance type plus the total group, without adding
        /// list items or values. The group is chosen by the same flag rules as the last branches of
        /// ConvertToGroupTraits, but without the opacity or UV cases.
        /// </summary>
        private ToleranceBuilderForCmmisdk PreDummyToleranceBuild()
        {
            Func<_CMMISDK_ToleranceType, GroupTrait> convertToGroupTraitFromToleranceType = (sdkToleranceType) =>
            {
                if (this._noSpecularComponents)
                {
                    return sdkToleranceType.ConvertToGroupTraitForNoTraitOnly();
                }
                return this._multiAngle ? sdkToleranceType.ConvertToGroupTraitForMultiAngle() : sdkToleranceType.ConvertToGroupTrait();
            };
            // Applied before the groups are registered, unlike PreBuild, which applies it last.
            if (_warningLevel >= 0)
                this._builder.SetWarningLevel(_warningLevel);
            foreach (var toleranceType in _dummyToleranceTypes)
            {
                var groupTrait = convertToGroupTraitFromToleranceType(toleranceType);
                this._builder.ToleranceFor(groupTrait);
            }
            // Registers the total tolerance group even though no items are added to it.
            this._builder.ToleranceForTotal();
            foreach (var toleranceTypeTotal in _dummyToleranceTypesTotal)
            {
            }
            return this;
        }

        /// <summary>
        /// Builds one observation condition per observer index, casting each SDK enum to the sensor
        /// enum by numeric value and then converting it. An illuminant must exist at every observer
        /// index, or the List indexer throws ArgumentOutOfRangeException. The result is lazy;
        /// PreBuild materializes it into an array so that ObsIll values can index it.
        /// </summary>
        private IEnumerable<ObservationConditionItem> GetObservationConditionItems()
        {
            foreach (var idx in Enumerable.Range(0, _observers.Count))
            {
                var observationConditionItem = new ObservationConditionItem()
                {
                    Observer = ((SensorObserverEnum)_observers[idx]).ConvertToObserverEnum(),
                    Illuminant = ((SensorIlluminantEnum)_illuminants[idx]).ConvertToIlluminantEnum()
                };

                // User illuminants also need the user illuminant data and the user slot number (1
                // to 3) attached to the condition.
                if (observationConditionItem.Illuminant == IlluminantEnum.USER)
                {
                    if (this._userIlluminantInfoDocumentData != null)
                    {
                        // Every entry whose number matches is applied in turn, so with duplicates
                        // the last match wins; with no match the condition keeps no user
                        // illuminant and no slot number.
                        foreach (SensorUserIlluminantInfo userInfo in this._userIlluminantInfoDocumentData)
                        {
                            // Sensor and SDK illuminant enums are compared by their integer
                            // values.
                            if ((int)userInfo.IlluminantNo == (int)this._illuminants[idx])
                            {
                                observationConditionItem.UserIlluminant = userInfo.DocumentData;

                                int number;
                                // USER2 maps to slot 2 and USER3 to slot 3; any other matching
                                // value, including plain USER, maps to slot 1.
                                if (userInfo.IlluminantNo == SensorIlluminantEnum.USER2)
                                {
                                    number = 2;
                                }
                                else if (userInfo.IlluminantNo == SensorIlluminantEnum.USER3)
                                {
                                    number = 3;
                                }
                                else
                                {
                                    number = 1;
                                }
                                observationConditionItem.SetUseSensorUserIlluminantNo(number);
                            }
                        }
                    }
                    else
                    {
                        // 照明タイプがUserなら、ドキュメントデータが必要.
                        observationConditionItem.UserIlluminant = _userIlluminantDocumentData;

                        // Same slot mapping as above but taken from the SDK illuminant; the single
                        // document data is attached as-is, even when it is null.
                        int number;
                        if (this._illuminants[idx] == _CMMISDK_Illuminant.ILL_USER2)
                        {
                            number = 2;
                        }
                        else if (this._illuminants[idx] == _CMMISDK_Illuminant.ILL_USER3)
                        {
                            number = 3;
                        }
                        else
                        {
                            number = 1;
                        }
                        observationConditionItem.SetUseSensorUserIlluminantNo(number);
                    }
                }

                yield return observationConditionItem;
            }
        }

        /// <summary>
        /// Fills the builder in stages. It maps each entry to a list item and group traits, then
        /// writes a value for every list item in every group, and finally computes which groups and
        /// the total have any enabled limit.
        /// </summary>
        private ToleranceSetCollectionBuilder PreBuild()
        {
            // Materialized so that each entry's ObsIll can index the condition for its
            // observer/illuminant pair.
            var observationConditionItems = this.GetObservationConditionItems().ToArray();
            // True only when all bank entries share exactly one tolerance type; every entry then
            // goes to the NoTrait group. With no bank entries the count is 0, so this is false.
            var isTwoLayer = this._toleranceBankDatas.GroupBy(x => x.ToleranceType, x => x.ToleranceType).Count() == 1;

            var groupTraitSet = new HashSet<GroupTrait>();
            // Default groups are registered with the builder up front, so they exist even when no
            // entry maps to them. They are also collected so that they get a judgeable flag at the
            // end.
            foreach (var groupTrait in this._groupTraits)
            {
                // 先に指定したGroupTraitがリストから抜けていく問題対応.
                // DispositionとDefaultGroupを相互差し替えて利用しているため.
                this._builder.ToleranceFor(groupTrait);

                // GroupTrait 指定ありを除外で追加.
                if (!groupTraitSet.Contains(groupTrait))
                {
                    groupTraitSet.Add(groupTrait);
                }
            }
            // Maps (list item, group) to the bank entry that supplies its limits; the first entry
            // added for a key wins.
            var listItemDic = new Dictionary<(IListItem, GroupTrait), ToleranceBaseData>();

            // Maps a list item to the entry supplying its total limits; the first entry for a key
            // wins.
            var totalDic = new Dictionary<IListItem, ToleranceBaseData>();
            // Total entries are visited before bank entries, so when both yield an equal item key,
            // the total entry claims the totalDic slot first.
            foreach (var toleranceData in this._toleranceTotalDatas.Union(this._toleranceBankDatas))
            {
                // A code of 0 means the tolerance id has no list item for this
                // observer/illuminant, and the entry is dropped.
                var itemCode = toleranceData.ToleranceId.ConvertToListItemCode(this._observers[toleranceData.ObsIll], this._illuminants[toleranceData.ObsIll]);
                if (itemCode == (ListItemCode)0)
                {
                    continue;
                }

                var items = ListItemFactory.Create(itemCode);
                // Single-condition colour items are rebuilt with the condition at the entry's
                // ObsIll and its kL/kC/kH weights from the parametric table.
                if (items is ColorListItem colorListItem)
                {
                    items = this.ResetColorListItem(colorListItem, observationConditionItems[toleranceData.ObsIll], this.CreateCalcColorParameterCollection(toleranceData.ToleranceType, toleranceData.ToleranceId));
                }
                else if (items is MultiConditionColorListItem multiLineColorListItem)
                {
                    // Items comparing two conditions are built only when there are exactly two;
                    // they use conditions 0 and 1, and the entry is skipped for any other count.
                    if (observationConditionItems.Length != 2)
                    {
                        continue;
                    }
                    items = this.ResetMultiConditionColorListItem(multiLineColorListItem, observationConditionItems[0], observationConditionItems[1]);
                }

                // 個別公差
                if (this._toleranceBankDatas.Contains(toleranceData))
                {
                    // When isTwoLayer is false the type can map to zero groups; in the UV branch,
                    // types other than NONE and SCE yield nothing, so such an entry gets no group
                    // cell.
                    var sdkToleranceTypes = this.ConvertToGroupTraits(isTwoLayer, toleranceData.ToleranceType);
                    foreach (var groupTrait in sdkToleranceTypes)
                    {
                        if (!listItemDic.ContainsKey((items, groupTrait)))
                        {
                            listItemDic.Add((items, groupTrait), toleranceData);
                        }
                    }
                }

                //総合公差
                if (this._toleranceTotalDatas.Any(x => x.ToleranceId == toleranceData.ToleranceId))
                {
                    // Any entry whose tolerance id appears among the total entries becomes the
                    // total source, including bank entries with that id.
                    if (!totalDic.ContainsKey(items))
                    {
                        totalDic.Add(items, toleranceData);
                    }
                }
            }

            // The distinct groups that received at least one bank entry, in first-seen order.
            var groupTraits = listItemDic.Keys.GroupBy(x => x.Item2, x => x.Item2).Select(x => x.Key);
            // Total items first, then the distinct bank items; this order is the order in which
            // items are added to every group and to the total.
            var listItems = Enumerable.Union(totalDic.Keys, listItemDic.Keys.GroupBy(x => x.Item1, x => x.Item1).Select(x => x.Key));

            // Sums, per group, how many limits were enabled across all its items; a group with a
            // sum of 0 is later marked not judgeable.
            var nonNullableCountDic = new Dictionary<GroupTrait, int>();
            foreach (var item in listItems)
            {
                foreach (var gt in groupTraits)
                {
                    int nonNullableCount = 0;
                    // Every group gets every item, so all groups share the same item list even
                    // when an item has data in only some groups.
                    if (listItemDic.TryGetValue((item, gt), out ToleranceBaseData data))
                    {
                        nonNullableCount = this.SetToleranceBuilderValue(this._builder.ToleranceFor(gt).Add(item), data);
                    }
                    else
                    {
                        // When the item has data in another group, that entry is cloned so that
                        // the tolerance id, and with it the value scaling, stays the same.
                        var existGroupTrait = groupTraits.Where(x => !gt.Equals(x) && listItemDic.ContainsKey((item, x))).FirstOrDefault();
                        if (existGroupTrait != null && listItemDic.TryGetValue((item, existGroupTrait), out ToleranceBaseData existData))
                        {
                            // 分庫
                            var newData = existData.DeepClone();
                            // Only upper_value is set, to 100, and the enable flags keep their
                            // defaults. The placeholder cell therefore adds nothing to the count
                            // unless a default flag equals 1.
                            newData.ToleranceData = new CMMISDK_ToleranceData()
                            {
                                upper_value = 100
                            };
                            nonNullableCount = this.SetToleranceBuilderValue(this._builder.ToleranceFor(gt).Add(item), newData);
                        }
                        else
                        {
                            // The item has no data in any group, so it gets a blank entry.
                            nonNullableCount = this.SetToleranceBuilderValue(this._builder.ToleranceFor(gt).Add(item), new ToleranceBaseData());
                        }
                    }

                    // Remove and re-add accumulates the running sum. For example, a group whose
                    // item X has both limits enabled (2) and whose item Y has none (0) ends at 2.
                    if (nonNullableCountDic.TryGetValue(gt, out int currentCount))
                    {
                        nonNullableCountDic.Remove(gt);
                        nonNullableCount += currentCount;
                    }
                    nonNullableCountDic.Add(gt, nonNullableCount);
                }
            }

            // The total gets every list item; items without a total entry get a blank entry.
            var totalBuilder = this._builder.ToleranceForTotal();
            var totalNonNullableCount = 0;
            foreach (var li in listItems)
            {
                if (totalDic.TryGetValue(li, out ToleranceBaseData data))
                {
                    totalNonNullableCount += this.SetToleranceBuilderValue(totalBuilder.Add(li), data);
                }
                else
                {
                    totalNonNullableCount += this.SetToleranceBuilderValue(totalBuilder.Add(li), new ToleranceBaseData());
                }
            }

            // Default groups that received no entries have no count and are set to false; the
            // other groups are true when their count is above 0.
            var groupsJudgeable = new Dictionary<GroupTrait, bool>();
            foreach (var groupTrait in Enumerable.Union(groupTraits, groupTraitSet))
            {
                var result = false;
                if (nonNullableCountDic.TryGetValue(groupTrait, out int count))
                {
                    result = count > 0;
                }
                groupsJudgeable.Add(groupTrait, result);
            }
            // The total is judgeable only when at least one total limit is enabled.
            this._builder.SetGroupJudgeable(groupsJudgeable);
            this._builder.SetTotalJudgeable(totalNonNullableCount > 0);

            // Applied last, after all groups and items are in place.
            if (_warningLevel >= 0)
                this._builder.SetWarningLevel(_warningLevel);

            return this._builder;
        }

        /// <summary>
        /// Chooses the group(s) for a bank entry's tolerance type. The checks run in order: the
        /// single-type case, then opacity mode, then the eight UV cut settings, then the
        /// no-specular and multi-angle flags, then the default conversion. The first matching
        /// branch decides. isSingle receives isTwoLayer from PreBuild.
        /// </summary>
        private IEnumerable<GroupTrait> ConvertToGroupTraits(bool isSingle, _CMMISDK_ToleranceType sdkToleranceType)
        {
            if (isSingle)
            {
                yield return GroupTrait.NoTrait;
            }
            else if (this._measMode == _CMMISDK_MeasMode.MEASMODE_OPACITY)
            {
                // In opacity mode, SPEC entries go to the white-backing group, SCE entries to the
                // black-backing group, and all others to NoTrait.
                switch (sdkToleranceType)
                {
                    case _CMMISDK_ToleranceType.TOLETYPE_SPEC:
                        yield return new GroupTrait(OpacityBacking.WhiteBack);
                        break;
                    case _CMMISDK_ToleranceType.TOLETYPE_SCE:
                        yield return new GroupTrait(OpacityBacking.BlackBack);
                        break;
                    default:
                        yield return GroupTrait.NoTrait;
                        break;
                }
            }
            else if (this._measUv == _CMMISDK_Uv.UV_100_CUT400 ||
                     this._measUv == _CMMISDK_Uv.UV_100_CUT420 ||
                     this._measUv == _CMMISDK_Uv.UV_100_CUT400LOW ||
                     this._measUv == _CMMISDK_Uv.UV_100_CUT420LOW ||
                     this._measUv == _CMMISDK_Uv.UV_100_CUT400N ||
                     this._measUv == _CMMISDK_Uv.UV_100_CUT400L ||
                     this._measUv == _CMMISDK_Uv.UV_100_CUT420N ||
                     this._measUv == _CMMISDK_Uv.UV_100_CUT420L)
            {
                // Under a UV cut setting, NONE maps to the full-UV group and SCE to the group for
                // the active cut; every other type yields no group.
                switch (sdkToleranceType)
                {
                    case _CMMISDK_ToleranceType.TOLETYPE_NONE:
                        yield return new GroupTrait(UvCondition.Full);
                        break;
                    case _CMMISDK_ToleranceType.TOLETYPE_SCE:
                        // Both CUT400LOW and CUT400L map to Cut400L, and both CUT420LOW and
                        // CUT420L map to Cut420L.
                        switch (this._measUv)
                        {
                            case _CMMISDK_Uv.UV_100_CUT400:
                                yield return new GroupTrait(UvCondition.Cut400);
                                break;
                            case _CMMISDK_Uv.UV_100_CUT420:
                                yield return new GroupTrait(UvCondition.Cut420);
                                break;
                            case _CMMISDK_Uv.UV_100_CUT400LOW:
                                yield return new GroupTrait(UvCondition.Cut400L);
                                break;
                            case _CMMISDK_Uv.UV_100_CUT420LOW:
                                yield return new GroupTrait(UvCondition.Cut420L);
                                break;
                            case _CMMISDK_Uv.UV_100_CUT400N:
                                yield return new GroupTrait(UvCondition.Cut400N);
                                break;
                            case _CMMISDK_Uv.UV_100_CUT400L:
                                yield return new GroupTrait(UvCondition.Cut400L);
                                break;
                            case _CMMISDK_Uv.UV_100_CUT420N:
                                yield return new GroupTrait(UvCondition.Cut420N);
                                break;
                            case _CMMISDK_Uv.UV_100_CUT420L:
                                yield return new GroupTrait(UvCondition.Cut420L);
                                break;
                            default:
                                yield return GroupTrait.NoTrait;
                                break;
                        }
                        break;
                    default:
                        break;
                }
            }
            else if (this._noSpecularComponents)
            {
                // Runs only when neither opacity mode nor a UV cut setting applies.
                yield return sdkToleranceType.ConvertToGroupTraitForNoTraitOnly();
            }
            else if (this._multiAngle)
            {
                yield return sdkToleranceType.ConvertToGroupTraitForMultiAngle();
            }
            else
            {
                yield return sdkToleranceType.ConvertToGroupTrait();
            }
        }

        /// <summary>
        /// One tolerance entry: the condition index, the SDK tolerance type and id, and the raw
        /// integer limits. Equals is not overridden, so Contains and Union in PreBuild compare by
        /// reference.
        /// </summary>
        private class ToleranceBaseData : IDeepCloneable<ToleranceBaseData>
        {
            private int _obsIll;
            private _CMMISDK_ToleranceType _toleranceType;
            private _CMMISDK_ToleranceId _toleranceId;
            private CMMISDK_ToleranceData _toleranceData;

            public ToleranceBaseData() { }

            public ToleranceBaseData(int obsIll, _CMMISDK_ToleranceType toleranceType, _CMMISDK_ToleranceId toleranceId, CMMISDK_ToleranceData toleranceData)
            {
                ObsIll = obsIll;
                ToleranceType = toleranceType;
                ToleranceId = toleranceId;
                this.ToleranceData = toleranceData;
            }

            public int ObsIll
            { 
                get => _obsIll;
                set => _obsIll = value;
            }

            public _CMMISDK_ToleranceType ToleranceType
            {
                get => _toleranceType;
                set => _toleranceType = value;
            }

            public _CMMISDK_ToleranceId ToleranceId
            {
                get => _toleranceId;
                set => _toleranceId = value;
            }

            public CMMISDK_ToleranceData ToleranceData
            {
                get => _toleranceData;
                set => _toleranceData = value;
            }

            /// <summary>
            /// Copies the four limit fields into a new CMMISDK_ToleranceData, so changing the
            /// clone's limits leaves the source unchanged; PreBuild then replaces the clone's data
            /// entirely.
            /// </summary>
            public ToleranceBaseData DeepClone()
            {
                return new ToleranceBaseData()
                {
                    ObsIll = ObsIll,
                    ToleranceType = ToleranceType,
                    ToleranceId = ToleranceId,
                    ToleranceData = new CMMISDK_ToleranceData()
                    {
                        lower_enable = this.ToleranceData.lower_enable,
                        lower_value = this.ToleranceData.lower_value,
                        upper_enable = this.ToleranceData.upper_enable,
                        upper_value = this.ToleranceData.upper_value,
                    }
                };
            }
            
        }


        /// <summary>
        /// Builds the kL/kC/kH weights for colour-difference formulas that take them. Each weight
        /// defaults to 1 and is replaced by the coefficients registered for this tolerance type and
        /// formula. Ids other than the four handled here get an empty collection.
        /// </summary>
        private CalcColorParameterCollection CreateCalcColorParameterCollection(_CMMISDK_ToleranceType toleranceType, _CMMISDK_ToleranceId toleranceId)
        {
            // Used as-is when no coefficients are registered. For example, DE00 with nothing
            // registered gives L=1, C=1, H=1.
            double kl = 1;
            double kc = 1;
            double kh = 1;
            switch (toleranceId)
            {
                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE94SP:
                    if (this._parametricDic.TryGetValue((toleranceType, _CMMISDK_ParametricId.PARAMETRIC_ID_DE94SP), out CMMISDK_ParametricCoef cmmisdk_ParametricCoef))
                    {
                        kl = cmmisdk_ParametricCoef.coef[0];
                        kc = cmmisdk_ParametricCoef.coef[1];
                        kh = cmmisdk_ParametricCoef.coef[2];
                    }
                    break;

                case _CMMISDK_ToleranceId.TOLERANCE_ID_CMC:
                    if (this._parametricDic.TryGetValue((toleranceType, _CMMISDK_ParametricId.PARAMETRIC_ID_CMC), out CMMISDK_ParametricCoef cmmisdk_ParametricCoefC))
                    {
                        kl = cmmisdk_ParametricCoefC.coef[0];
                        kc = cmmisdk_ParametricCoefC.coef[1];
                    }
                    // CMC uses only two weights: kH is forced to 0 so that no H parameter is
                    // added. For example, coefficients [2, 1, …] give L=2, C=1.
                    kh = 0;
                    break;

                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE94:
                    if (this._parametricDic.TryGetValue((toleranceType, _CMMISDK_ParametricId.PARAMETRIC_ID_DE94), out CMMISDK_ParametricCoef cmmisdk_ParametricCoefD94))
                    {
                        kl = cmmisdk_ParametricCoefD94.coef[0];
                        kc = cmmisdk_ParametricCoefD94.coef[1];
                        kh = cmmisdk_ParametricCoefD94.coef[2];
                    }
                    break;

                case _CMMISDK_ToleranceId.TOLERANCE_ID_DE00:
                    if (this._parametricDic.TryGetValue((toleranceType, _CMMISDK_ParametricId.PARAMETRIC_ID_DE00), out CMMISDK_ParametricCoef cmmisdk_ParametricCoefD00))
                    {
                        kl = cmmisdk_ParametricCoefD00.coef[0];
                        kc = cmmisdk_ParametricCoefD00.coef[1];
                        kh = cmmisdk_ParametricCoefD00.coef[2];
                    }
                    break;

                // Any other tolerance id gets an empty parameter collection.
                default:
                    return new CalcColorParameterCollection(Enumerable.Empty<CalcColorParameter>());
            }
            var list = new List<CalcColorParameter>(){
                new CalcColorParameter(CalcColorParameterEnum.L, kl),
                new CalcColorParameter(CalcColorParameterEnum.C, kc),
            };
            // H is added only when kH is nonzero, so a registered coefficient of 0 for DE94 or
            // DE00 also leaves out H.
            if (kh != 0)
            {
                list.Add(new CalcColorParameter(CalcColorParameterEnum.H, kh));
            }
            return new CalcColorParameterCollection(list);
        }

        /// <summary>
        /// Copies an entry's limits into a builder and returns how many limits are enabled (0–2);
        /// PreBuild sums these counts to decide judgeability.
        /// </summary>
        private int SetToleranceBuilderValue(IToleranceBuilder toleranceBuilder, ToleranceBaseData data)
        {
            int nonNullableCount = 0;
            // Distance-type tolerances take only the upper limit, so they count at most 1.
            if (toleranceBuilder is NormToleranceBuilder normToleranceBuilder)
            {
                normToleranceBuilder.Distance.Enabled = this.IsEnabled(data.ToleranceData.upper_enable);
                normToleranceBuilder.Distance.Value = this.GetValue(data.ToleranceId, data.ToleranceData.upper_value);
                nonNullableCount = normToleranceBuilder.Distance.Enabled ? 1 : 0;
            }
            else if (toleranceBuilder is UpperLowerToleranceBuilder upperLowerToleranceBuilder)
            {
                // Upper/lower tolerances take both limits and count each enabled limit. Builder
                // types other than these two get no values and count 0.
                upperLowerToleranceBuilder.Lower.Enabled = this.IsEnabled(data.ToleranceData.lower_enable);
                upperLowerToleranceBuilder.Lower.Value = this.GetValue(data.ToleranceId, data.ToleranceData.lower_value);
                upperLowerToleranceBuilder.Upper.Enabled = this.IsEnabled(data.ToleranceData.upper_enable);
                upperLowerToleranceBuilder.Upper.Value = this.GetValue(data.ToleranceId, data.ToleranceData.upper_value);
                if (upperLowerToleranceBuilder.Lower.Enabled)
                {
                    nonNullableCount++;
                }

                if (upperLowerToleranceBuilder.Upper.Enabled)
                {
                    nonNullableCount++;
                }
            }
            else
            {
                // No Operations.
            }
            return nonNullableCount;
        }

        /// <summary>
        /// Rebuilds the item with a chosen condition and parameter set, regenerating its display
        /// strings from its id.
        /// </summary>
        private ColorListItem ResetColorListItem(ColorListItem listItem, ObservationConditionItem conditionItem, CalcColorParameterCollection calcColorParameters)
        {
            // An item that carries no observation condition keeps that marker instead of taking
            // the given condition.
            if (listItem.ObservationConditionItem is NoObservationConditionItem)
            {
                conditionItem = listItem.ObservationConditionItem;
            }

            var itemCode = ((ListItemCode)listItem.Id);
            // The given condition is used only when the item needs one; otherwise the item's own
            // condition is kept.
            return new ColorListItem(
                listItem.Id,
                listItem.IsNecessaryObservationCondition() ? conditionItem : listItem.ObservationConditionItem,
                listItem.IsJudgeable,
                listItem.Scope,
                ListItemFactory.GenerateDispStringFromIDSString(itemCode),
                ListItemFactory.GenerateDispStringSelectedFromIDSString(itemCode),
                listItem.DecimalDigit,
                calcColorParameters,
                ListItemFactory.GenerateDispStringSerialPrintFromIDSString(itemCode));
        }

        /// <summary>
        /// Rebuilds a two-condition item with the given primary and secondary conditions and
        /// regenerated display strings.
        /// </summary>
        private MultiConditionColorListItem ResetMultiConditionColorListItem(MultiConditionColorListItem listItem, ObservationConditionItem primaryConditionItem, ObservationConditionItem secondaryConditionItem)
        {
            var itemCode = ((ListItemCode)listItem.Id);
            return new MultiConditionColorListItem(
                listItem.Id,
                primaryConditionItem,
                secondaryConditionItem,
                listItem.IsJudgeable,
                listItem.Scope,
                ListItemFactory.GenerateDispStringFromIDSString(itemCode),
                ListItemFactory.GenerateDispStringSelectedFromIDSString(itemCode),
                listItem.DecimalDigit,
                ListItemFactory.GenerateDispStringSerialPrintFromIDSString(itemCode)
            );
        }

        /// <summary>
        /// Only the value 1 counts as enabled; 0 and any other value mean disabled.
        /// </summary>
        private bool IsEnabled(int enable)
        {
            return enable == 1;
        }

        /// <summary>
        /// Turns a raw SDK integer into a tolerance value. The division is done in decimal so that
        /// results such as 123 / 100 = 1.23 are exact before the conversion to double.
        /// </summary>
        private double GetValue(_CMMISDK_ToleranceId toleranceId, int value)
        {
            double retValue = value;
            decimal decimalValue = value;
            switch (toleranceId)
            {
                case _CMMISDK_ToleranceId.TOLERANCE_ID_RE:
                case _CMMISDK_ToleranceId.TOLERANCE_ID_ZCIE:
                    // RE and ZCIE are scaled by 1/10000. For example, 12345 becomes 1.2345.
                    retValue = (double)(decimalValue / 10000);
                    break;

                default:
                    retValue = (double)(decimalValue / 100);
                    break;
            }

            // Scaling happens before the offset. For example, a raw 250 for one of the offset ids
            // becomes 2.5 and then 102.5.
            retValue = Prorate(toleranceId, retValue);

            return retValue;
        }

        /// <summary>
        /// Adds a fixed offset of 100 for the six tolerance ids listed by raw value and leaves
        /// every other id unchanged.
        /// </summary>
        private double Prorate(_CMMISDK_ToleranceId toleranceId, double value)
        {
            double prorateValue;

            switch (toleranceId)
            {
                case (_CMMISDK_ToleranceId)(-47):
                case (_CMMISDK_ToleranceId)(-46):
                case (_CMMISDK_ToleranceId)(-40):
                case (_CMMISDK_ToleranceId)(-39):
                case (_CMMISDK_ToleranceId)(-38):
                case (_CMMISDK_ToleranceId)(-37):
                    // Adding in decimal keeps the offset from adding binary rounding error to the
                    // scaled value.
                    prorateValue = (double)((decimal)value + 100);
                    break;

                default:
                    prorateValue = value;
                    break;
            }

            return prorateValue;
        }
    }
}
