/*
 * Defines versioned data-transfer objects that Newtonsoft.Json writes and reads for grid and tree
 * screen settings: list item identities, column layouts with optional filter and sort,
 * user-defined text, selection and numeric values, node grouping and selection state, and sample
 * measurement conditions. Each class implements one of the Core DTO interfaces and pairs private
 * backing fields with JSON-tagged properties. Version is fixed by each class and marked
 * JsonIgnore, so it is never part of the JSON and the concrete type alone tells which shape is
 * held. Where a V2 sits beside a V1, it keeps the V1 members and adds more, as the column layout
 * and node grouping classes show.
 */
using Newtonsoft.Json;

using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using DevExpress.Data;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// Holds a list item identity together with a scope and a judgeable flag. The parameterless
    /// constructor is the one Newtonsoft.Json uses to create an instance before it fills the tagged
    /// properties from JSON, so a read object starts from Id 9507 and then takes the Id found in
    /// the data.
    /// </summary>
    [JsonObject("ColorObservationConditionListItem")]
    public class ColorObservationConditionListItemDTO_V1 : IColorObservationConditionListItemDTO
    {
        private int _id;
        private ListItemScope _scope;
        private bool _isJudgeable;

        public ColorObservationConditionListItemDTO_V1() : this(9507)
        {
        }

        public ColorObservationConditionListItemDTO_V1(int id)
        {
            Id = id;
            Version = 1;
        }

        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        /// <summary>
        /// Scope goes through StringEnumConverterWithDefault, which the attribute builds with
        /// ListItemScope.EachBank as its constructor argument.
        /// </summary>
        [JsonProperty("Scope")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), ListItemScope.EachBank)]
        public ListItemScope Scope { get => _scope; set => _scope = value; }

        [JsonProperty("IsJudgeable")]
        public bool IsJudgeable { get => _isJudgeable; set => _isJudgeable = value; }

        /// <summary>
        /// Get-only, so it can be set only in a constructor; because it is ignored by JSON, a
        /// deserialized instance still reports 1 from the constructor run.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
    }

    [JsonObject("DataListSetting")]
    public class DataListSettingDTO_V1 : IDataListSettingDTO
    {
        private double _titlewidth;
        private System.Collections.Generic.List<IListItemDTO> _columnListItems;
        private System.Collections.Generic.List<double> _columnWidthList;

        /// <summary>
        /// With no parameterless constructor, Newtonsoft.Json calls this one and matches parameters
        /// to JSON names ignoring case: titlewidth matches "TitleWidth", but listitems and widths
        /// match nothing and receive null, after which the public setters assign ColumnListItems
        /// and ColumnWidthList. The given lists are stored by reference, so later changes to them
        /// show through this object.
        /// </summary>
        public DataListSettingDTO_V1(double titlewidth,
                                System.Collections.Generic.List<IListItemDTO> listitems,
                                System.Collections.Generic.List<double> widths)
        {
            Titlewidth = titlewidth;
            ColumnListItems = listitems;
            ColumnWidthList = widths;
            Version = 1;
        }

        [JsonProperty("TitleWidth")]
        public double Titlewidth { get => _titlewidth; set => _titlewidth = value; }

        [JsonProperty("ColumnListItems")]
        public System.Collections.Generic.List<IListItemDTO> ColumnListItems { get => _columnListItems; set => _columnListItems = value; }

        /// <summary>
        /// Nothing here checks that this list has one width per entry in ColumnListItems, so
        /// callers must keep the two aligned themselves.
        /// </summary>
        [JsonProperty("ColumnWidthList")]
        public System.Collections.Generic.List<double> ColumnWidthList { get => _columnWidthList; set => _columnWidthList = value; }

        [JsonIgnore]
        public int Version { get; }
    }

    /// <summary>
    /// Extends the V1 column layout with a filter string, a sort field name and a DevExpress
    /// ColumnSortOrder. It has no JsonObject attribute, unlike V1, so it uses the serializer's
    /// default object settings.
    /// </summary>
    public class DataListSettingDTO_V2 : IDataListSettingDTO
    {
        private double _titlewidth;
        private System.Collections.Generic.List<IListItemDTO> _columnListItems;
        private System.Collections.Generic.List<double> _columnWidthList;
        private string _fillterString;
        private string _sortFieldName;
        private ColumnSortOrder _sortOrder;

        /// <summary>
        /// On read, fillterString and sortFieldName match their JSON names ignoring case, while
        /// columnSortOrder does not match "SortOrder" and gets its default first; the SortOrder
        /// setter then applies the stored value.
        /// </summary>
        public DataListSettingDTO_V2(double titlewidth,
                                System.Collections.Generic.List<IListItemDTO> listitems,
                                System.Collections.Generic.List<double> widths,
                                string fillterString,
                                string sortFieldName,
                                ColumnSortOrder columnSortOrder)
        {
            Titlewidth = titlewidth;
            ColumnListItems = listitems;
            ColumnWidthList = widths;
            FillterString = fillterString;
            SortFieldName = sortFieldName;
            SortOrder = columnSortOrder;
            Version = 2;
        }

        [JsonProperty("TitleWidth")]
        public double Titlewidth { get => _titlewidth; set => _titlewidth = value; }

        [JsonProperty("ColumnListItems")]
        public System.Collections.Generic.List<IListItemDTO> ColumnListItems { get => _columnListItems; set => _columnListItems = value; }

        [JsonProperty("ColumnWidthList")]
        public System.Collections.Generic.List<double> ColumnWidthList { get => _columnWidthList; set => _columnWidthList = value; }

        /// <summary>
        /// The JSON name keeps this exact spelling; renaming either the name or the property would
        /// stop JSON written under "FillterString" from mapping back here.
        /// </summary>
        [JsonProperty("FillterString")]
        public string FillterString { get => _fillterString; set => _fillterString = value; }

        [JsonProperty("SortFieldName")]
        public string SortFieldName { get => _sortFieldName; set => _sortFieldName = value; }

        /// <summary>
        /// No string converter is applied, so Newtonsoft.Json writes this enum as its number.
        /// </summary>
        [JsonProperty("SortOrder")]
        public ColumnSortOrder SortOrder { get => _sortOrder; set => _sortOrder = value; }

        [JsonIgnore]
        public int Version { get; }
    }


    /// <summary>
    /// Carries only an Id; there is no constructor that takes one, so every new instance starts at
    /// 9508 until the setter changes it.
    /// </summary>
    [JsonObject("DataTagListItem")]
    public class DataTagListItemDTO_V1 : IDataTagListItemDTO
    {
        private int _id;

        public DataTagListItemDTO_V1()
        {
            this.Id = 9508;
            Version = 1;
        }

        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        [JsonIgnore]
        public int Version { get; }
    }

    [JsonObject("TargetNameListItem")]
    public class TargetNameListItemDTO_V1 : ITargetNameListItemDTO
    {
        private int _id;

        /// <summary>
        /// Chains to the id constructor with 9500, so the parameterless path and a direct call
        /// share the same Version setup.
        /// </summary>
        public TargetNameListItemDTO_V1() : this(9500)
        {
        }

        public TargetNameListItemDTO_V1(int id)
        {
            Id = id;
            Version = 1;
        }

        [JsonProperty("Id")]
        public int Id { get => _id; set => _id = value; }

        [JsonIgnore]
        public int Version { get; }
    }

    /// <summary>
    /// Pairs a user-defined information record with its text value. Implementing the general
    /// interface as well lets it sit in lists typed by IUserDefinedInfomationDTO, such as
    /// GroupingUserDefinedInformations in the node grouping classes.
    /// </summary>
    [JsonObject("UserDefinedTextInfo")]
    public class UserDefinedTextInfoDTO_V1 : IUserDefinedInfomationDTO, IUserDefinitionTextInfoDTO
    {
        private IUserDefinedInformationRecordDTO _item;
        private string _value;
        private int _version;

        public UserDefinedTextInfoDTO_V1(IUserDefinedInformationRecordDTO item, string value)
        {
            Item = item;
            Value = value;
            Version = 1;
        }

        [JsonProperty("Item")]
        public IUserDefinedInformationRecordDTO Item { get => _item; set => _item = value; }

        [JsonProperty("Value")]
        public string Value { get => _value; set => _value = value; }

        /// <summary>
        /// Unlike the list item classes this Version has a public setter, but since JSON ignores
        /// it, a read instance still holds the constructor's 1 unless code changes it.
        /// </summary>
        [JsonIgnore]
        public int Version { get => _version; set => _version = value; }
    }

    /// <summary>
    /// Selection variant of user-defined information: Value holds the GUID DTO of the chosen entry,
    /// kept in the field _selectedID. The untitled JsonProperty attributes make the JSON names the
    /// member names "Item" and "Value".
    /// </summary>
    [JsonObject("UserDefinedSelectionInfo")]
    public class UserDefinedSelectionInfoDTO_V1 : IUserDefinedInfomationDTO, IUserDefinedSelectionInfoDTO
    {
        private IUserDefinedInformationRecordDTO _item;
        private IDataGUIDDTO _selectedID;
        private int _version;

        public UserDefinedSelectionInfoDTO_V1(IUserDefinedInformationRecordDTO item, IDataGUIDDTO selectedID)
        {
            Item = item;

            Value = selectedID;

            Version = 1;
        }

        [JsonProperty]
        public IUserDefinedInformationRecordDTO Item { get => _item; set => _item = value; }

        [JsonProperty]
        public IDataGUIDDTO Value { get => _selectedID; set => _selectedID = value; }

        [JsonIgnore]
        public int Version { get => _version; set => _version = value; }
    }

    /// <summary>
    /// Numeric variant of user-defined information, storing a double; it carries no JsonObject
    /// attribute.
    /// </summary>
    public class UserDefinedNumericInfoDTO_V1 : IUserDefinedInfomationDTO, IUserDefinedNumericInfoDTO
    {
        private IUserDefinedInformationRecordDTO _item;
        private double _num;
        private int _version;

        public UserDefinedNumericInfoDTO_V1(IUserDefinedInformationRecordDTO item, double value)
        {
            Item = item;
            Value = value;
            Version = 1;
        }

        [JsonProperty]
        public IUserDefinedInformationRecordDTO Item { get => _item; set => _item = value; }

        [JsonProperty]
        public double Value { get => _num; set => _num = value; }

        [JsonIgnore]
        public int Version { get => _version; set => _version = value; }
    }

    /// <summary>
    /// Wraps a list of list items. The given list is kept by reference, and on read the constructor
    /// parameter items matches no JSON name, so it gets null before the History setter assigns the
    /// stored list.
    /// </summary>
    [JsonObject("ListItemHistory")]
    public class ListItemHistoryDTO_V1 : IListItemHistoryDTO
    {
        private System.Collections.Generic.List<IListItemDTO> _items;
        public ListItemHistoryDTO_V1(System.Collections.Generic.List<IListItemDTO> items)
        {
            History = items;
        }

        [JsonProperty]
        public System.Collections.Generic.List<IListItemDTO> History { get => _items; set => _items = value; }

        /// <summary>
        /// Computed on each get with no backing field, so no code path can change it.
        /// </summary>
        [JsonIgnore]
        public int Version { get { return 1; } }
    }

    /// <summary>
    /// First shape of a node grouping condition: a data tag, a user-defined record with its values,
    /// a node type number and a target GUID. The parameterless constructor gives an all-null
    /// condition with node type 0; because every setter is private, reading JSON depends on the
    /// JsonProperty tags, which let Newtonsoft.Json use non-public setters.
    /// </summary>
    [JsonObject("NodeGroupingCondition")]
    public class NodeGroupingConditionDTO_V1 : INodeGroupingConditionDTO
    {
        private IDataTagDTO _dataTag;
        private IUserDefinedInformationRecordDTO _userDefinedInformationRecord;
        private System.Collections.Generic.IList<IUserDefinedInfomationDTO> _userDefinedInformations;
        private int _groupingNodeType;
        private IDataGUIDDTO _groupingTargetID;

        public NodeGroupingConditionDTO_V1() : this(null, null, null, 0, null)
        {
        }

        public NodeGroupingConditionDTO_V1(IDataTagDTO dataTag,
            IUserDefinedInformationRecordDTO userDefinedInformationRecord,
            System.Collections.Generic.IList<IUserDefinedInfomationDTO> userDefinedInformations,
            int groupingNodeType,
            IDataGUIDDTO groupingTargetID) : base()
        {
            GroupingTag = dataTag;
            GroupingUserDefinedInformationRecord = userDefinedInformationRecord;
            GroupingUserDefinedInformations = userDefinedInformations;
            GroupingNodeType = groupingNodeType;
            GroupingTargetID = groupingTargetID;
            Version = 1;
        }

        [JsonProperty]
        public IDataTagDTO GroupingTag { get => _dataTag; private set => _dataTag = value; }

        [JsonProperty]
        public IUserDefinedInformationRecordDTO GroupingUserDefinedInformationRecord
        {
            get => _userDefinedInformationRecord;
            private set => _userDefinedInformationRecord = value;
        }

        [JsonProperty]
        public System.Collections.Generic.IList<IUserDefinedInfomationDTO> GroupingUserDefinedInformations
        {
            get => _userDefinedInformations;
            private set => _userDefinedInformations = value;
        }

        [JsonProperty]
        public int GroupingNodeType { get => _groupingNodeType; private set => _groupingNodeType = value; }

        [JsonProperty]
        public IDataGUIDDTO GroupingTargetID { get => _groupingTargetID; private set => _groupingTargetID = value; }

        [JsonIgnore]
        public int Version { get; }
    }


    /// <summary>
    /// Adds GroupingParentNodeType to the V1 members and carries the same JsonObject id as V1.
    /// There is no parameterless constructor, and no parameter name matches a property name, so on
    /// read the constructor gets defaults and the private setters then apply the JSON values.
    /// </summary>
    [JsonObject("NodeGroupingCondition")]
    public class NodeGroupingConditionDTO_V2 : INodeGroupingConditionDTO
    {
        private IDataTagDTO _dataTag;
        private IUserDefinedInformationRecordDTO _userDefinedInformationRecord;
        private System.Collections.Generic.IList<IUserDefinedInfomationDTO> _userDefinedInformations;
        private int _groupingNodeType;
        private int _groupingParentNodeType;
        private IDataGUIDDTO _groupingTargetID;

        public NodeGroupingConditionDTO_V2(IDataTagDTO dataTag,
            IUserDefinedInformationRecordDTO userDefinedInformationRecord,
            System.Collections.Generic.IList<IUserDefinedInfomationDTO> userDefinedInformations,
            int groupingNodeType,
            IDataGUIDDTO groupingTargetID, int groupingParentNodeType) : base()
        {
            GroupingTag = dataTag;
            GroupingUserDefinedInformationRecord = userDefinedInformationRecord;
            GroupingUserDefinedInformations = userDefinedInformations;
            GroupingNodeType = groupingNodeType;
            GroupingParentNodeType = groupingParentNodeType;
            GroupingTargetID = groupingTargetID;
            Version = 2;
        }

        [JsonProperty]
        public IDataTagDTO GroupingTag { get => _dataTag; private set => _dataTag = value; }

        [JsonProperty]
        public IUserDefinedInformationRecordDTO GroupingUserDefinedInformationRecord
        {
            get => _userDefinedInformationRecord;
            private set => _userDefinedInformationRecord = value;
        }

        [JsonProperty]
        public System.Collections.Generic.IList<IUserDefinedInfomationDTO> GroupingUserDefinedInformations
        {
            get => _userDefinedInformations;
            private set => _userDefinedInformations = value;
        }

        [JsonProperty]
        public int GroupingNodeType { get => _groupingNodeType; private set => _groupingNodeType = value; }

        [JsonProperty]
        public int GroupingParentNodeType { get => _groupingParentNodeType; private set => _groupingParentNodeType = value; }


        [JsonProperty]
        public IDataGUIDDTO GroupingTargetID { get => _groupingTargetID; private set => _groupingTargetID = value; }

        [JsonIgnore]
        public int Version { get; }
    }

    /// <summary>
    /// Records the selected node and its parent as GUID and type pairs plus the search-node flag.
    /// Every constructor parameter matches its property name ignoring case, so Newtonsoft.Json can
    /// fill all five through the constructor.
    /// </summary>
    [JsonObject("NodeSelectionInfo")]
    public class NodeSelectionInfoDTO_V1 : INodeSelectionInfoDTO
    {
        private IDataGUIDDTO _selectedNodeGUID;
        private IDataGUIDDTO _parentNodeGUID;
        private int _selectedNodeType;
        private int _parentNodeType;
        private bool _underSearchNode;

        public NodeSelectionInfoDTO_V1(IDataGUIDDTO selectedNodeGUID, IDataGUIDDTO parentNodeGUID,
            int selectedNodeType, int parentNodeType, bool underSearchNode): base()
        {
            SelectedNodeGUID = selectedNodeGUID;
            ParentNodeGUID = parentNodeGUID;
            SelectedNodeType = selectedNodeType;
            ParentNodeType = parentNodeType;
            UnderSearchNode = underSearchNode;
        }

        [JsonProperty]
        public IDataGUIDDTO SelectedNodeGUID { get => _selectedNodeGUID; set => _selectedNodeGUID = value; }

        [JsonProperty]
        public IDataGUIDDTO ParentNodeGUID { get => _parentNodeGUID; set => _parentNodeGUID = value; }

        [JsonProperty]
        public int SelectedNodeType { get => _selectedNodeType; set => _selectedNodeType = value; }

        [JsonProperty]
        public int ParentNodeType { get => _parentNodeType; set => _parentNodeType = value; }

        [JsonProperty]
        public bool UnderSearchNode { get => _underSearchNode; set => _underSearchNode = value; }

        [JsonIgnore]
        public int Version { get => 1; }
    }

    /// <summary>
    /// Pairs a measurement condition with its option condition.
    /// </summary>
    [JsonObject("SampleMeasurementCondition")]
    public class SampleMeasurementConditionDTO_V1 : ISampleMeasurementConditionDTO
    {
        private IMeasurementConditionDTO _measurementCondition;
        private IMeasurementOptionConditionDTO _measurementOption;
        private int _version;

        public SampleMeasurementConditionDTO_V1(IMeasurementConditionDTO measurementCondition,
            IMeasurementOptionConditionDTO measurementOption)
        {
            MeasurementCondition = measurementCondition;
            MeasurementOption = measurementOption;
            Version = 1;
        }

        [JsonProperty("MeasurementCondition")]  // Attribute that specifies the element name when serialized
        public IMeasurementConditionDTO MeasurementCondition { get => _measurementCondition; set => _measurementCondition = value; }

        /// <summary>
        /// The JSON name differs from the property name, so the constructor parameter
        /// measurementOption does not match on read and starts as null until this setter assigns
        /// the stored value; measurementCondition does match and is filled directly.
        /// </summary>
        [JsonProperty("MeasurementOptionCondition")]
        public IMeasurementOptionConditionDTO MeasurementOption { get => _measurementOption; set => _measurementOption = value; }

        [JsonIgnore]
        public int Version { get => _version; set => _version = value; }
    }
}
