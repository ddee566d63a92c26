using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// A definition of the TargetDTO
    /// </summary>
    [JsonObject("Target")]
    public class TargetDTO_V2 : SampleDTO_V2, ITargetDTO, IWelrevelSerializable
    {
        /// <summary>
        /// 許容差設定値
        /// </summary>
        [JsonProperty("ToleranceSet")]
        public IBankToleranceCollectionDTO ToleranceSet { get; set; }

        /// <summary>
        /// 測定条件
        /// </summary>
        [JsonProperty("SampleMeasurementCondition")]
        public ISampleMeasurementConditionDTO SampleMeasurementCondition { get; set; }

        /// <summary>
        /// Version way to indicate to the serializer which version should be serialized
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Fixed at 2 and ignored in JSON. It marks this target layout, which adds ToleranceSet
            // and SampleMeasurementCondition on top of SampleDTO_V2.
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// The parameterless constructor passes null for all ten arguments. Every base and target
        /// field starts null until JSON fills it.
        /// </summary>
        public TargetDTO_V2() : this(null, null, null, null, null, null, null, null, null, null)
        {
        }

        /// <summary>
        /// Create a new instance of TargetDTO
        /// </summary>
        /// <param name="dataId">UUID for TargetDTO</param>
        /// <param name="date">Created Date for TargetDTO</param>
        /// <param name="history">Data History for TargetDTO</param>
        /// <param name="data">Data for TargetDTO</param>
        /// <param name="name">Data name for TargetDTO</param>
        /// <param name="tags">Data Tag for TargetDTO</param>
        /// <param name="additionalInformation">additional Information for TargetDTO</param>
        /// <param name="toleranceSet">toleranceSet</param>
        /// <param name="sampleMeasurementCondition">sampleMeasurementCondition</param>
        /// <param name="user">User for TargetDTO</param>
        public TargetDTO_V2(IDataGUIDDTO dataId, ICreatedDateDTO date, IDataHistoryCollectionDTO history, IMeasuredDataDTO data, IDataNameDTO name, IDataTagCollectionDTO tags, IAdditionalInformationDTO additionalInformation, IBankToleranceCollectionDTO toleranceSet, ISampleMeasurementConditionDTO sampleMeasurementCondition, IUserNameDTO user) : base(dataId, date, user, history, data, name, tags, additionalInformation, null)
        {
            // The base constructor takes its arguments in a different order from this one: user
            // moves from last place to third. Its final argument is always passed as null here, so
            // a target never sets that base field through this constructor.
            ToleranceSet = toleranceSet;
            // ToleranceSet and SampleMeasurementCondition are stored by reference without checks,
            // and null is accepted for both.
            SampleMeasurementCondition = sampleMeasurementCondition;
        }
    }
}
