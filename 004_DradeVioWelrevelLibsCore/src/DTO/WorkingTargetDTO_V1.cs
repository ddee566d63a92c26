/*
 * Extends the target DTO with the ID of a master target, as a Json.NET-serializable object. Ten of
 * the constructor's arguments are passed unchanged to the TargetDTO_V1 base constructor. Only the
 * master ID is stored by this class, under the JSON key "MatserTargetID".
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.QC.DTO;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    #region Version.1.4.5.269849
    [JsonObject("WorkingTarget")]
    public class WorkingTargetDTO_V1 : TargetDTO_V1, IWorkingTargetDTO, IWelrevelSerializable
    {
        /// <summary>
        /// The parameterless constructor passes null for all eleven arguments, so every base field
        /// and MatserTargetID start out null.
        /// </summary>
        public WorkingTargetDTO_V1() : this(null, null, null, null, null, null, null, null, null, null, null)
        {
        }

        public WorkingTargetDTO_V1(
            IDataGUIDDTO dataId,
            ICreatedDateDTO date,
            string user,
            IDataHistoryCollectionDTO history,
            IMeasuredDataDTO data,
            IDataNameDTO name,
            IDataTagCollectionDTO tags,
            IAdditionalInformationDTO additionalInformation,
            IBankToleranceCollectionDTO toleranceSet,
            ISampleMeasurementConditionDTO sampleMeasurementCondition,
            IDataGUIDDTO masterID
            ):base(
                 dataId,
                 date,
                 user,
                 history,
                 data,
                 name,
                 tags,
                 additionalInformation,
                 toleranceSet,
                 sampleMeasurementCondition)
        {
            // The master ID is stored without a null check; the JSON key matches this property's
            // spelling exactly.
            MatserTargetID = masterID;
        }

        [JsonProperty("MatserTargetID")]
        public IDataGUIDDTO MatserTargetID { get; set; }
    }
    #endregion
}
