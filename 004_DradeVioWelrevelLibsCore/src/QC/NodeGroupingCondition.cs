/*
 * Describes how the children of one tree node are grouped, either by a single data tag or by a set
 * of user-defined information values. Each grouping value becomes a strategy in
 * _groupingConditions, and user-defined values are also kept in a parallel list. The public
 * constructors first read node type, parent node type and, for target evaluation nodes, the
 * sample's data ID from a live node, then fill in the strategies. FromDTO rebuilds the same state
 * from a version 1 or 2 DTO through the private data constructor, and ToDTO always writes version
 * 2. Equality compares target IDs when both sides have one, otherwise node types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    /// <summary>Ranking grouping condition.</summary>
    public class NodeGroupingCondition
    {
        /// <summary>
        /// One strategy per grouping value: a single DataTagGroupingStrategy on the tag path, or
        /// one UserDefinitionItemGroupingStrategy per user-defined entry. GroupingConditions hands
        /// this same list instance to callers, and a Selection update replaces it with a new list.
        /// </summary>
        private List<IGroupingStrategy> _groupingConditions;
        private int _groupingNodeType;
        /// <summary>
        /// Stays null unless the node constructor sees a target evaluation node or a DTO carries an
        /// ID; Equals falls back to node type while it is null.
        /// </summary>
        private DataGUID _groupingTargetID;
        /// <summary>
        /// DataTreeNodeTypeID.InvalidNodeID when the node has no parent or the condition was read
        /// from a version 1 DTO.
        /// </summary>
        private int _groupingParentNodeType;
        /// <summary>
        /// Null on the user-defined path; HasGroupingTag and the private data constructor decide
        /// which kind of condition this is by testing it.
        /// </summary>
        private DataTag _groupingTag;
        /// <summary>
        /// Holds user-defined entries in the same order as their strategies. The data tag
        /// constructor never creates it, so it stays null there and ToDTO then writes a null list.
        /// </summary>
        private List<IUserDefinedInformation> _groupingUserDefinitionInformations;
        private UserDefinedInformationRecord _groupingUserDefinitionInformationRecord;
        /// <summary>
        /// Node told to regroup by GroupingInfoChanged; it is null after a DTO restore until
        /// SetTargetNode is called.
        /// </summary>
        private IDataTreeNode _targetNode;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataTag">target dataTage</param>
        /// <param name="groupingTargetNode">Grouping Target Node.</param>
        public NodeGroupingCondition(DataTag dataTag, IDataTreeNode groupingTargetNode)
            : this(groupingTargetNode)
        {
            // The chained node constructor has already set the node type, parent type and target
            // ID, so only the tag and its single strategy are added here.
            _groupingTag = dataTag;
            _groupingConditions = new List<IGroupingStrategy>();
            _groupingConditions.Add(new DataTagGroupingStrategy(dataTag));
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="record"> A record of <see cref="UserDefinedInformationRecord"/></param>
        /// <param name="groupingTargetNode"> Grouping Target Node </param>
        /// <see cref="UserDefinedInformationRecord"/>
        public NodeGroupingCondition(UserDefinedInformationRecord record, IDataTreeNode groupingTargetNode)
            : this(groupingTargetNode)
        {
            // Both lists must exist before AddUserDefinedInformation runs, because it reads the
            // info list for duplicates and appends to both.
            _groupingUserDefinitionInformationRecord = record;
            _groupingUserDefinitionInformations = new List<IUserDefinedInformation>();
            _groupingConditions = new List<IGroupingStrategy>();

            // A Selection field gets one entry per choice key in the record's list, whether or not
            // any sample uses it. Other field types only get values that the child samples
            // actually hold.
            if (record.ItemType == UserDefinedInformationFieldTypeEnum.Selection)
            {
                foreach (var item in record.SelectListEntities.SelectList)
                {
                    AddUserDefinedInformation(new UserDefinedSelectionInfo(record, item.Key));
                }
            }
            else
            {
                // Only direct children are scanned, and children of other node kinds are skipped.
                // Equal display values collapse: samples holding "A", "B", "A" give two entries
                // and two strategies.
                foreach (var child in groupingTargetNode.Children)
                {
                    if (HasSample(child, out var sample))
                    {
                        AddUserDefinedInformationIfSelectedRecordExist(sample, record);
                    }
                }
            }
        }

        /// <summary>
        /// 分類項目情報登録設定を更新する
        /// </summary>
        /// <param name="record">追加分類項目</param>
        public void UpdateUserDefinedInformations(UserDefinedInformationRecord record)
        {
            // Records with another GUID are ignored, so each condition reacts only to edits of its
            // own field.
            if (!_groupingUserDefinitionInformationRecord.GUID.Equals(record.GUID)) return;

            _groupingUserDefinitionInformationRecord = record;
            // For Selection fields, both lists are rebuilt from the new choice list, so removed
            // choices drop out and new ones appear in SelectList order.
            if (record.ItemType == UserDefinedInformationFieldTypeEnum.Selection)
            {
                _groupingUserDefinitionInformations = new List<IUserDefinedInformation>();
                _groupingConditions = new List<IGroupingStrategy>();
                foreach (var item in record.SelectListEntities.SelectList)
                {
                    AddUserDefinedInformation(new UserDefinedSelectionInfo(record, item.Key));
                }
            }
            else
            {
                // For other field types, the collected values are kept and each is pointed at the
                // updated record. The strategies built from them are not recreated.
                foreach (var info in _groupingUserDefinitionInformations)
                {
                    info.Item = record;
                }
            }
        }

        /// <summary>
        /// Grouping Target Nodeのグルーピング情報変更イベント
        /// </summary>
        public void GroupingInfoChanged()
        {
            // A no-op until a target node exists, for example on a DTO-built condition before
            // SetTargetNode.
            if (_targetNode == null) return;
            _targetNode.UpdateGrouping();
        }

        /// <summary>
        /// Maps the three target evaluation node kinds to their Target and EvaluationNode to its
        /// Sample. The first matching type test wins; any other kind returns false with sample left
        /// null.
        /// </summary>
        private bool HasSample(IDataTreeNode child, out Sample sample)
        {
            sample = null;
            if (child is TargetEvaluationNode toNode)
            {
                sample = toNode.Target;
            }
            else if (child is MasterTargetEvaluationNode matoNode)
            {
                sample = matoNode.Target;
            }
            else if (child is WorkingTargetEvaluationNode watoNode)
            {
                sample = watoNode.Target;
            }
            else if (child is EvaluationNode eNode)
            {
                sample = eNode.Sample;
            }
            else
            {
                return false;
            }

            return true;
        }

        private void AddUserDefinedInformationIfSelectedRecordExist(Sample sample, UserDefinedInformationRecord record)
        {
            // Walks every stored user-defined value on the sample and keeps only those whose key
            // equals the record's GUID.
            foreach (var info in sample.AdditionalInfomation.UserDefinedInformations.Values)
            {
                if (record.GUID != info.Key) continue;
                // Text and None fields are grouped by the stored value's display text.
                if (record.ItemType == UserDefinedInformationFieldTypeEnum.Text ||
                    record.ItemType == UserDefinedInformationFieldTypeEnum.None)
                {
                    AddUserDefinedInformation(new UserDefinedTextInfo(record, info.Value.DisplayValue));
                }
                else
                {
                    // Any field other than text or None reaching this point is treated as numeric, and the
                    // as-cast yields null if the stored value is of another type.
                    var numericInfo = info.Value as UserDefinedNumericInfo;
                    AddUserDefinedInformation(new UserDefinedNumericInfo(record, numericInfo.Value));
                }
            }
        }

        /// <summary>
        /// Shared first step of both public constructors; it fills only the node-derived fields and
        /// leaves the strategy lists to the caller.
        /// </summary>
        private NodeGroupingCondition(IDataTreeNode groupingTargetNode)
        {
            _targetNode = groupingTargetNode;
            _groupingNodeType = groupingTargetNode.NodeType;
            _groupingParentNodeType = groupingTargetNode.HasParent ? groupingTargetNode.Parent.NodeType : DataTreeNodeTypeID.InvalidNodeID;
            // Only the three target evaluation node kinds carry a target ID. It is read through
            // the node's Evaluation.Sample rather than from the node itself.
            if (groupingTargetNode is TargetEvaluationNode || groupingTargetNode is WorkingTargetEvaluationNode || groupingTargetNode is MasterTargetEvaluationNode)
            {
                _groupingTargetID = groupingTargetNode.Evaluation.Sample.DataID;
            }
        }

        /// <summary>
        /// From Data object.
        /// </summary>
        /// <param name="dataTag">DataTag for grouping.</param>
        /// <param name="userDefinedInformationRecord">UserDefinedInformationRecord for grouping. Null if DataTag is not null.</param>
        /// <param name="userDefinedInformations">UserDefinedInformation for grouping. Null if DataTag is not null.</param>
        /// <param name="nodeType">Node type.</param>
        /// <param name="targetID">Data ID.</param>
        /// <param name="parentNode">Parent node.</param>
        private NodeGroupingCondition(DataTag dataTag, UserDefinedInformationRecord userDefinedInformationRecord, IList<IUserDefinedInformation> userDefinedInformations, int nodeType, DataGUID targetID, int parentNode)
        {
            // Fields are copied as given; the two lists are always created here, so a DTO-built
            // condition never has a null info list.
            _groupingTag = dataTag;
            _groupingUserDefinitionInformationRecord = userDefinedInformationRecord;
            _groupingNodeType = nodeType;
            _groupingTargetID = targetID;
            _groupingParentNodeType = parentNode;
            _groupingConditions = new List<IGroupingStrategy>();
            _groupingUserDefinitionInformations = new List<IUserDefinedInformation>();
            // A non-null tag wins, and userDefinedInformations is not read. Both DTO readers pass
            // null for it in that case.
            if (_groupingTag != null)
            {
                _groupingConditions.Add(new DataTagGroupingStrategy(dataTag));
            }
            else
            {
                // Restored entries go through AddUserDefinedInformation, so entries with a
                // repeated display value are dropped again on load.
                foreach (var info in userDefinedInformations)
                {
                    AddUserDefinedInformation(info);
                }
            }
        }

        /// <summary>
        /// Grouping Tag.
        /// </summary>
        public DataTag GroupingTag { get { return _groupingTag; } }

        /// <summary>
        /// Grouping user definition information record.
        /// </summary>
        public UserDefinedInformationRecord UserDefinedInformationRecord { get { return _groupingUserDefinitionInformationRecord; } }

        /// <summary>
        /// Allows to add a ranking group value
        /// </summary>
        public bool CanAddGroupingConditionValue
        {
            get
            {
                // True only for a user-defined condition whose field is None or Text; tag
                // conditions, Selection and numeric fields all return false.
                if (_groupingUserDefinitionInformationRecord != null)
                {
                    if (_groupingUserDefinitionInformationRecord.ItemType == UserDefinedInformationFieldTypeEnum.None ||
                        _groupingUserDefinitionInformationRecord.ItemType == UserDefinedInformationFieldTypeEnum.Text)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Grouping node type.
        /// </summary>
        public int GroupingNodeType { get { return _groupingNodeType; } }

        /// <summary>
        /// Grouping parent node type.
        /// </summary>
        public int GroupingParentNodeType { get { return _groupingParentNodeType; } }

        /// <summary>
        /// Data GUID of grouping target.
        /// </summary>
        public DataGUID GroupingTargetID { get { return _groupingTargetID; } }

        /// <summary>
        /// List of grouping condition.
        /// </summary>
        public List<IGroupingStrategy> GroupingConditions { get { return _groupingConditions; } }

        /// <summary>
        /// Create a DTO from NodeGroupingCondition.
        /// </summary>
        /// <param name="dto">DTO.</param>
        /// <returns>NodeGroupingCondition.</returns>
        /// <exception cref="ArgumentNullException">If DTO is null.</exception>
        /// <exception cref="NotImplementedException">If DTO is not supported.</exception>
        /// <exception cref="InvalidCastException">If DTO is not supported.</exception>
        public static NodeGroupingCondition FromDTO(INodeGroupingConditionDTO dto)
        {
            if (dto == null)
            {
                throw new ArgumentNullException(nameof(dto));
            }

            // Dispatches on the declared version number; the concrete DTO type is checked
            // afterwards in each reader.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        /// <summary>
        /// Has grouping tag.
        /// </summary>
        /// <returns>True if has grouping tag.</returns>
        public bool HasGroupingTag()
        {
            return _groupingTag != null;
        }

        /// <summary>
        /// To DTO.
        /// </summary>
        /// <returns>DTO.</returns>
        public INodeGroupingConditionDTO ToDTO()
        {
            // The target ID is optional and is written as null when absent.
            IDataGUIDDTO groupingTargetIDDTO = null;
            if (_groupingTargetID != null)
            {
                groupingTargetIDDTO = _groupingTargetID.ToDTO();
            }

            // The list is null only for data tag constructor conditions; otherwise one DTO per
            // entry in strategy order.
            List<IUserDefinedInfomationDTO> userDefinitionInformationsDTO = null;
            if (_groupingUserDefinitionInformations != null)
            {
                userDefinitionInformationsDTO = new List<IUserDefinedInfomationDTO>();
                foreach (var info in _groupingUserDefinitionInformations)
                {
                    userDefinitionInformationsDTO.Add(info.ToDTO());
                }
            }

            // Always version 2, so a condition read from version 1 is saved back as version 2 with
            // an InvalidNodeID parent type.
            return new NodeGroupingConditionDTO_V2(
                _groupingTag?.ToDTO(),
                _groupingUserDefinitionInformationRecord?.ToDTO(),
                userDefinitionInformationsDTO,
                _groupingNodeType,
                groupingTargetIDDTO,
                _groupingParentNodeType);
        }

        private static NodeGroupingCondition FromDTO_V1(INodeGroupingConditionDTO dto)
        {
            // Covers a DTO that reports version 1 but is not the version 1 class.
            if (!(dto is NodeGroupingConditionDTO_V1 dtoV1))
            {
                throw new InvalidCastException(nameof(dto));
            }

            DataGUID groupingTargetID = null;
            if (dtoV1.GroupingTargetID != null)
            {
                groupingTargetID = DataGUID.FromDTO(dtoV1.GroupingTargetID);
            }

            DataTag dataTag = null;
            UserDefinedInformationRecord record = null;
            List<IUserDefinedInformation> userDefinedInformations = null;
            // When a tag is present, the record and information parts of the DTO are not read.
            if (dtoV1.GroupingTag != null)
            {
                dataTag = DataTag.FromDTO(dtoV1.GroupingTag);
            }
            else
            {
                record = UserDefinedInformationRecord.FromDTO(dtoV1.GroupingUserDefinedInformationRecord);
                userDefinedInformations = new List<IUserDefinedInformation>();
                // Type tests run text, selection, numeric in that order. An entry matching none of
                // them is dropped without error.
                foreach (var data in dtoV1.GroupingUserDefinedInformations)
                {
                    if (data is IUserDefinitionTextInfoDTO textDTO)
                    {
                        userDefinedInformations.Add(UserDefinedTextInfo.FromDTO(textDTO));
                    }
                    else if (data is IUserDefinedSelectionInfoDTO selectionDTO)
                    {
                        userDefinedInformations.Add(UserDefinedSelectionInfo.FromDTO(selectionDTO));
                    }
                    else if (data is IUserDefinedNumericInfoDTO numericDTO)
                    {
                        userDefinedInformations.Add(UserDefinedNumericInfo.FromDTO(numericDTO));
                    }
                }
            }

            // Version 1 carries no parent node type, so InvalidNodeID is stored.
            return new NodeGroupingCondition(dataTag, record, userDefinedInformations, dtoV1.GroupingNodeType, groupingTargetID, DataTreeNodeTypeID.InvalidNodeID);
        }

        /// <summary>
        /// Same steps as FromDTO_V1, except that the parent node type is read from the DTO.
        /// </summary>
        private static NodeGroupingCondition FromDTO_V2(INodeGroupingConditionDTO dto)
        {
            if (!(dto is NodeGroupingConditionDTO_V2 dtoV2))
            {
                throw new InvalidCastException(nameof(dto));
            }

            DataGUID groupingTargetID = null;
            if (dtoV2.GroupingTargetID != null)
            {
                groupingTargetID = DataGUID.FromDTO(dtoV2.GroupingTargetID);
            }

            DataTag dataTag = null;
            UserDefinedInformationRecord record = null;
            List<IUserDefinedInformation> userDefinedInformations = null;
            if (dtoV2.GroupingTag != null)
            {
                dataTag = DataTag.FromDTO(dtoV2.GroupingTag);
            }
            else
            {
                record = UserDefinedInformationRecord.FromDTO(dtoV2.GroupingUserDefinedInformationRecord);
                userDefinedInformations = new List<IUserDefinedInformation>();
                foreach (var data in dtoV2.GroupingUserDefinedInformations)
                {
                    if (data is IUserDefinitionTextInfoDTO textDTO)
                    {
                        userDefinedInformations.Add(UserDefinedTextInfo.FromDTO(textDTO));
                    }
                    else if (data is IUserDefinedSelectionInfoDTO selectionDTO)
                    {
                        userDefinedInformations.Add(UserDefinedSelectionInfo.FromDTO(selectionDTO));
                    }
                    else if (data is IUserDefinedNumericInfoDTO numericDTO)
                    {
                        userDefinedInformations.Add(UserDefinedNumericInfo.FromDTO(numericDTO));
                    }
                }
            }

            return new NodeGroupingCondition(dataTag, record, userDefinedInformations, dtoV2.GroupingNodeType, groupingTargetID, dtoV2.GroupingParentNodeType);
        }

        /// <summary>
        /// 対象ノードを設定する.
        /// </summary>
        /// <param name="targetNode">グルーピング対象ノード</param>
        public void SetTargetNode(IDataTreeNode targetNode)
        {
            // Changes only which node GroupingInfoChanged notifies; node type, parent type and
            // target ID are not recomputed.
            _targetNode = targetNode;
        }

        /// <summary>
        /// Add grouping condition.
        /// </summary>
        /// <param name="userDefinedInformation">IUserDefinedInformation.</param>
        public void AddUserDefinedInformation(IUserDefinedInformation userDefinedInformation)
        {
            // Skipped values leave both lists untouched, so they stay the same length.
            if (IsDuplicateUserDefinedInfo(userDefinedInformation)) return;

            _groupingConditions.Add(new UserDefinitionItemGroupingStrategy(userDefinedInformation));
            _groupingUserDefinitionInformations.Add(userDefinedInformation);
        }

        private bool IsDuplicateUserDefinedInfo(IUserDefinedInformation userDefinedInformation)
        {
            // Only display values are compared, so two entries with different records but the
            // display text "A" count as duplicates.
            var isDuplicate = _groupingUserDefinitionInformations.Any(info => info.DisplayValue == userDefinedInformation.DisplayValue);
            return isDuplicate;
        }

        /// <summary>
        /// 同値性を判定する。
        /// </summary>
        /// <param name="obj">比較対象オブジェクト</param>
        /// <returns>true:同じ内容 false:異なる内容</returns>
        public override bool Equals(object obj)
        {
            // base.Equals compares references, so a null argument gives false.
            if (obj == null)
            {
                return base.Equals(obj);
            }

            if (obj is NodeGroupingCondition condition)
            {
                // IDs are compared by string form. If either side lacks an ID, only node types
                // count: two tag-less conditions on node type 5 are equal even with different
                // grouping values.
                if (GroupingTargetID != null && condition.GroupingTargetID != null)
                {
                    return this.GroupingTargetID.AsString() == condition.GroupingTargetID.AsString();
                }
                else
                {
                    return this.GroupingNodeType.Equals(condition.GroupingNodeType);
                }
            }
            else
            {
                return false;
            }
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }
    }
}
