/*
 * Groups a list of targets, a list of samples and an evaluation relation collection into one
 * Json.NET-serializable object, with the version fixed at 1.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.QC
{
    [JsonObject("DataCollection")]
    public class DataCollectionDTO_V1 : IDataCollectionDTO, IWelrevelSerializable
    {
        private List<ITargetDTO> internalTargets;
        private List<ISampleDTO> internalSamples;
        private IEvaluationRelationCollectionDTO internalRelation;
        private readonly int internalVersion;

        [JsonProperty("Targets")]
        public List<ITargetDTO> Targets
        {
            get => internalTargets;
            set => internalTargets = value;
        }

        [JsonProperty("Samples")]
        public List<ISampleDTO> Samples
        {
            get => internalSamples;
            set => internalSamples = value;
        }

        [JsonProperty("Relation")]
        public IEvaluationRelationCollectionDTO Relation
        {
            get => internalRelation;
            set => internalRelation = value;
        }

        #region Constructor

        public DataCollectionDTO_V1(
            List<ITargetDTO> targets,
            List<ISampleDTO> samples,
            IEvaluationRelationCollectionDTO relation
        )
        {
            // List is a reference type, so the DTO keeps the caller's List instances and changes
            // made through either side are seen by both. Null arguments are stored as null.
            Targets = targets;
            Samples = samples;
            Relation = relation;
            internalVersion = 1;
        }

        #endregion

        /// <summary>
        /// Left out of JSON, and always 1 because the readonly field is set only in the
        /// constructor.
        /// </summary>
        [JsonIgnore]
        public int Version => internalVersion;
    }
}
