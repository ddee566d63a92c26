/*
 * Keeps the targets and samples of one data group, the relations from samples to targets, and the
 * evaluation results computed for each item alone and for each related pair. Adds, deletes and
 * relation changes go through private helpers that update the target or sample table, the relation
 * collection and two reference-counted evaluation tables together, then raise a single event per
 * batch. One shared evaluator is initialized with an item, and optionally a target, just before
 * each Evaluate call, so results are produced one at a time as data arrives. Working targets point
 * at a master target, and relating a sample to a working target also evaluates that sample against
 * the master, so a master must be present before its working targets are added. Conversion to and
 * from DTOs, bulk re-evaluation after rule or equation changes, and renaming complete the class.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.DataBuilder;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Exceptions;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    public class DataCollection : BindableBase
    {
        /// <summary>
        /// Wraps one stored evaluation with a count of how many registrations share it; the tables
        /// drop the entry only when the count returns to zero. Example: a sample related to working
        /// targets W1 and W2 under the same master M registers the sample/M pair twice, giving a
        /// count of 2, so removing the W1 relation leaves the M evaluation in place with a count of
        /// 1.
        /// </summary>
        public class EvaluationContainer
        {
            private readonly Evaluation _evaluation;

            private int _refarenceCount;

            public Evaluation Evaluation { get => _evaluation; }
            public int RefarenceCount { get => _refarenceCount; private set => _refarenceCount = value; }

            public EvaluationContainer(Evaluation e)
            {
                _evaluation = e;
                // A new container already counts its creator, so the first registration needs no
                // AddRefarence call and a single DeleteRefarence brings it to zero.
                RefarenceCount = 1;
            }

            /// <summary> 
            /// 参照数を加算する 
            /// </summary> 
            public void AddRefarence()
            {
                RefarenceCount++;
            }

            /// <summary> 
            /// 参照数を減算する 
            /// </summary> 
            public void DeleteRefarence()
            {
                // Decrements before checking, so the exception is raised once the count passes
                // zero, meaning more releases than registrations were made for this evaluation.
                RefarenceCount--;
                if (RefarenceCount < 0)
                {
                    throw new InvalidOperationException("評価データの参照カウンタが負数になっています。");
                }
            }

            /// <summary> 
            /// 削除可能かどうかを返す
            /// </summary> 
            /// <returns>削除可能であればtrueを返す</returns> 
            public bool IsRemovable()
            {
                // True at zero or below; callers decrement first, then ask this and remove the
                // table entry when it returns true.
                if (RefarenceCount > 0)
                {
                    return false;
                }
                return true;
            }
        }

        /// <summary>
        /// Groups the IProperty values of group traits by kind, plus a flag for the None trait
        /// type; filled by GetAllGroupTraitsRelatedInDataCollection and compared or copied through
        /// Equals and ReplaceValue.
        /// </summary>
        public class GroupTraitsRelatedInDataCollection
        {
            private readonly List<IProperty> _specularComponents;

            private readonly List<IProperty> _uvConditions;

            private readonly List<IProperty> _geometries;

            private readonly List<IProperty> _opacityBacking;

            private readonly List<IProperty> _hazeBacking;

            /// <summary>
            /// Set through SetHasNoGroupTrait when a trait collection of type None is seen; it
            /// counts as one entry in Count.
            /// </summary>
            private bool _hasNoGroupTrait;

            public List<IProperty> SpecularComponents
            {
                get => _specularComponents;
            }
            public List<IProperty> UvConditions
            {
                get => _uvConditions;
            }
            public List<IProperty> Geometries
            {
                get => _geometries;
            }
            public List<IProperty> OpacityBacking
            {
                get => _opacityBacking;
            }
            public List<IProperty> HazeBacking
            {
                get => _hazeBacking;
            }
            public bool HasNoGroupTrait { get => _hasNoGroupTrait; private set => _hasNoGroupTrait = value; }

            public GroupTraitsRelatedInDataCollection()
            {
                _specularComponents = new List<IProperty>();
                _uvConditions = new List<IProperty>();
                _geometries = new List<IProperty>();
                _opacityBacking = new List<IProperty>();
                _hazeBacking = new List<IProperty>();
                HasNoGroupTrait = false;
            }

            /// <summary>
            /// An overload taking this type, not an override of object.Equals, so collections and
            /// == keep reference equality. Each list is compared element by element, in order, with
            /// the items' default equality, so the same properties in another order compare
            /// unequal; a null argument gives false.
            /// </summary>
            public bool Equals(GroupTraitsRelatedInDataCollection groupTraits)
            {
                if (groupTraits == null)
                {
                    return false;
                }

                return SpecularComponents.SequenceEqual(groupTraits.SpecularComponents) &&
                    UvConditions.SequenceEqual(groupTraits.UvConditions) &&
                    Geometries.SequenceEqual(groupTraits.Geometries) &&
                    OpacityBacking.SequenceEqual(groupTraits.OpacityBacking) &&
                    HazeBacking.SequenceEqual(groupTraits.HazeBacking) &&
                    HasNoGroupTrait == groupTraits.HasNoGroupTrait;
            }

            /// <summary>
            /// Copies another instance's contents into this one without replacing the list objects,
            /// so code holding a reference to one of these lists sees the new contents. A null
            /// argument leaves everything unchanged.
            /// </summary>
            public void ReplaceValue(GroupTraitsRelatedInDataCollection groupTraits)
            {
                if (groupTraits == null)
                {
                    return;
                }

                // Lists that already match are left alone; a differing list is cleared and
                // refilled so its order matches the source exactly.
                if (!SpecularComponents.SequenceEqual(groupTraits.SpecularComponents))
                {
                    SpecularComponents.Clear();
                    SpecularComponents.AddRange(groupTraits.SpecularComponents);
                }
                if (!UvConditions.SequenceEqual(groupTraits.UvConditions))
                {
                    UvConditions.Clear();
                    UvConditions.AddRange(groupTraits.UvConditions);
                }
                if (!Geometries.SequenceEqual(groupTraits.Geometries))
                {
                    Geometries.Clear();
                    Geometries.AddRange(groupTraits.Geometries);
                }
                if (!OpacityBacking.SequenceEqual(groupTraits.OpacityBacking))
                {
                    OpacityBacking.Clear();
                    OpacityBacking.AddRange(groupTraits.OpacityBacking);
                }
                if (!HazeBacking.SequenceEqual(groupTraits.HazeBacking))
                {
                    HazeBacking.Clear();
                    HazeBacking.AddRange(groupTraits.HazeBacking);
                }
                HasNoGroupTrait = groupTraits.HasNoGroupTrait;
            }

            public int Count()
            {
                // One for the flag plus every stored property. Example: HasNoGroupTrait true, two
                // specular items and three geometries give 1 + 2 + 3 = 6.
                return (HasNoGroupTrait ? 1 : 0) + SpecularComponents.Count() + UvConditions.Count() + Geometries.Count() + OpacityBacking.Count() + HazeBacking.Count();
            }

            /// <summary>
            /// The setter of HasNoGroupTrait is private, so this internal method is how the
            /// enclosing class sets the flag while building an instance.
            /// </summary>
            internal void SetHasNoGroupTrait(bool value)
            {
                HasNoGroupTrait = value;
            }
        }

        /// <summary> 
        /// データ群の情報を格納するテーブル 
        /// </summary> 
        private Dictionary<DataGUID, Target> _targetTable;

        /// <summary> 
        /// データ群のサンプル情報を格納するテーブル 
        /// </summary> 
        private Dictionary<DataGUID, Sample> _sampleTable;

        /// <summary> 
        /// データ群のリレーションを格納するテーブル 
        /// </summary> 
        private EvaluationRelationCollection _relation;

        /// <summary> 
        /// データのカウンタ(サンプル) 
        /// </summary> 
        private int _sampleCounter;

        /// <summary> 
        /// データのカウンタ(ターゲット) 
        /// </summary> 
        private int _targetCounter;

        /// <summary> 
        /// データの評価配列 
        /// </summary> 
        private IEvaluationStrategy _evaluationStrategy;

        /// <summary> 
        /// データの判定を行うクラス 
        /// </summary> 
        private IEvaluator _evaluator;

        /// <summary> 
        /// 絶対評価データの判定情報を格納するテーブル 
        /// </summary> 
        private Dictionary<DataGUID, EvaluationContainer> _absoluteEvaluaitonTable;

        /// <summary> 
        /// リレーション評価データの判定情報を格納するテーブル 
        /// </summary> 
        private Dictionary<DataGUID, Dictionary<DataGUID, EvaluationContainer>> _relationEvaluationTable;

        /// <summary> 
        /// マスター作業関連テーブル 
        /// </summary> 
        private Dictionary<DataGUID, List<DataGUID>> _masterWorkingRelationTable;

        private Func<string, string> _editAveragedDataNameFunc;

        public Func<string, string> EditAveragedDataNameFunc
        {
            get => _editAveragedDataNameFunc;
            set => _editAveragedDataNameFunc = value;
        }

        /// <summary>
        /// Passed to the evaluator on every Initialize call and dereferenced by
        /// GetSignalColorIndexRule, ReEvaluateAllSampleRelatedTarget and
        /// ChangeSignalColorIndexRule, so those throw while it is null.
        /// </summary>
        private JudgementSettings _judgementSettings;

        public JudgementSettings JudgementSettings
        {
            get => _judgementSettings;
            set => _judgementSettings = value;
        }

        #region Event

        /// <summary>
        /// Each batch method raises its event once, after all items are processed; if an item
        /// throws partway, the items handled before it stay in the collection and no event is
        /// raised.
        /// </summary>
        public event EventHandler<TargetAddedEvenArgs> TargetAdded;
        public event EventHandler<AbsoluteSampleAddedEvenArgs> AbsoluteSampleAdded;
        public event EventHandler<RelationSampleAddedEvenArgs> RelationSampleAdded;
        public event EventHandler<RelationAddedEvenArgs> RelationAdded;
        public event EventHandler<TargetDeletedEvenArgs> TargetDeleted;
        public event EventHandler<SampleDeletedEvenArgs> SampleDeleted;
        public event EventHandler<RelationDeletedEventArgs> RelationDeleted;
        public event EventHandler<DataCopiedEventArgs> DataCopied;
        public event EventHandler<SampleAveragedDataCreatedEventArgs> SampleAveragedDataCreated;
        public event EventHandler<TargetAveragedDataCreatedEventArgs> TargetAveragedDataCreated;
        /// <summary>
        /// Raised by ChangeUserDefinedInformation after the user-defined information of all samples
        /// and targets has been updated.
        /// </summary>
        public event EventHandler GroupingInfoChanged;

        #endregion

        /// <summary> 
        /// コンストラクタ 
        /// </summary> 
        /// <param name="evaluationStrategy">1対1の評価を行う場合はnullを与える。RD評価の場合はインスタンスを生成して与える。</param> 
        /// <param name="evaluator">データの判定を行うクラスのインスタンス</param> 
        public DataCollection(IEvaluationStrategy evaluationStrategy, IEvaluator evaluator) : this(evaluationStrategy, evaluator, null)
        {

        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="evaluationStrategy">1対1の評価を行う場合はnullを与える。RD評価の場合はインスタンスを生成して与える。</param>
        /// <param name="evaluator">データの判定を行うクラスのインスタンス</param>
        /// <param name="judgementSettings">JudgementSettings</param>
        public DataCollection(IEvaluationStrategy evaluationStrategy, IEvaluator evaluator, JudgementSettings judgementSettings)
        {
            // Every table starts empty and both counters start at zero, so the first target and
            // the first sample each receive SampleCounter 1.
            _targetTable = new Dictionary<DataGUID, Target>();
            _sampleTable = new Dictionary<DataGUID, Sample>();
            // Kept as given; CanRelateSampleToTarget and ChangeTargetToWorkingTarget call it
            // directly.
            _evaluationStrategy = evaluationStrategy;
            _evaluator = evaluator;
            _relation = new EvaluationRelationCollection();
            _absoluteEvaluaitonTable = new Dictionary<DataGUID, EvaluationContainer>();
            _relationEvaluationTable = new Dictionary<DataGUID, Dictionary<DataGUID, EvaluationContainer>>();
            _masterWorkingRelationTable = new Dictionary<DataGUID, List<DataGUID>>();
            // Null when the two-argument constructor is used; it is forwarded unchanged to every
            // evaluator Initialize call.
            JudgementSettings = judgementSettings;
        }

        #region QCTemplate

        /// <summary>
        /// Only version 1 DTOs are understood; any other version throws NotImplementedException,
        /// and a null DTO throws ArgumentNullException.
        /// </summary>
        public static DataCollection FromDTO(IDataCollectionDTO dto, UserDefinedInformationList source, IEvaluator evaluator, JudgementSettings judgementSettings)
        {
            if (dto == null)
            {
                throw new ArgumentNullException("dto is null");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto, source, evaluator, judgementSettings);
            }

            throw new NotImplementedException();
        }

        /// <summary>
        /// Rebuilds a collection by replaying the public add methods, so evaluations, counters and
        /// events come out exactly as for live edits. All targets are added before any sample,
        /// because a relation can only be made to a target that is already present.
        /// </summary>
        private static DataCollection FromDTO_V1(IDataCollectionDTO dto, UserDefinedInformationList source, IEvaluator evaluator, JudgementSettings judgementSettings)
        {
            // A version number of 1 is not enough: the object must also be a DataCollectionDTO_V1,
            // otherwise InvalidCastException is thrown.
            DataCollectionDTO_V1 dtoV1 = dto as DataCollectionDTO_V1;

            if (dtoV1 == null)
            {
                throw new InvalidCastException();
            }

            // The stored relations serve only as a lookup of target IDs per sample; the new
            // collection's own relation table is filled by the AddRelation calls below.
            var relation = EvaluationRelationCollection.FromDTO(dtoV1.Relation);
            // A loaded collection uses RDEvaluationStrategy, whatever strategy the saving
            // collection had.
            DataCollection result = new DataCollection(new RDEvaluationStrategy(), evaluator, judgementSettings);

            // Targets are added in DTO order, and a working target needs its master already added,
            // so the DTO must list each master before its working targets; ToQCTemplateDTO writes
            // them in that order.
            foreach (var targetDTO in dtoV1.Targets)
            {
                // A null entry matches none of the branches and is skipped.
                if (targetDTO is IWorkingTargetDTO)
                {
                    result.AddTarget(WorkingTarget.FromDTO(targetDTO as IWorkingTargetDTO, source));
                }
                else if (targetDTO is IMasterTargetDTO)
                {
                    result.AddTarget(MasterTarget.FromDTO(targetDTO as IMasterTargetDTO, source));
                }
                else if (targetDTO != null)
                {
                    result.AddTarget(Target.FromDTO(targetDTO, source));
                }
            }

            // add target and realtion -> evaluate
            foreach (var sampleDTO in dtoV1.Samples)
            {
                // Each sample is added as absolute first and related afterwards, so its absolute
                // evaluation exists before any relation evaluation.
                Sample newS = Sample.FromDTO(sampleDTO, source);

                result.AddSample(newS);

                var rt = relation.GetRelationTargetIDs(newS.DataID);
                foreach (var tID in rt)
                {
                    // Each AddRelation call raises its own RelationAdded event, one per stored
                    // relation.
                    result.AddRelation(newS.DataID, tID);
                }
            }

            return result;
        }
        #endregion
        /// <summary>
        /// 評価者を取得する
        /// </summary>
        public IEvaluator Evaluator
        {
            get => _evaluator;
        }

        /// <summary>
        /// 管理しているデータの数を取得するメソッド
        /// </summary>
        /// <returns>管理しているデータの数</returns>
        public int Count()
        {
            // Same sum as GetNumberOfData: targets plus samples, with evaluations not counted.
            return _targetTable.Count + _sampleTable.Count;
        }

        #region DataManagement

        /// <summary>
        /// idで指定されたターゲットを持っているかを確認する
        /// </summary>
        /// <param name="id">idで指定されたターゲット</param>
        /// <returns>持っていればtrue、もっていなければfalse</returns>
        public bool HasTarget(DataGUID id)
        {
            return _targetTable.ContainsKey(id);
        }

        /// <summary>
        /// IDで指定されたターゲットを取得する
        /// </summary>
        /// <returns>IDで指定されたターゲット</returns>
        public Target GetTarget(DataGUID id)
        {
            // Throws InvalidOperationException for an unknown ID; the Try methods depend on
            // exactly this exception type to return false.
            if (!HasTarget(id))
            {
                throw new InvalidOperationException("存在しないターゲットを取得することはできません。");
            }

            return _targetTable[id];
        }

        /// <summary>
        /// 登録されているターゲットのIDのリストを取得する
        /// </summary>
        /// <returns>IDのリスト</returns>
        public List<DataGUID> GetAllTargetID()
        {
            // Returns new lists, so callers may change them without affecting the tables; the
            // order is whatever the dictionary yields.
            return _targetTable.Keys.ToList();
        }

        /// <summary>
        /// 登録されているターゲットのリストを取得する
        /// </summary>
        /// <returns>ターゲットのリスト</returns>
        public List<Target> GetAllTargets()
        {
            return _targetTable.Values.ToList();
        }

        /// <summary>
        /// 登録されているサンプルのリストを取得する
        /// </summary>
        /// <returns>ターゲットのリスト</returns>
        public List<Sample> GetAllSamples()
        {
            return _sampleTable.Values.ToList();
        }

        /// <summary>
        /// 指定IDのEvaluationTargetの取得を試行する
        /// </summary>
        /// <param name="id">取得を要求するEvaluationTargetのID</param>
        /// <param name="target">取得できたEvaluationTarget</param>
        /// <returns>trueだったら取得成功。falseだったら取得失敗。</returns>
        public bool TryGetTarget(DataGUID id, out Target target)
        {
            // Set to null first so the out value is defined when the lookup fails.
            target = null;

            try
            {
                target = GetTarget(id);
                return true;
            }
            catch (InvalidOperationException)
            {
                // Only the not-found case becomes false; any other exception from GetTarget
                // propagates.
                return false;
            }
            catch
            {
                throw;
            }
        }

        /// <summary>
        /// マスターのターゲットIDを指定して、ワーキングのターゲットIDリストを取得する
        /// </summary>
        public bool TryGetWorkingTargetIDs(DataGUID masterID, out List<DataGUID> workingIDs)
        {
            //ワーキングターゲットIDを探す
            workingIDs = new List<DataGUID>();

            if (_masterWorkingRelationTable.ContainsKey(masterID))
            {
                // The IDs are copied into a new list rather than handing out the stored one, so a
                // caller can delete working targets while looping over the result;
                // ChangeMasterTargetToTarget does this, and deleting would otherwise change the
                // list during enumeration.
                foreach (var id in _masterWorkingRelationTable[masterID])
                {
                    workingIDs.Add(id);
                }
            }

            //見つかったならTrueでなければFalse
            if (workingIDs.Any())
            {
                // A master registered with no working targets yields an empty list and false.
                return true;
            }

            return false;
        }

        /// <summary>
        /// 指定IDのMasterTargetの取得を試行する
        /// </summary>
        /// <param name="workingID">取得を要求するEvaluationTargetのID</param>
        /// <param name="target">取得できたMasterTarget</param>
        /// <returns>trueだったら取得成功。falseだったら取得失敗。</returns>
        public bool TryGetMasterTarget(DataGUID workingID, out MasterTarget target)
        {
            // Goes from a working target ID to its master: false when the ID is missing or not a
            // WorkingTarget, and false when the master is absent from either the target table or
            // the master/working table.
            target = null;
            Target t;
            //ワーキングターゲットを取得
            if (!TryGetTarget(workingID, out t) || !(t is WorkingTarget))
            {
                return false;
            }

            //ワーキングターゲットを元に、マスターターゲットを取得
            WorkingTarget wt = t as WorkingTarget;
            if (HasTarget(wt.MasterTargetID) && _masterWorkingRelationTable.ContainsKey(wt.MasterTargetID))
            {
                // The as cast yields null if the entry under that ID is not a MasterTarget, while
                // the method still returns true.
                target = GetTarget(wt.MasterTargetID) as MasterTarget;
                return true;
            }

            return false;
        }

        /// <summary>
        /// GUIDを指定して、EvaluationTargetコレクションの中に存在するか否かを取得する
        /// </summary>
        /// <returns>指定したGUIDのEvaluationTargetがEvaluationTarget中に含まれるならばtrue</returns>
        public bool HasTarget(MeasuredDataUUID dataUUID)
        {
            // Linear scan comparing the raw UUID bytes of each target's measured data, unlike the
            // DataGUID overload, which is a key lookup; cost grows with the number of targets.
            return _targetTable.Values.Where(x =>
            {
                return x.Data.UUID.AsBytes().SequenceEqual(dataUUID.AsBytes());
            }).Any();
        }

        /// <summary>
        /// idで指定されたサンプルを持っているかを確認する
        /// </summary>
        /// <param name="id">idで指定されたサンプル</param>
        /// <returns>持っていればtrue、もっていなければfalse</returns>
        public bool HasSample(DataGUID id)
        {
            return _sampleTable.ContainsKey(id);
        }

        /// <summary>
        /// GUIDを指定して、サンプルコレクションの中に存在するか否かを取得する
        /// </summary>
        /// <returns>指定したGUIDのサンプルがEvaluationTarget中に含まれるならばtrue</returns>
        public bool HasSample(MeasuredDataUUID dataUUID)
        {
            // Same byte-by-byte UUID scan as the target version, over the samples.
            return _sampleTable.Values.Where(x =>
            {
                return x.Data.UUID.AsBytes().SequenceEqual(dataUUID.AsBytes());
            }).Any();
        }

        /// <summary>
        /// IDで指定されたサンプルを取得する
        /// </summary>
        /// <returns>IDで指定されたサンプル</returns>
        public Sample GetSample(DataGUID id)
        {
            if (!HasSample(id))
            {
                throw new InvalidOperationException("存在しないサンプルを取得することはできません。");
            }

            return _sampleTable[id];
        }

        /// <summary>
        /// 登録されているサンプルのIDのリストを取得する
        /// </summary>
        /// <returns>IDのリスト</returns>
        public List<DataGUID> GetAllSampleID()
        {
            return _sampleTable.Keys.ToList();
        }

        public bool HasSample()
        {
            // True once at least one sample exists, whether or not it is related.
            return _sampleTable.Count > 0;
        }

        /// <summary>
        /// 指定IDのEvaluationSampleの取得を試行する
        /// </summary>
        /// <param name="id">取得を要求するEvaluationSampleのID</param>
        /// <param name="sample">取得できたEvaluationSample</param>
        /// <returns>trueだったら取得成功。falseだったら取得失敗。</returns>
        public bool TryGetSample(DataGUID id, out Sample sample)
        {
            // Same pattern as TryGetTarget: only the not-found exception becomes false.
            sample = null;

            try
            {
                sample = GetSample(id);
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region EvaluationManagement

        /// <summary>
        /// 指定されたサンプルとターゲットに対する評価情報を持っているかどうかを確認する
        /// </summary>
        /// <param name="sampleID">サンプルID</param>
        /// <param name="targetID">ターゲットID</param>
        /// <returns>持っていればtrue持っていなければfalse</returns>
        public bool HasEvaluation(DataGUID sampleID, DataGUID targetID)
        {
            // Null IDs are rejected with an exception rather than returning false.
            if (sampleID is null || targetID is null)
            {
                throw new InvalidOperationException("关系表示用のIDがnullです。");
            }

            // The relation table is keyed by target first and sample second, so the target lookup
            // comes first.
            return _relationEvaluationTable.ContainsKey(targetID) && _relationEvaluationTable[targetID].ContainsKey(sampleID);
        }

        /// <summary>
        /// 指定されたIDに対する絶対評価情報を持っているかどうかを確認する
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>持っていればtrue持っていなければfalse</returns>
        public bool HasEvaluation(DataGUID id)
        {
            return _absoluteEvaluaitonTable.ContainsKey(id);
        }

        /// <summary>
        /// データの組合せ評価情報を取得する
        /// </summary>
        /// <param name="dataID">サンプルID</param>
        /// <param name="relationTargetID">ターゲットID</param>
        /// <returns>該当する評価情報</returns>
        public Evaluation GetEvaluation(DataGUID dataID, DataGUID relationTargetID)
        {
            // 絶対評価を返す場合
            if (relationTargetID is null)
            {
                // A null target ID selects the absolute evaluation of dataID, which may be a
                // sample or a target, because both are stored in the same absolute table.
                if (!HasEvaluation(dataID))
                {
                    throw new InvalidOperationException("判定情報が存在しません。");
                }

                return _absoluteEvaluaitonTable[dataID].Evaluation;
            }

            if (!HasEvaluation(dataID, relationTargetID))
            {
                throw new InvalidOperationException("判定情報が存在しません。");
            }

            // Index order is target ID outer and sample ID inner.
            return _relationEvaluationTable[relationTargetID][dataID].Evaluation;
        }

        /// <summary>
        /// 評価対象IDから、評価対象の評価情報を取得する
        /// </summary>
        /// <param name="guid">取得したいGUID</param>
        /// <returns>評価情報</returns>
        /// <remarks>リレーション情報がなければ絶対評価情報のみEnumerableに格納して返す</remarks>
        public IEnumerable<Evaluation> GetEvaluations(DataGUID guid)
        {
            // The absolute entry is read with the dictionary indexer, so an ID without one throws
            // KeyNotFoundException; every target and sample added through this class gets such an
            // entry.
            var evals = new List<Evaluation>
            {
                _absoluteEvaluaitonTable[guid].Evaluation
            };

            // Relation evaluations are keyed by target ID, so a target's result is its absolute
            // evaluation followed by one per related sample, and for a master also one per sample
            // of its working targets; a sample ID finds no outer key and returns only its absolute
            // evaluation.
            if (_relationEvaluationTable.ContainsKey(guid) && _relationEvaluationTable[guid].Any())
            {
                evals.AddRange(_relationEvaluationTable[guid].Values.Select(item => item.Evaluation));
            }

            return evals;
        }

        /// <summary>
        /// データの組合せ評価情報の取得を試行する
        /// </summary>
        /// <param name="sampleID">サンプルID</param>
        /// <param name="targetID">ターゲットID</param>
        /// <param name="e">該当する評価情報</param>
        /// <returns>取得できたかどうか</returns>
        public bool TryGetEvaluation(DataGUID sampleID, DataGUID targetID, out Evaluation e)
        {
            e = null;

            try
            {
                e = GetEvaluation(sampleID, targetID);
                return true;
            }
            catch (InvalidOperationException)
            {
                return false;
            }
            catch
            {
                throw;
            }
        }

        #endregion

        #region RelationManagement

        /// <summary>
        /// サンプルに対してのリレーション元ID一覧を取得する
        /// </summary>
        /// <param name="sampleID">サンプルID</param>
        /// <returns>リレーション先が存在しない場合は空の配列</returns>
        public List<DataGUID> GetRelationTargetIDs(DataGUID sampleID)
        {
            // Delegates to the relation collection; the list holds the targets this sample is
            // related to.
            return _relation.GetRelationTargetIDs(sampleID);
        }

        /// <summary>
        /// ターゲットに対するリレーション先ID一覧を取得する
        /// </summary>
        /// <param name="targetID">ターゲットID</param>
        /// <returns>リレーション先が存在しない場合は空の配列</returns>
        public List<DataGUID> GetRelationSampleIDs(DataGUID targetID)
        {
            return _relation.GetRelationSampleIDs(targetID);
        }

        #endregion

        #region RelatableChecker

        /// <summary>
        /// 指定されたサンプルを、現在のデータ群に存在するターゲットと関連付けることが可能かを取得する
        /// </summary>
        /// <param name="samples">リレーション可能か判別するサンプル</param>
        /// <param name="target">リレーション判定対象のターゲット</param>
        /// <returns>リレーション可能なサンプルのリスト</returns>
        public List<Sample> GetRelatableSamplesToTarget(IEnumerable<Sample> samples, Target target, out List<Sample> notRelatableSamples)
        {
            // Every input sample ends up in exactly one of the two lists, in input order.
            notRelatableSamples = new List<Sample>();

            var enableList = new List<Sample>();
            foreach (var item in samples)
            {
                if (CanRelateSampleToTarget(item, target))
                {
                    enableList.Add(item);
                }
                else
                {
                    notRelatableSamples.Add(item);
                }
            }
            return enableList;
        }

        /// <summary>
        /// 指定されたサンプルに対してリレーション可能なターゲットを取得する
        /// </summary>
        /// <param name="sample">リレーション元のサンプル</param>
        /// <returns>リレーション可能なターゲットのリスト</returns>
        public List<Target> GetRelatableTargetsFromSample(Sample sample)
        {
            List<Target> relatableList = new List<Target>();
            // Checks every target in the table against the strategy and leaves out targets the
            // sample is already related to.
            foreach (var item in _targetTable)
            {
                if (CanRelateSampleToTarget(sample, item.Value))
                {
                    // The sample's relation list is fetched again for each target; within this
                    // loop it gives the same result each time.
                    if (!GetRelationTargetIDs(sample.DataID).Contains(item.Key))
                    {
                        relatableList.Add(item.Value);
                    }
                }
            }
            return relatableList;
        }

        /// <summary>
        /// 指定されたサンプルを、現在のデータ群に存在するターゲットと関連付けることが可能かを取得する
        /// </summary>
        /// <param name="sample">リレーション可能かを判別するサンプル</param>
        /// <param name="target">ターゲットの集合</param>
        /// <returns>リレーション可能ならばtrue</returns>
        public bool CanRelateSampleToTarget(Sample sample, Target target)
        {
            // The strategy given to the constructor decides; collections built by FromDTO use
            // RDEvaluationStrategy.
            return _evaluationStrategy.IsEnableToRelate(sample, target);
        }

        #endregion

        #region Add/Delete
        /// <summary>
        /// サンプルが絶対評価かどうかを取得する
        /// </summary>
        /// <param name="sampleID">評価対象のサンプルID</param>
        /// <returns>絶対評価ならばtrue</returns>
        public bool IsAbsoluteSample(DataGUID sampleID)
        {
            // An unknown ID gives false rather than an exception, and a known sample counts as
            // absolute only while it has no related target.
            if (!HasSample(sampleID))
            {
                return false;
            }
            return GetRelationTargetIDs(sampleID).Count() == 0;
        }
        #endregion

        #region UpdateEvaluation

        /// <summary>
        /// 色差要因の設定を取得する
        /// </summary>
        /// <returns>現在の色差要因設定</returns>
        public SignalColorIndexRule GetSignalColorIndexRule()
        {
            // Reads through JudgementSettings, which is null if the two-argument constructor was
            // used and nothing was assigned since.
            return JudgementSettings.SignalColorIndexRule;
        }

        /// <summary>
        /// 管理しているデータの数を取得するメソッド
        /// </summary>
        /// <returns>管理しているデータの数</returns>
        public int GetNumberOfData()
        {
            return _sampleTable.Count + _targetTable.Count;
        }

        /// <summary>
        /// The result is built from GroupTraitCollection.AllGroupTraitCollection() alone; the
        /// targets and samples held here are not read.
        /// </summary>
        public GroupTraitsRelatedInDataCollection GetAllGroupTraitsRelatedInDataCollection()
        {
            GroupTraitsRelatedInDataCollection groupTraits = new GroupTraitsRelatedInDataCollection();

            foreach (GroupTraitCollection groupTrait in GroupTraitCollection.AllGroupTraitCollection())
            {
                // The three multi-angle types all feed the single Geometries list; types with no
                // case here are ignored.
                switch (groupTrait.Type)
                {
                    // A None collection only sets the flag; its traits are not gathered.
                    case GroupTraitType.None:
                        groupTraits.SetHasNoGroupTrait(true);
                        break;
                    case GroupTraitType.SpecularComponents:
                        var specularComponents = GetSettingGroupTraitsFitInCollection(groupTrait);
                        if (specularComponents.Count > 0)
                        {
                            groupTraits.SpecularComponents.AddRange(specularComponents);
                        }
                        break;
                    case GroupTraitType.UvSettings:
                        var uvConditions = GetSettingGroupTraitsFitInCollection(groupTrait);
                        if (uvConditions.Count > 0)
                        {
                            groupTraits.UvConditions.AddRange(uvConditions);
                        }
                        break;
                    case GroupTraitType.Multi3Angle:
                    case GroupTraitType.Multi6AngleDP:
                    case GroupTraitType.Multi6AngleLR:
                        var geometries = GetSettingGroupTraitsFitInCollection(groupTrait);
                        if (geometries.Count > 0)
                        {
                            groupTraits.Geometries.AddRange(geometries);
                        }
                        break;
                    case GroupTraitType.Opacity:
                        var opacityBacking = GetSettingGroupTraitsFitInCollection(groupTrait);
                        if (opacityBacking.Count > 0)
                        {
                            groupTraits.OpacityBacking.AddRange(opacityBacking);
                        }
                        break;
                    case GroupTraitType.Haze:
                        var hazeBacking = GetSettingGroupTraitsFitInCollection(groupTrait);
                        if (hazeBacking.Count > 0)
                        {
                            groupTraits.HazeBacking.AddRange(hazeBacking);
                        }
                        break;
                }
            }
            return groupTraits;
        }

        /// <summary>
        /// データ群にターゲットを追加する。
        /// </summary>
        /// <param name="target">追加するターゲット</param>
        public void AddTarget(Target target)
        {
            // Single-item forms like this one wrap the item in a list, so one event is still
            // raised, carrying a one-element sequence.
            AddTargets(new List<Target>() { target });
        }

        /// <summary>
        /// データ群にターゲット群を追加する。
        /// </summary>
        /// <param name="targets">追加するターゲット群</param>
        public void AddTargets(IEnumerable<Target> targets)
        {
            foreach (var target in targets)
            {
                // The subtype decides the helper: working targets also register under their
                // master, masters get an entry in the master/working table, and plain targets are
                // only stored and evaluated.
                if (target is WorkingTarget)
                {
                    AddWorkingTargetAndEvaluate(target as WorkingTarget);
                }
                else if (target is MasterTarget)
                {
                    AddMasterTargetAndEvaluate(target as MasterTarget);
                }
                else
                {
                    AddTargetAndEvaluate(target);
                }
            }

            TargetAdded?.Invoke(this, new TargetAddedEvenArgs(targets));
        }

        /// <summary>
        /// データ群にサンプルを追加する。
        /// </summary>
        /// <param name="sample">追加するサンプル</param>
        public void AddSample(Sample sample)
        {
            AddSamples(new List<Sample>() { sample });
        }

        /// <summary>
        /// データ群にサンプル群を追加する。
        /// </summary>
        /// <param name="samples">追加するサンプル群</param>
        public void AddSamples(IEnumerable<Sample> samples)
        {
            foreach (var sample in samples)
            {
                AddSampleAndEvaluate(sample);
            }

            // Raised as AbsoluteSampleAdded because samples added here have no relation yet.
            AbsoluteSampleAdded?.Invoke(this, new AbsoluteSampleAddedEvenArgs(samples));
        }

        /// <summary>
        /// データ群にサンプルを追加、リレーションを設定する。
        /// </summary>
        /// <param name="sample">追加するサンプル</param>
        /// <param name="relationTargetID">リレーション設定するターゲットID</param>
        public void AddSampleAndRelation(Sample sample, DataGUID relationTargetID)
        {
            AddSamplesAndRelation(new List<Sample>() { sample }, relationTargetID);
        }

        /// <summary>
        /// データ群にサンプル群を追加、リレーションを設定する。
        /// </summary>
        /// <param name="samples">追加するサンプル</param>
        /// <param name="relationTargetID">リレーション設定するターゲットID</param>
        public void AddSamplesAndRelation(IEnumerable<Sample> samples, DataGUID relationTargetID)
        {
            // Each sample is stored and evaluated alone before its relation, because
            // AddRelationAndEvaluate looks the sample up and throws if it is not yet present.
            foreach (var sample in samples)
            {
                AddSampleAndEvaluate(sample);
                // The out value is discarded: a freshly added sample has no earlier relation, so
                // it would be true here.
                AddRelationAndEvaluate(sample.DataID, relationTargetID, out bool _);
            }

            RelationSampleAdded?.Invoke(this, new RelationSampleAddedEvenArgs(samples, relationTargetID));
        }

        /// <summary>
        /// データ群にリレーションを設定する。
        /// </summary>
        /// <param name="sampleID">追加するサンプルのID</param>
        /// <param name="targetID">リレーション設定するターゲットのID</param>
        public void AddRelation(DataGUID sampleID, DataGUID targetID)
        {
            AddRelations(new List<DataGUID>() { sampleID }, targetID);
        }

        /// <summary>
        /// Relates several existing samples to one target and reports, besides all requested IDs,
        /// the subset that had no relation before this call and so stopped being absolute.
        /// </summary>
        public void AddRelations(IEnumerable<DataGUID> sampleIDs, DataGUID targetID)
        {
            List<DataGUID> addedIDs = new List<DataGUID>();
            foreach (var sampleID in sampleIDs)
            {
                // Throws if a sample or the target is missing or the strategy refuses the pair;
                // samples handled before that keep their new relations and no event is raised.
                AddRelationAndEvaluate(sampleID, targetID, out bool absoluteAdded);
                if (absoluteAdded)
                {
                    addedIDs.Add(sampleID);
                }
            }

            RelationAdded?.Invoke(this, new RelationAddedEvenArgs(sampleIDs, addedIDs, targetID));
        }

        /// <summary> 
        /// サンプル平均値を作成して、データ群へ追加するメソッド
        /// </summary> 
        /// <param name="samples">平均値作成するサンプルデータ一覧</param> 
        /// <exception cref="ArgumentException"> 
        /// <paramref name="samples"/>の項目数が1以下の場合 
        /// </exception> 
        /// <exception cref="ArgumentNullException"> 
        /// <paramref name="samples"/>がnullの場合 
        /// </exception> 
        /// <exception cref="InvalidOperationException"> 
        /// <paramref name="samples"/>の中でコレクションに含まれないようなサンプルが与えられた場合 
        /// </exception> 
        public void CreateAndAddSampleAveragedData(IEnumerable<Sample> samples, DataGUID relatedTargetID = null)
        {
            // Requires more than one sample: two pass the assertion condition, one does not.
            WelrevelAssert.Assert(samples.Count() > 1, "サンプル平均値の算出には2点以上のサンプルデータが必要です。", "入力データ数をご確認ください。");

            // Nothing is stored in this collection here; the filled builder is only handed to
            // SampleAveragedDataCreated subscribers together with relatedTargetID, so without a
            // subscriber no averaged data is created.
            var builder = new SampleAverageDataBuilder(AverageDataBuilder.AverageMethod.OnlyAverage);
            builder.Add(samples);

            SampleAveragedDataCreated?.Invoke(this, new SampleAveragedDataCreatedEventArgs(builder, relatedTargetID));
        }

        /// <summary> 
        /// ターゲット平均値を作成して、データ群へ追加するメソッド 
        /// </summary> 
        /// <param name="targets">平均値作成するターゲットデータ一覧</param> 
        /// <exception cref="ArgumentException"> 
        /// <paramref name="targets"/>の項目数が1以下の場合 
        /// </exception> 
        /// <exception cref="ArgumentNullException"> 
        /// <paramref name="targets"/>がnullの場合 
        /// </exception> 
        /// <exception cref="InvalidOperationException"> 
        /// <paramref name="targets"/>の中でコレクションに含まれないようなターゲットが与えられた場合 
        /// </exception> 
        public void CreateAndAddTargetAveragedData(IEnumerable<Target> targets)
        {
            WelrevelAssert.Assert(targets.Count() > 1, "ターゲット平均値の算出には2点以上のターゲットデータが必要です。", "入力データ数をご確認ください。");

            var builder = new TargetAverageDataBuilder(AverageDataBuilder.AverageMethod.OnlyAverage);
            builder.Add(targets);

            // Subscribers receive the traits of the first target in the sequence alongside the
            // builder; the other targets' traits are not passed.
            TargetAveragedDataCreated?.Invoke(this, new TargetAveragedDataCreatedEventArgs(builder, targets.ElementAt(0).Data.Traits));
        }

        public void AddWorkingTargetAsTarget(WorkingTarget workingTarget)
        {
            // Converts the working target to a plain Target with the same DataID and adds it; if
            // that ID is already in the target table, the add throws.
            AddTarget(ConvertWorkingTargetToTarget(workingTarget));
        }

        /// <summary>
        /// 指定したサンプルをデータコレクションから削除します。
        /// </summary>
        /// <param name="sampleID">削除対象のサンプルID</param>
        public void DeleteSample(DataGUID sampleID)
        {
            DeleteSamples(new List<DataGUID>() { sampleID });
        }

        /// <summary>
        /// 指定したサンプルをデータコレクションから削除します。
        /// </summary>
        /// <param name="sampleIDs">削除対象のサンプルID</param>
        public void DeleteSamples(IEnumerable<DataGUID> sampleIDs)
        {
            // Evaluations are collected before each removal because RemoveSampleAndEvaluation
            // deletes them from the tables; the event then carries what was removed.
            List<Evaluation> deletedAbsoluteEvaluations = new List<Evaluation>();
            List<Evaluation> deletedRelationEvaluations = new List<Evaluation>();
            foreach (var sampleID in sampleIDs)
            {
                // Throws for an ID without an absolute evaluation before anything is removed for
                // that ID; samples handled earlier in the loop stay deleted.
                deletedAbsoluteEvaluations.Add(GetEvaluation(sampleID, null));
                // The relation list is read before the removal step calls _relation.DeleteSample
                // for this sample.
                foreach (var tid in GetRelationTargetIDs(sampleID))
                {
                    deletedRelationEvaluations.Add(GetEvaluation(sampleID, tid));
                }
                RemoveSampleAndEvaluation(sampleID);
            }

            SampleDeleted?.Invoke(this, new SampleDeletedEvenArgs(deletedAbsoluteEvaluations, deletedRelationEvaluations));
        }

        /// <summary>
        /// 指定したターゲットをデータコレクションから削除します。
        /// </summary>
        /// <param name="targetID">削除対象のターゲットID</param>
        public void DeleteTarget(DataGUID targetID)
        {
            DeleteTargets(new List<DataGUID>() { targetID });
        }

        /// <summary>
        /// 指定したターゲットをデータコレクションから削除します。
        /// </summary>
        /// <param name="targetIDs">削除対象のターゲットID</param>
        public void DeleteTargets(IEnumerable<DataGUID> targetIDs)
        {
            // Three result lists: each target's absolute evaluation, its relation evaluations, and
            // for each related sample either that sample's absolute evaluation, when it has no
            // relation left, or null.
            List<Evaluation> deletedAbsoluteEvaluations = new List<Evaluation>();
            List<Evaluation> deletedRelationEvaluations = new List<Evaluation>();
            List<Evaluation> deletedRelationedSamplesAbsoluteEvaluation = new List<Evaluation>();

            foreach (var targetID in targetIDs)
            {
                deletedAbsoluteEvaluations.Add(GetEvaluation(targetID, null));
                // Read before removal so the related samples can still be checked afterwards.
                var sampleIDs = GetRelationSampleIDs(targetID);
                foreach (var sampleID in sampleIDs)
                {
                    deletedRelationEvaluations.Add(GetEvaluation(sampleID, targetID));
                }
                var relationedTarget = GetTarget(targetID);
                // Working and master targets also need their master/working bookkeeping cleared,
                // so they go through their own removal helpers, which end in
                // RemoveTargetAndEvaluation.
                if (relationedTarget is WorkingTarget)
                {
                    RemoveWorkingTargetAndEvaluation(relationedTarget as WorkingTarget);
                }
                else if (relationedTarget is MasterTarget)
                {
                    RemoveMasterTargetAndEvaluation(relationedTarget as MasterTarget);
                }
                else
                {
                    RemoveTargetAndEvaluation(targetID);
                }

                // Checked after the removal, so IsAbsoluteSample reflects the relation table as it
                // stands once this target is deleted.
                foreach (var sampleID in sampleIDs)
                {
                    if (IsAbsoluteSample(sampleID))
                    {
                        deletedRelationedSamplesAbsoluteEvaluation.Add(GetEvaluation(sampleID, null));
                    }
                    else
                    {
                        // Null keeps this list index-aligned with the related-sample IDs, one slot
                        // per sample, in the same order as the relation evaluations.
                        deletedRelationedSamplesAbsoluteEvaluation.Add(null);
                    }
                }
            }

            TargetDeleted?.Invoke(this, new TargetDeletedEvenArgs(deletedAbsoluteEvaluations, deletedRelationEvaluations, deletedRelationedSamplesAbsoluteEvaluation));
        }

        /// <summary>
        /// 対象サンプルと対象ターゲットとの1件のリレーションを削除します。
        /// </summary>
        /// <param name="sampleID">サンプルID</param>
        /// <param name="targetID">ターゲットID</param>
        public void DeleteRelation(DataGUID sampleID, DataGUID targetID)
        {
            DeleteRelations(new List<DataGUID>() { sampleID }, targetID);
        }

        /// <summary>
        /// 対象サンプルと対象ターゲットとのリレーションを削除します。
        /// </summary>
        /// <param name="sampleIDs">サンプルID</param>
        /// <param name="targetID">ターゲットID</param>
        public void DeleteRelations(IEnumerable<DataGUID> sampleIDs, DataGUID targetID)
        {
            // Both lists stay aligned one-to-one with sampleIDs.
            List<Evaluation> deletedEvaluations = new List<Evaluation>();
            List<Evaluation> deletedRelationedSampleAbsoluteEvaluations = new List<Evaluation>();
            foreach (var sampleID in sampleIDs)
            {
                // Read before removal; it throws if the pair has no evaluation, ending the loop
                // with earlier relations already removed.
                deletedEvaluations.Add(GetEvaluation(sampleID, targetID));
                RemoveRelationAndEvaluation(sampleID, targetID);
                // Once the relation is gone, a sample with no remaining target is absolute again
                // and its absolute evaluation is reported; otherwise null is recorded.
                if (IsAbsoluteSample(sampleID))
                {
                    deletedRelationedSampleAbsoluteEvaluations.Add(GetEvaluation(sampleID, null));
                }
                else
                {
                    deletedRelationedSampleAbsoluteEvaluations.Add(null);
                }
            }

            RelationDeleted?.Invoke(this, new RelationDeletedEventArgs(deletedEvaluations, deletedRelationedSampleAbsoluteEvaluations));
        }

        /// <summary> 
        /// データのコピーを行うメソッド 
        /// </summary> 
        /// <param name="original">コピー元となるサンプルのインスタンス</param> 
        /// <param name="parent">リレーション先のターゲットインスタンス。リレーションしない場合はnullを指定する。</param> 
        /// <param name="copiedDataName">コピー先の名称</param> 
        /// <param name="exeptedGroup">もしグループ化設定がある場合は、除外するもの</param> 
        public void CopyAndAddSample(Sample original, Target parent, DataName copiedDataName, IEnumerable<GroupTrait> exeptedGroup = null)
        {
            // The copy is built and named before it is added, so the add events already see the
            // new name.
            CopySampleBuilder builder = new CopySampleBuilder(original);

            Sample sample = null;

            // A group list asks the builder to leave those traits out; with null the parameterless
            // overload is used.
            if (exeptedGroup != null)
            {
                sample = builder.BuildSample(exeptedGroup);
            }
            else
            {
                sample = builder.BuildSample();
            }
            sample.Name = copiedDataName;

            // Without a parent the copy is added as absolute and raises AbsoluteSampleAdded; with
            // one, AddSampleAndRelation raises RelationSampleAdded instead. DataCopied follows in
            // both cases.
            if (parent == null)
            {
                // データ群に追加(リレーションなし)
                AddSample(sample);
            }
            else
            {
                // データ群に追加(リレーションあり)
                AddSampleAndRelation(sample, parent.DataID);
            }

            DataCopied?.Invoke(this, new DataCopiedEventArgs(sample));
        }

        /// <summary> 
        /// データのコピーを行うメソッド (ターゲット用) 
        /// </summary> 
        /// <param name="original">コピー元となるターゲットのインスタンス</param> 
        /// <param name="copiedDataName">コピー先の名称</param> 
        public void CopyandAddTarget(Target original, DataName copiedDataName, IEnumerable<GroupTrait> expectedGroup = null)
        {
            // Same sequence as CopyAndAddSample, for targets; if the builder returns a
            // WorkingTarget, AddTarget requires its master to be present.
            CopyTargetBuilder builder = new CopyTargetBuilder(original);

            Target target = null;

            if (expectedGroup != null)
            {
                target = builder.BuildTarget(expectedGroup);
            }
            else
            {
                target = builder.BuildTarget();
            }
            target.Name = copiedDataName;

            AddTarget(target);

            DataCopied?.Invoke(this, new DataCopiedEventArgs(target));
        }

        /// <summary> 
        /// 比較元データから、比較先データを生成して追加を行うメソッド 
        /// </summary> 
        /// <param name="sample">比較元データのインスタンス</param> 
        /// <param name="copiedDataName">比較先データの名称</param> 
        public void CreateTargetFromSampleAndAdd(Sample sample, BankToleranceCollection tolerance, SampleMeasurementCondition cond, DataName copiedDataName, IEnumerable<GroupTrait> exceptedGroup = null)
        {
            // Builds a new target from a sample using the given tolerances and measurement
            // condition, through the BuildTargetForCopy variants, then names it.
            ConvertTargetBuilder builder = new ConvertTargetBuilder(sample, tolerance, cond);

            Target target = null;

            // 比較先データを作成する(グループ化解除したものを作成)
            if (exceptedGroup != null)
            {
                target = builder.BuildTargetForCopy(exceptedGroup);
            }
            else
            {
                target = builder.BuildTargetForCopy();
            }

            target.Name = copiedDataName;
            // The new target takes the sample's creation date rather than a new one.
            target.SetCreatedDateByConvert(sample.CreatedDate);
            AddTarget(target);

            DataCopied?.Invoke(this, new DataCopiedEventArgs(target));
        }

        /// <summary> 
        /// 比較先データから、比較元データを生成して追加を行うメソッド 
        /// </summary> 
        /// <param name="original">比較先データのインスタンス</param> 
        /// <param name="parent">比較先データをコピー作成する場合は、比較先データの親に設定されているターゲットのインスタンス</param> 
        /// <param name="name">比較先データの名称</param> 
        public void CreateSampleFromTargetAndAdd(Target original, Target parent, DataName name, IEnumerable<GroupTrait> exceptedBank = null)
        {
            // 比較先からターゲットを生成
            ConvertSampleBuilder builder = new ConvertSampleBuilder(original);
            // Same choice of builder overload as the other copy methods: null means no traits are
            // excluded.
            Sample sample = exceptedBank == null ? builder.BuildSampleForCopy() : builder.BuildSampleForCopy(exceptedBank);
            sample.Name = name;
            sample.SetCreatedDateByConvert(original.CreatedDate);

            // 追加
            AddSample(sample);
            // Adding and then relating raises AbsoluteSampleAdded followed by RelationAdded,
            // unlike CopyAndAddSample, which raises RelationSampleAdded.
            if (parent != null)
            {
                AddRelation(sample.DataID, parent.DataID);
            }
            DataCopied?.Invoke(this, new DataCopiedEventArgs(sample));
        }

        /// <summary> 
        /// 比較先データから、比較元データを生成して追加を行うメソッド(リレーションは登録しない) 
        /// </summary> 
        /// <param name="sample">比較元データのインスタンス</param> 
        public void ConvertTargetFromSampleAndAdd(Sample sample, BankToleranceCollection tolerance, SampleMeasurementCondition cond, IEnumerable<GroupTrait> exceptedGroup = null)
        {
            // Unlike CreateTargetFromSampleAndAdd, this uses BuildTarget and sets no name.
            ConvertTargetBuilder builder = new ConvertTargetBuilder(sample, tolerance, cond);

            Target t = null;

            // 比較先データを作成する(グループ化解除したものを作成)
            if (exceptedGroup != null)
            {
                t = builder.BuildTarget(exceptedGroup);
            }
            else
            {
                t = builder.BuildTarget();
            }

            t.SetCreatedDateByConvert(sample.CreatedDate);

            AddTarget(t);

            DataCopied?.Invoke(this, new DataCopiedEventArgs(t));
        }

        /// <summary> 
        /// 比較先データから、比較元データを生成して追加を行うメソッド(リレーションは登録しない) 
        /// </summary> 
        /// <param name="original">比較先データのインスタンス</param> 
        public Sample ConvertSampleFromTargetAndAdd(Target original)
        {
            // 比較先からターゲットを生成
            ConvertSampleBuilder builder = new ConvertSampleBuilder(original);
            // Uses the builder's parameterless BuildSample, with no trait exclusion and no new
            // name, and returns the stored sample so the caller can relate it.
            Sample s = builder.BuildSample();
            s.SetCreatedDateByConvert(original.CreatedDate);

            // 追加
            AddSample(s);

            DataCopied?.Invoke(this, new DataCopiedEventArgs(s));

            return s;
        }

        /// <summary> 
        /// ターゲットをワーキングターゲットへ変更するメソッド 
        /// </summary> 
        /// <param name="toWorkingTargetID">ワーキングターゲットに変更するターゲットのGUID</param> 
        /// <param name="masterTargetID">変更先ワーキングターゲットの過去マスターに指定するマスターターゲットのGUID</param> 
        public void ChangeTargetToWorkingTarget(DataGUID toWorkingTargetID, DataGUID masterTargetID)
        {
            // GetTarget throws if the ID is unknown. Only a plain Target can become a working
            // target; working and master targets are rejected.
            Target toWorkingTarget = GetTarget(toWorkingTargetID);

            if (toWorkingTarget is WorkingTarget || toWorkingTarget is MasterTarget)
            {
                throw new InvalidOperationException("すでにマスター作業判定情報に対して、マスター作業判定情報への更新は行えません。");
            }

            Target masterTarget;
            // The master must exist and be a MasterTarget, and the strategy must accept the
            // target/master pair; each failure throws before anything changes.
            if (!TryGetTarget(masterTargetID, out masterTarget) || !(masterTarget is MasterTarget))
            {
                throw new InvalidOperationException("ワーキングターゲットへ変更する際に、指定されたマスター作業判定情報が、マスター作業判定情報ではないか、存在しません。");
            }

            if (!_evaluationStrategy.IsEnableToRelate(toWorkingTarget, masterTarget))
            {
                throw new InvalidOperationException("変更予定のワーキングターゲットとマスターターゲットは紐づきを調整できません。");
            }

            // The working target keeps the same DataID, history, data and tolerances, so the old
            // entry must be deleted before the new one is added, since AddTargetAndEvaluate throws
            // on a duplicate ID.
            var changedWorkingTarget = ConvertTargetToWorkingTarget(toWorkingTarget, masterTargetID);

            // Related sample IDs are saved before the delete and re-attached afterwards. Example:
            // target T with samples S1 and S2 under master M: DeleteTarget(T) drops T's
            // evaluations, AddTarget stores W under the same ID, and AddRelations({S1, S2}, W)
            // rebuilds S1/W and S2/W plus S1/M and S2/M.
            var relationIDs = GetRelationSampleIDs(toWorkingTargetID);
            DeleteTarget(toWorkingTargetID);
            // AddTarget gives the new object the next target counter, so it moves to the end of
            // the order ToDTO writes; delete, add and relate each raise their own event, in that
            // order.
            AddTarget(changedWorkingTarget);
            AddRelations(relationIDs, changedWorkingTarget.DataID);
        }

        /// <summary> 
        /// ワーキングターゲットをターゲットへ変更するメソッド 
        /// </summary> 
        /// <param name="workingTargetID">1つのワーキングターゲットを解除することも可能とするために、1つのワーキングターゲットのGUIDを渡す。</param> 
        public void ChangeWorkingTargetToTarget(DataGUID workingTargetID)
        {
            // Throws a plain Exception, not InvalidOperationException, when the ID is not a
            // working target.
            Target workingTarget = GetTarget(workingTargetID);
            if (!(workingTarget is WorkingTarget))
            {
                throw new Exception("ワーキングターゲットではないターゲットが、ワーキング判定情報から解除されようとしています。");
            }

            WorkingTarget singleWorkingTarget = workingTarget as WorkingTarget;

            var changedTarget = ConvertWorkingTargetToTarget(singleWorkingTarget);

            var relationIDs = GetRelationSampleIDs(workingTargetID);
            // Deleting the working target also takes it out of its master's list and lowers the
            // sample/master evaluation counts; the plain target then receives fresh relations with
            // no master evaluations.
            DeleteTarget(workingTargetID);
            AddTarget(changedTarget);
            AddRelations(relationIDs, changedTarget.DataID);
        }

        /// <summary> 
        /// ターゲットをマスターターゲットへ変更するメソッド 
        /// </summary> 
        /// <param name="toMasterTargetID">マスターターゲットに変更するターゲットのGUID</param> 
        public void ChangeTargetToMasterTarget(DataGUID toMasterTargetID)
        {
            // Only a plain Target can become a master; working and master targets are rejected.
            var toMasterTarget = GetTarget(toMasterTargetID);
            if (toMasterTarget is WorkingTarget || toMasterTarget is MasterTarget)
            {
                throw new InvalidOperationException("すでにマスター作業判定情報に対して、マスター作業判定情報への更新は行えません。");
            }

            MasterTarget changedMasterTarget = ConvertTargetToMasterTarget(toMasterTarget);

            var relationIDs = GetRelationSampleIDs(toMasterTargetID);
            DeleteTarget(toMasterTargetID);
            AddTarget(changedMasterTarget);
            AddRelations(relationIDs, changedMasterTarget.DataID);
        }

        /// <summary> 
        /// マスターターゲットをターゲットへ変更するメソッド 
        /// </summary> 
        /// <param name="masterTargetID">ターゲットへ変更するマスターターゲットのGUID</param> 
        public void ChangeMasterTargetToTarget(DataGUID masterTargetID)
        {
            var master = GetTarget(masterTargetID);
            if (!(master is MasterTarget))
            {
                throw new InvalidOperationException("マスター判定情報ではないターゲットが、マスター判定情報から解除されようとしています。");
            }
            MasterTarget beforedMasterTarget = master as MasterTarget;

            // 管理されているワーキングを先に処理する
            if (TryGetWorkingTargetIDs(masterTargetID, out List<DataGUID> workingTargetsID))
            {
                // Working targets under this master become plain targets first, otherwise they
                // would keep a MasterTargetID that no longer names a MasterTarget. Each conversion
                // removes its ID from the master's list, so by the time the master is deleted its
                // list is empty and RemoveMasterTargetAndEvaluation drops the entry.
                foreach (var item in workingTargetsID)
                {
                    ChangeWorkingTargetToTarget(item);
                }
            }

            // Conversion and re-attachment of relations then follow the same delete, add and
            // relate pattern as the other type changes, keeping the master's DataID.
            var converted = ConvertMasterTargetToTarget(beforedMasterTarget);
            var relationIDs = GetRelationSampleIDs(masterTargetID);
            DeleteTarget(masterTargetID);
            AddTarget(converted);
            AddRelations(relationIDs, converted.DataID);
        }

        #endregion

        #region Re-evaluation

        /// <summary>
        /// 判定規則を変更して判定結果を更新する
        /// </summary>
        public void ReEvaluateTotalJudgementByRule(TotalJudgementJudge.TotalJudgementRule rule)
        {
            // Only relation evaluations get the new rule; absolute evaluations are left as they
            // are.
            foreach (var dic in _relationEvaluationTable.Values)
            {
                foreach (var item in dic.Values)
                {
                    item.Evaluation.ChangeJudgementRule(rule);
                }
            }
        }

        /// <summary>
        /// 色差要因の判定規則を変更して判定結果を更新する
        /// </summary>
        public void ReEvaluateTotalJudgementBySignalColorRule(SignalColorIndexRule rule, ListItemCollection listItemCollection)
        {
            // Same scope as ReEvaluateTotalJudgementByRule: every sample/target and sample/master
            // evaluation, none of the absolute ones.
            foreach (var dic in _relationEvaluationTable.Values)
            {
                foreach (var item in dic.Values)
                {
                    item.Evaluation.ChangeSignalColorIndexRuleAndReEvaluate(rule, listItemCollection);
                }
            }
        }

        /// <summary>
        /// Runs in two passes. First every user-equation item in items is re-applied to every
        /// stored evaluation, absolute and relation; then each target's own user-equation judge
        /// items are re-applied to that target's evaluations, so one evaluation can be re-evaluated
        /// more than once for the same equation.
        /// </summary>
        public void ReEvaluationUseEquation(IEnumerable<IListItem> items)
        {
            // Items that are not user equations are ignored.
            var equationItems = items.Where(i => i is UserEquationListItem);
            if (equationItems != null)
            {
                foreach (var equationItem in equationItems)
                {
                    foreach (var item in _absoluteEvaluaitonTable.Values)
                    {
                        item.Evaluation.ReEvaluate(equationItem);
                    }

                    foreach (var dic in _relationEvaluationTable.Values)
                    {
                        foreach (var item in dic.Values)
                        {
                            item.Evaluation.ReEvaluate(equationItem);

                            // In the first pass only relation evaluations refresh their bank
                            // judgement; absolute ones are only re-evaluated.
                            item.Evaluation.RefreshBankJudgement();
                        }
                    }
                }
            }

            foreach (var target in _targetTable.Values)
            {
                var equationJuduges = target.Tolerances.JudgeItems.Items.Where(i => i is UserEquationListItem).ToArray();

                foreach (var equationJudge in equationJuduges)
                {
                    // GetEvaluations yields the target's absolute evaluation plus its relation
                    // evaluations, and here the absolute one is refreshed as well.
                    foreach (var evaluation in GetEvaluations(target.DataID))
                    {
                        evaluation.ReEvaluate(equationJudge);

                        evaluation.RefreshBankJudgement();
                    }
                }
            }
        }

        public void ReEvaluateAllSampleRelatedTarget(DataGUID targetGUID)
        {
            // A target with no related samples has no outer entry, and the call does nothing.
            if (_relationEvaluationTable.ContainsKey(targetGUID))
            {
                foreach (var item in _relationEvaluationTable[targetGUID])
                {
                    // Uses the rule currently in JudgementSettings, so it throws if no settings
                    // were provided.
                    item.Value.Evaluation.ReEvaluateAll(JudgementSettings.SignalColorIndexRule);
                }
            }
        }

        #endregion

        #region Edit

        /// <summary>
        /// Throws if the ID is unknown. The rename is recorded in the target's history with the
        /// current time and the login user.
        /// </summary>
        public void ChangeTargetName(DataGUID id, string name)
        {
            var target = GetTarget(id);
            target.Name = new DataName(name);
            target.History.AppendHistory(new RevisionHistory(DateTimeOffset.Now, LoginUser.LoginUserName, RevisionContents.DataName));
            // The property change is raised on this collection under the name "Name", not on the
            // renamed target.
            RaisePropertyChanged("Name");
        }

        /// <summary>
        /// Sample counterpart of ChangeTargetName, with the same history entry and notification.
        /// </summary>
        public void ChangeSampleName(DataGUID id, string name)
        {
            var sample = GetSample(id);
            sample.Name = new DataName(name);
            sample.History.AppendHistory(new RevisionHistory(DateTimeOffset.Now, LoginUser.LoginUserName, RevisionContents.DataName));
            RaisePropertyChanged("Name");
        }

        #endregion
        /// <summary>
        /// 判定結果の表示パターンを変更する
        /// </summary>
        public void ChangeSignalColorIndexRule(SignalColorIndexRule rule, ListItemCollection listItemCollection)
        {
            // With a list given, each of the eight signal color index flags that is on is switched
            // off when the list holds no item with the matching ListItemCode, which modifies the
            // caller's rule object. With null, the rule is stored unchanged.
            if (listItemCollection != null)
            {
                // Example: a rule with indexes 1 and 3 on and a list containing only the
                // SignalColorIndex1 item keeps 1 on and turns 3 off.
                if (rule.IncludeJudgeSignalColorIndex1)
                {
                    bool f = false;
                    foreach (var item in listItemCollection.Items)
                    {
                        if (item.Id == (int)ListItemCode.SignalColorIndex1)
                        {
                            f = true;
                            break;
                        }
                    }
                    if (!f)
                    {
                        rule.IncludeJudgeSignalColorIndex1 = false;
                    }
                }

                if (rule.IncludeJudgeSignalColorIndex2)
                {
                    bool f = false;
                    foreach (var item in listItemCollection.Items)
                    {
                        if (item.Id == (int)ListItemCode.SignalColorIndex2)
                        {
                            f = true;
                            break;
                        }
                    }
                    if (!f)
                    {
                        rule.IncludeJudgeSignalColorIndex2 = false;
                    }
                }

                if (rule.IncludeJudgeSignalColorIndex3)
                {
                    bool f = false;
                    foreach (var item in listItemCollection.Items)
                    {
                        if (item.Id == (int)ListItemCode.SignalColorIndex3)
                        {
                            f = true;
                            break;
                        }
                    }
                    if (!f)
                    {
                        rule.IncludeJudgeSignalColorIndex3 = false;
                    }
                }

                if (rule.IncludeJudgeSignalColorIndex4)
                {
                    bool f = false;
                    foreach (var item in listItemCollection.Items)
                    {
                        if (item.Id == (int)ListItemCode.SignalColorIndex4)
                        {
                            f = true;
                            break;
                        }
                    }
                    if (!f)
                    {
                        rule.IncludeJudgeSignalColorIndex4 = false;
                    }
                }

                if (rule.IncludeJudgeSignalColorIndex5)
                {
                    bool f = false;
                    foreach (var item in listItemCollection.Items)
                    {
                        if (item.Id == (int)ListItemCode.SignalColorIndex5)
                        {
                            f = true;
                            break;
                        }
                    }
                    if (!f)
                    {
                        rule.IncludeJudgeSignalColorIndex5 = false;
                    }
                }

                if (rule.IncludeJudgeSignalColorIndex6)
                {
                    bool f = false;
                    foreach (var item in listItemCollection.Items)
                    {
                        if (item.Id == (int)ListItemCode.SignalColorIndex6)
                        {
                            f = true;
                            break;
                        }
                    }
                    if (!f)
                    {
                        rule.IncludeJudgeSignalColorIndex6 = false;
                    }
                }

                if (rule.IncludeJudgeSignalColorIndex7)
                {
                    bool f = false;
                    foreach (var item in listItemCollection.Items)
                    {
                        if (item.Id == (int)ListItemCode.SignalColorIndex7)
                        {
                            f = true;
                            break;
                        }
                    }
                    if (!f)
                    {
                        rule.IncludeJudgeSignalColorIndex7 = false;
                    }
                }

                if (rule.IncludeJudgeSignalColorIndex8)
                {
                    bool f = false;
                    foreach (var item in listItemCollection.Items)
                    {
                        if (item.Id == (int)ListItemCode.SignalColorIndex8)
                        {
                            f = true;
                            break;
                        }
                    }
                    if (!f)
                    {
                        rule.IncludeJudgeSignalColorIndex8 = false;
                    }
                }
            }
            // Only the stored setting changes; existing evaluations keep their results until a
            // re-evaluation such as ReEvaluateTotalJudgementBySignalColorRule runs. Throws if
            // JudgementSettings is null.
            JudgementSettings.SignalColorIndexRule = rule;
        }

        /// <summary>
        /// Applies the record list to the user-defined information of every sample and then every
        /// target, then raises GroupingInfoChanged once.
        /// </summary>
        public void ChangeUserDefinedInformation(IList<UserDefinedInformationRecord> records)
        {
            foreach (var item in _sampleTable.Values)
            {
                item.AdditionalInfomation.UserDefinedInformations.ChangeInfoItemIfChanged(records);
            }

            foreach (var item in _targetTable.Values)
            {
                item.AdditionalInfomation.UserDefinedInformations.ChangeInfoItemIfChanged(records);
            }

            GroupingInfoChanged?.Invoke(this, EventArgs.Empty);
        }

        #region IO

        /// <summary>
        /// Writes a template: all targets and the relation DTO, with an empty sample list.
        /// </summary>
        public IDataCollectionDTO ToQCTemplateDTO()
        {
            List<ITargetDTO> targets = new List<ITargetDTO>();

            // Working targets are written after all others so their masters load first.
            foreach (var target in _targetTable.Values.OrderBy(t => t is WorkingTarget))
            {
                targets.Add(target.ToDTO());
            }

            // With no samples, the sample loop of FromDTO_V1 adds nothing, so a loaded template
            // holds targets only and no relations are re-created from it.
            return new DataCollectionDTO_V1(targets, new List<ISampleDTO>(), _relation.ToQCTemplateDTO());
        }

        /// <summary>
        /// Writes the full group, with targets and samples each ordered by SampleCounter, that is,
        /// by the order they were added to this collection.
        /// </summary>
        public IDataCollectionDTO ToDTO()
        {
            List<Target> targets = _targetTable.Values.ToList();
            List<Sample> samples = _sampleTable.Values.ToList();

            // Targets are sorted with the same comparison as samples, which orders them by their
            // own target counter values.
            targets.Sort(Sample.CompareBySampleCounter);
            samples.Sort(Sample.CompareBySampleCounter);

            List<ITargetDTO> dtoTargets = new List<ITargetDTO>();
            List<ISampleDTO> dtoSamples = new List<ISampleDTO>();

            foreach (var target in targets)
            {
                dtoTargets.Add(target.ToDTO());
            }

            foreach (var sample in samples)
            {
                dtoSamples.Add(sample.ToDTO());
            }

            return new DataCollectionDTO_V1(dtoTargets, dtoSamples, _relation.ToDTO());
        }

        #endregion

        /// <summary>
        /// Stores a target, gives it the next target counter and evaluates it alone; the evaluator
        /// is initialized with null as its second data argument, which is how every absolute
        /// evaluation in this class is requested.
        /// </summary>
        private void AddTargetAndEvaluate(Target target)
        {
            // A duplicate ID throws WelrevelLogicException before any state changes.
            if (_targetTable.ContainsKey(target.DataID))
            {
                throw new WelrevelLogicException("既にターゲットに登録されているデータが追加されようとしました。");
            }

            _targetTable.Add(target.DataID, target);
            // The counter is never lowered on deletion, so numbers keep rising: after adding A and
            // B, deleting A and adding C, the values are 1, 2 and 3.
            _targetCounter++;
            target.SampleCounter = _targetCounter;
            _evaluator.Initialize(_evaluationStrategy, target, null, JudgementSettings);
            AddToAbsoluteEvaluationTable(target.DataID, _evaluator);
        }

        /// <summary>
        /// Sample twin of AddTargetAndEvaluate using the sample counter; targets and samples are
        /// numbered separately.
        /// </summary>
        private void AddSampleAndEvaluate(Sample sample)
        {
            if (HasSample(sample.DataID))
            {
                throw new WelrevelLogicException("既にサンプルに登録されているデータが追加されようとしました。");
            }

            _sampleTable.Add(sample.DataID, sample);
            _sampleCounter++;
            sample.SampleCounter = _sampleCounter;
            _evaluator.Initialize(_evaluationStrategy, sample, null, JudgementSettings);
            AddToAbsoluteEvaluationTable(sample.DataID, _evaluator);
        }

        /// <summary>
        /// Order matters: the sample and target must exist, the strategy must accept the pair, and
        /// the absolute flag is read before the relation is stored.
        /// </summary>
        private void AddRelationAndEvaluate(DataGUID sampleID, DataGUID targetID, out bool isAbsoluteToSample)
        {
            Sample sample = GetSample(sampleID);
            Target target = GetTarget(targetID);

            if (CanRelateSampleToTarget(sample, target) == false)
            {
                throw new WelrevelLogicException("リレーション追加中に、リレーション不可能なデータが追加されようとしました。");
            }

            // Read before _relation.AddRelation, after which the sample would have at least this
            // relation; true means this is the sample's first target.
            isAbsoluteToSample = GetRelationTargetIDs(sampleID).Any() == false;

            _relation.AddRelation(sampleID, targetID);
            // The shared evaluator is re-initialized right before each Evaluate, because
            // AddToRelationEvaluationTable evaluates whatever inputs it last received.
            _evaluator.Initialize(_evaluationStrategy, sample, target, JudgementSettings);
            AddToRelationEvaluationTable(sampleID, targetID, _evaluator);

            MasterTarget m;
            // When the target is a working target with a registered master, the sample is also
            // evaluated against that master and stored under the master's ID.
            if (TryGetMasterTarget(targetID, out m))
            {
                _evaluator.Initialize(_evaluationStrategy, sample, m, JudgementSettings);
                AddToRelationEvaluationTable(sampleID, m.DataID, _evaluator);
            }
        }

        private void AddWorkingTargetAndEvaluate(WorkingTarget workingTarget)
        {
            // The master must already be in the table as a MasterTarget; otherwise
            // NoParentTargetForWorkingTargetException is thrown before anything is stored.
            if (!TryGetTarget(workingTarget.MasterTargetID, out Target master) || !(master is MasterTarget))
            {
                throw new NoParentTargetForWorkingTargetException("ワーキング判定情報の過去マスターとして設定されているマスター判定情報が見つかりませんでした。", "");
            }

            //ワーキングターゲット情報追加
            AddTargetAndEvaluate(workingTarget);

            //1対多情報の追加
            if (!_masterWorkingRelationTable.ContainsKey(workingTarget.MasterTargetID))
            {
                _masterWorkingRelationTable.Add(workingTarget.MasterTargetID, new List<DataGUID>());
            }
            // Records the working target under its master so master removal and conversion can
            // find it; the list is created on first use.
            _masterWorkingRelationTable[workingTarget.MasterTargetID].Add(workingTarget.DataID);
        }

        private void AddMasterTargetAndEvaluate(MasterTarget masterTarget)
        {
            AddTargetAndEvaluate(masterTarget);

            // A master added for the first time gets an empty list, which
            // AddWorkingTargetAndEvaluate later fills.
            if (!_masterWorkingRelationTable.ContainsKey(masterTarget.DataID))
            {
                _masterWorkingRelationTable.Add(masterTarget.DataID, new List<DataGUID>());
            }
            else
            {
                // Runs when a list for this ID already exists, for example one kept when a master
                // with working targets was deleted; for every sample related to one of those
                // working targets it re-creates the sample/master evaluation.
                foreach (var workingID in _masterWorkingRelationTable[masterTarget.DataID])
                {
                    foreach (var samplePair in GetRelationSampleIDs(workingID))
                    {
                        _evaluator.Initialize(_evaluationStrategy, GetSample(samplePair), masterTarget, JudgementSettings);
                        AddToRelationEvaluationTable(samplePair, masterTarget.DataID, _evaluator);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the absolute evaluation, the relation evaluations and the matching sample/master
        /// evaluations before the target itself, because TryGetMasterTarget and
        /// GetRelationSampleIDs need the target and its relations still in place.
        /// </summary>
        private void RemoveTargetAndEvaluation(DataGUID targetID)
        {
            if (!HasTarget(targetID))
            {
                throw new InvalidOperationException("存在しない情報が削除されようとしています。");
            }

            DeleteFromAbsoluteEvaluationTable(targetID);

            if (GetRelationSampleIDs(targetID).Any() == true)
            {
                // With a null sample ID this drops the target's whole inner dictionary at once,
                // regardless of reference counts.
                DeleteFromRelationEvaluationTable(null, targetID);
                MasterTarget m;
                // Only for a working target: each related sample's count on the master evaluation
                // is lowered by one.
                if (TryGetMasterTarget(targetID, out m))
                {
                    foreach (var samplePair in GetRelationSampleIDs(targetID))
                    {
                        DeleteFromRelationEvaluationTable(samplePair, m.DataID);
                    }
                }
            }

            // The table entry and the relations are removed last.
            _targetTable.Remove(targetID);
            _relation.DeleteTarget(targetID);
        }

        /// <summary>
        /// Sample counterpart: absolute evaluation first, then for each related target the
        /// sample/target evaluation and, for working targets, the sample/master one.
        /// </summary>
        private void RemoveSampleAndEvaluation(DataGUID sampleID)
        {
            if (!HasSample(sampleID))
            {
                throw new InvalidOperationException("存在しない情報が削除されようとしています。");
            }

            DeleteFromAbsoluteEvaluationTable(sampleID);

            // The relation list is read before _relation.DeleteSample, so every pair is still
            // visible.
            foreach (DataGUID id in GetRelationTargetIDs(sampleID))
            {
                DeleteFromRelationEvaluationTable(sampleID, id);
                MasterTarget parent;
                if (TryGetMasterTarget(id, out parent))
                {
                    DeleteFromRelationEvaluationTable(sampleID, parent.DataID);
                }
            }

            _sampleTable.Remove(sampleID);
            _relation.DeleteSample(sampleID);
        }

        private void RemoveRelationAndEvaluation(DataGUID sampleID, DataGUID targetID)
        {
            // Throws if the pair is not related; otherwise removes the relation, lowers its
            // evaluation count and, for a working target, the sample/master count as well.
            if (!GetRelationSampleIDs(targetID).Contains(sampleID))
            {
                throw new InvalidOperationException("関係が存在しない情報の関係削除を行おうとしています。");
            }

            _relation.RemoveRelation(sampleID, targetID);
            DeleteFromRelationEvaluationTable(sampleID, targetID);
            MasterTarget parent;
            if (TryGetMasterTarget(targetID, out parent))
            {
                DeleteFromRelationEvaluationTable(sampleID, parent.DataID);
            }
        }

        /// <summary>
        /// The working ID leaves its master's list first; RemoveTargetAndEvaluation then lowers the
        /// sample/master evaluation counts, which still works because the master keeps its entry in
        /// the master/working table.
        /// </summary>
        private void RemoveWorkingTargetAndEvaluation(WorkingTarget target)
        {
            //ワーキングと1対多統計を削除
            _masterWorkingRelationTable[target.MasterTargetID].Remove(target.DataID);

            //通過的なターゲット削除
            RemoveTargetAndEvaluation(target.DataID);
        }

        private void RemoveMasterTargetAndEvaluation(MasterTarget target)
        {
            // A master without working targets loses its master/working entry. With working
            // targets the entry is kept and each sample related to them has its sample/master
            // count lowered; AddMasterTargetAndEvaluate reads that kept entry if the same master
            // is added again.
            if (!_masterWorkingRelationTable[target.DataID].Any())
            {
                _masterWorkingRelationTable.Remove(target.DataID);
            }
            else
            {
                //ワーキングの過去マスターを取得して、削除
                foreach (var workingID in _masterWorkingRelationTable[target.DataID])
                {
                    foreach (var relatedSample in GetRelationSampleIDs(workingID))
                    {
                        DeleteFromRelationEvaluationTable(relatedSample, target.DataID); 
                    }
                }
            }

            //除外したので、削除する
            RemoveTargetAndEvaluation(target.DataID);
        }

        /// <summary>
        /// The first registration creates the entry with a count of one; an ID already present
        /// keeps its existing evaluation, only its count rises, and the evaluator is not run.
        /// </summary>
        private void AddToAbsoluteEvaluationTable(DataGUID id, IEvaluator e)
        {
            if (_absoluteEvaluaitonTable.ContainsKey(id))
            {
                _absoluteEvaluaitonTable[id].AddRefarence();
            }
            else
            {
                _absoluteEvaluaitonTable.Add(id, new EvaluationContainer(e.Evaluate()));
            }
        }

        private void AddToRelationEvaluationTable(DataGUID sampleID, DataGUID targetID, IEvaluator e)
        {
            // Unlike the absolute table, Evaluate runs before the lookup; when the pair already
            // has an entry that result is dropped and only the existing count rises. Example: a
            // second working target under the same master relating the same sample raises the
            // sample/master count from 1 to 2.
            EvaluationContainer container = new EvaluationContainer(e.Evaluate());
            if (_relationEvaluationTable.ContainsKey(targetID))
            {
                if (_relationEvaluationTable[targetID].ContainsKey(sampleID))
                {
                    _relationEvaluationTable[targetID][sampleID].AddRefarence();
                }
                else
                {
                    _relationEvaluationTable[targetID].Add(sampleID, container);
                }
            }
            else
            {
                // First relation for this target: a new inner dictionary keyed by sample ID.
                Dictionary<DataGUID, EvaluationContainer> temp = new Dictionary<DataGUID, EvaluationContainer>();

                temp.Add(sampleID, container);
                _relationEvaluationTable.Add(targetID, temp);
            }
        }

        /// <summary>
        /// Lowers the count and removes the entry at zero; an unknown ID throws.
        /// </summary>
        private void DeleteFromAbsoluteEvaluationTable(DataGUID id)
        {
            if (_absoluteEvaluaitonTable.ContainsKey(id))
            {
                _absoluteEvaluaitonTable[id].DeleteRefarence();
                if (_absoluteEvaluaitonTable[id].IsRemovable())
                {
                    _absoluteEvaluaitonTable.Remove(id);
                }
            }
            else
            {
                throw new InvalidOperationException("評価情報が存在しないデータが削除されようとしています。");
            }
        }

        /// <summary>
        /// Two modes: with a sample ID, lowers that pair's count and removes it at zero; with a
        /// null sample ID, removes every pair stored for the target. Any other case, including a
        /// pair with no entry, throws.
        /// </summary>
        private void DeleteFromRelationEvaluationTable(DataGUID sampleID, DataGUID targetID)
        {
            if (targetID is null)
            {
                throw new InvalidOperationException("ターゲットIDが指定されていません。");
            }

            //この呼ばれ方だけサンプルとの1対1の場合
            if (!(sampleID is null) && _relationEvaluationTable.ContainsKey(targetID) && _relationEvaluationTable[targetID].ContainsKey(sampleID))
            {
                _relationEvaluationTable[targetID][sampleID].DeleteRefarence();
                if (_relationEvaluationTable[targetID][sampleID].IsRemovable())
                {
                    _relationEvaluationTable[targetID].Remove(sampleID);
                }
            }
            //ターゲットに対して関係情報を全て削除の場合
            else if (sampleID is null && _relationEvaluationTable.ContainsKey(targetID))
            {
                _relationEvaluationTable.Remove(targetID);
            }
            else
            {
                throw new InvalidOperationException("評価情報が存在しないデータが削除されようとしています。");
            }
        }

        /// <summary>
        /// Builds the new type from the same DataID, dates, history, data, tags, information,
        /// tolerances, condition and name. SampleCounter is not carried over, because
        /// AddTargetAndEvaluate assigns a fresh one when the result is added.
        /// </summary>
        private WorkingTarget ConvertTargetToWorkingTarget(Target target, DataGUID masterID)
        {
            WorkingTarget workingTarget = new WorkingTarget(
                target.DataID,
                target.CreatedDate,
                target.History,
                target.Data,
                target.DataTags,
                target.AdditionalInfomation,
                target.Tolerances,
                target.SampleMeasurementCondition,
                masterID)
            {
                Name = target.Name
            };

            return workingTarget;
        }

        /// <summary>
        /// Passes the same values as ConvertTargetToWorkingTarget, without the master link.
        /// </summary>
        private Target ConvertWorkingTargetToTarget(WorkingTarget workingTarget)
        {
            var target = new Target(
                workingTarget.DataID,
                workingTarget.CreatedDate,
                workingTarget.History,
                workingTarget.Data,
                workingTarget.DataTags,
                workingTarget.AdditionalInfomation,
                workingTarget.Tolerances,
                workingTarget.SampleMeasurementCondition)
            {
                Name = workingTarget.Name
            };

            return target;
        }

        /// <summary>
        /// Same values as the other conversions; a master target takes no master ID.
        /// </summary>
        private MasterTarget ConvertTargetToMasterTarget(Target toMasterTarget)
        {
            var masterTarget = new MasterTarget(
                toMasterTarget.DataID,
                toMasterTarget.CreatedDate,
                toMasterTarget.History,
                toMasterTarget.Data,
                toMasterTarget.DataTags,
                toMasterTarget.AdditionalInfomation,
                toMasterTarget.Tolerances,
                toMasterTarget.SampleMeasurementCondition)
            {
                Name = toMasterTarget.Name
            };

            return masterTarget;
        }

        /// <summary>
        /// Reverse of ConvertTargetToMasterTarget with the same values.
        /// </summary>
        private Target ConvertMasterTargetToTarget(MasterTarget masterTarget)
        {
            var target = new Target(
                masterTarget.DataID,
                masterTarget.CreatedDate,
                masterTarget.History,
                masterTarget.Data,
                masterTarget.DataTags,
                masterTarget.AdditionalInfomation,
                masterTarget.Tolerances,
                masterTarget.SampleMeasurementCondition)
            {
                Name = masterTarget.Name
            };

            return target;
        }

        /// <summary>
        /// 指定された照明が利用されているかどうかを判定する
        /// </summary>
        public bool UsedUserIlluminunt(string guid)
        {
            // Debug.Assert is compiled only into debug builds.
            Debug.Assert(guid != null, "Guid not set.");
            // Only targets are checked, through their judge items and the color banks of their
            // data; samples are not scanned, and the first match returns true.
            foreach (var keyvalue in _targetTable)
            {
                foreach (var item in keyvalue.Value.Tolerances.JudgeItems.Items)
                {
                    // Type names are compared as strings, so only classes named exactly
                    // QCStandardColorListItem or StandardColorBank are checked, not subclasses
                    // with other names.
                    if (item.GetType().Name == "QCStandardColorListItem")
                    {
                        if ((item as ColorListItem)?.ObservationConditionItem?.UserIlluminant != null)
                        {
                            if ((item as ColorListItem)?.ObservationConditionItem?.UserIlluminant.GUID == guid)
                            {
                                return true;
                            }
                        }
                    }
                }
                foreach (var colorBank in keyvalue.Value.Data.Colors)
                {
                    if (colorBank.GetType().Name == "StandardColorBank")
                    {
                        if (colorBank != null && colorBank.Count != 0)
                        {
                            if (colorBank != null && colorBank.UsedUserIlluminunt(guid))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Collects each trait's Property in the collection's order; duplicates are kept and an
        /// empty collection gives an empty list.
        /// </summary>
        private List<IProperty> GetSettingGroupTraitsFitInCollection(GroupTraitCollection collection)
        {
            List<IProperty> groupTraits = new List<IProperty>();
            foreach (GroupTrait item in collection)
            {
                groupTraits.Add(item.Property);
            }
            return groupTraits;
        }
    }
}
