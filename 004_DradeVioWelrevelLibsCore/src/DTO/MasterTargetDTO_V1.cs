using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Master target host class : MasterTargetDTO_V1
    /// </summary>
    [JsonObject("MasterTarget")]
    public class MasterTargetDTO_V1 : TargetDTO_V1, IMasterTargetDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public MasterTargetDTO_V1() : this(dataId: default, date: default, user: default, history: default, data: default, name: default, tags: default, additionalInformation: default, toleranceSet: default, sampleMeasurementCondition: default)
        {
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="dataId"> class/struct member </param>
        /// <param name="date"> class/struct member </param>
        /// <param name="user"> class/struct member </param>
        /// <param name="history"> class/struct member </param>
        /// <param name="data"> class/struct member </param>
        /// <param name="name"> class/struct member </param>
        /// <param name="tags"> class/struct member </param>
        /// <param name="additionalInformation"> class/struct member </param>
        /// <param name="toleranceSet"> class/struct member </param>
        /// <param name="sampleMeasurementCondition"> class/struct member </param>
        public MasterTargetDTO_V1(IDataGUIDDTO dataId, ICreatedDateDTO date, string user, IDataHistoryCollectionDTO history, IMeasuredDataDTO data, IDataNameDTO name, IDataTagCollectionDTO tags, IAdditionalInformationDTO additionalInformation, IBankToleranceCollectionDTO toleranceSet, ISampleMeasurementConditionDTO sampleMeasurementCondition)
            : base(dataId, date, user, history, data, name, tags, additionalInformation, toleranceSet, sampleMeasurementCondition)
        {
        }
    }
}
