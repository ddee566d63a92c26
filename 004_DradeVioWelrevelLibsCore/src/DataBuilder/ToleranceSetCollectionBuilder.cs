/*
 * Collects tolerance settings for each measurement group (bank) and for the overall judgement,
 * then turns them into one BankToleranceCollection. Callers get per-bank builders through
 * ToleranceFor and the total builder through ToleranceForTotal and configure them. They may also
 * set the warning level and the judge flags, then call Build or BuildForTest. Each build call
 * rebuilds every stored bank builder and the total builder, and passes the results with the
 * warning level and flags to a new collection. If no group flag map was supplied, the build call
 * first creates one for a fixed set of groups and keeps it in the field for later calls: all off
 * for Build, all on for BuildForTest.
 */
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DataBuilder
{
    /// <summary>
    /// 品番判定規格のデフォルト規格データを作るビルダー
    ///
    /// </summary>
    public class ToleranceSetCollectionBuilder
    {
        /// <summary> 各バンクを判定する規格データのビルダー </summary>
        protected Dictionary<GroupTrait, ToleranceSetBuilder> _bankBuilders;

        /// <summary> グループ毎の判定有効フラグ </summary>
        protected Dictionary<GroupTrait, bool> _isGroupJudgeable;

        /// <summary> 総合判定の規格データ </summary>
        protected ToleranceSetBuilder _totalBuilder;

        /// <summary> 総合判定の判定有効フラグ </summary>
        protected bool _isTotalJudgeable;

        /// <summary> 警告レベル </summary>
        protected int _warningLevel;

        /// <summary>
        /// コンストラクタ
        ///
        /// </summary>
        public ToleranceSetCollectionBuilder()
        {
            // The map starts empty and gains an entry each time ToleranceFor sees a bank it does
            // not yet hold.
            _bankBuilders = new Dictionary<GroupTrait, ToleranceSetBuilder>();
            // The total builder uses the Data scope, while per-bank builders use EachBank. It
            // exists from construction, so the total set is built even if ToleranceForTotal was
            // never called.
            _totalBuilder = new ToleranceSetBuilder(ListItemScope.Data);
            // The warning level stays 80 unless SetWarningLevel replaces it. _isGroupJudgeable
            // stays null and _isTotalJudgeable stays false until their setters run.
            _warningLevel = 80;
        }

        /// <summary>
        /// 対象となるGroupTrait（バンク）の規格設定ビルダを返す
        ///
        /// </summary>
        /// <param name="bank">バンク</param>
        public ToleranceSetBuilder ToleranceFor(GroupTrait bank)
        {
            ToleranceSetBuilder set = null;
            // Repeated calls with an equal bank return the same builder, so settings made through
            // several calls accumulate on one builder. A new bank gets a fresh EachBank-scoped
            // builder, which is registered before it is returned.
            if (!_bankBuilders.TryGetValue(bank, out set))
            {
                set = new ToleranceSetBuilder(ListItemScope.EachBank);
                _bankBuilders.Add(bank, set);
            }
            return set;
        }

        /// <summary>
        /// 総合判定用の規格設定を返す
        /// </summary>
        public ToleranceSetBuilder ToleranceForTotal()
        {
            return _totalBuilder;
        }

        /// <summary>
        /// 警告レベルをセットする
        /// </summary>
        public void SetWarningLevel(int warninglevel)
        {
            // The value is stored as given, with no range check, and handed unchanged to
            // BankToleranceCollection on the next build.
            _warningLevel = warninglevel;
        }

        /// <summary>
        /// グループ毎の判定有効フラグをセットする
        /// </summary>
        public void SetGroupJudgeable(Dictionary<GroupTrait, bool> judgeables)
        {
            // The caller's dictionary is kept by reference, so later changes the caller makes to
            // it show up in the next build. Passing null makes the next build generate the default
            // map again.
            _isGroupJudgeable = judgeables;
        }

        /// <summary>
        /// 総合判定の判定有効フラグをセットする
        /// </summary>
        public void SetTotalJudgeable(bool judge)
        {
            _isTotalJudgeable = judge;
        }

        public BankToleranceCollection Build()
        {
            // A null map means no flags were supplied, so Build creates the all-false default.
            // Once created, that map stays in the field and is reused by every later Build or
            // BuildForTest call.
            if (_isGroupJudgeable == null)
            {
                CreateGroupJudgeableList();
            }

            // Every call runs Build on each bank builder and on the total builder again. The bank
            // results go into a new dictionary keyed by the same banks rather than _bankBuilders
            // itself. The flag map is passed on as the same instance.
            return new BankToleranceCollection(
                _bankBuilders.ToDictionary(kvp => kvp.Key, kvp => kvp.Value.Build()),
                _totalBuilder.Build(), _warningLevel, _isGroupJudgeable, _isTotalJudgeable);
        }

        public BankToleranceCollection BuildForTest()
        {
            // This is the same as Build, except that a missing flag map is filled with every group
            // enabled. For example, calling Build first leaves the stored all-false map in place,
            // so a later BuildForTest also gets all-false flags.
            if (_isGroupJudgeable == null)
            {
                CreateGroupJudgeableListForTest();
            }
            return new BankToleranceCollection(
                _bankBuilders.ToDictionary(kvp => kvp.Key, kvp  => kvp.Value.Build()),
                _totalBuilder.Build(), _warningLevel, _isGroupJudgeable, _isTotalJudgeable);
        }

        private void CreateGroupJudgeableList()
        {
            // The defaults list the no-trait group, the two specular components, the UV
            // conditions, the geometries and the opacity and haze backings: 39 entries, each
            // disabled. Dictionary.Add throws if two keys compare equal under GroupTrait's
            // equality, so a new entry must not repeat an existing group.
            var judgeableList = new Dictionary<GroupTrait, bool>();

            judgeableList.Add(GroupTrait.NoTrait, false);
            judgeableList.Add(new GroupTrait(SpecularComponent.SCI), false);
            judgeableList.Add(new GroupTrait(SpecularComponent.SCE), false);
            judgeableList.Add(new GroupTrait(UvCondition.Full), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut400), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut400N), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut400Low), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut400L), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut420), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut420L), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut420N), false);
            judgeableList.Add(new GroupTrait(UvCondition.Cut420Low), false);
            judgeableList.Add(new GroupTrait(UvCondition.Adjust), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_ma25), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_ma45), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_ma75), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_m15as_Left), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_15as_Left), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_25as_Left), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_45as_Left), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_75as_Left), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_110as_Left), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_m15as_DP), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_15as_DP), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_25as_DP), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_45as_DP), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_75as_DP), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_110as_DP), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_m15as_Right), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_15as_Right), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_25as_Right), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_45as_Right), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_75as_Right), false);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_110as_Right), false);
            judgeableList.Add(new GroupTrait(OpacityBacking.WhiteBack), false);
            judgeableList.Add(new GroupTrait(OpacityBacking.BlackBack), false);
            judgeableList.Add(new GroupTrait(HazeBacking.WhiteBack), false);
            judgeableList.Add(new GroupTrait(HazeBacking.BlackBack), false);
            _isGroupJudgeable = judgeableList;
        }

        /// <summary>
        /// This holds the same 39 groups as CreateGroupJudgeableList, in the same order, but with
        /// each flag true. The two lists are kept in step entry by entry so that test and normal
        /// builds cover the same groups.
        /// </summary>
        private void CreateGroupJudgeableListForTest()
        {
            var judgeableList = new Dictionary<GroupTrait, bool>();

            judgeableList.Add(GroupTrait.NoTrait, true);
            judgeableList.Add(new GroupTrait(SpecularComponent.SCI), true);
            judgeableList.Add(new GroupTrait(SpecularComponent.SCE), true);
            judgeableList.Add(new GroupTrait(UvCondition.Full), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut400), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut400N), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut400Low), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut400L), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut420), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut420L), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut420N), true);
            judgeableList.Add(new GroupTrait(UvCondition.Cut420Low), true);
            judgeableList.Add(new GroupTrait(UvCondition.Adjust), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_ma25), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_ma45), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_ma75), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_m15as_Left), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_15as_Left), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_25as_Left), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_45as_Left), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_75as_Left), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_110as_Left), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_m15as_DP), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_15as_DP), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_25as_DP), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_45as_DP), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_75as_DP), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_110as_DP), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_m15as_Right), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_15as_Right), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_25as_Right), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_45as_Right), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_75as_Right), true);
            judgeableList.Add(new GroupTrait(Geometry.Geo_45_110as_Right), true);
            judgeableList.Add(new GroupTrait(OpacityBacking.WhiteBack), true);
            judgeableList.Add(new GroupTrait(OpacityBacking.BlackBack), true);
            judgeableList.Add(new GroupTrait(HazeBacking.WhiteBack), true);
            judgeableList.Add(new GroupTrait(HazeBacking.BlackBack), true);
            _isGroupJudgeable = judgeableList;
        }
    }



}
