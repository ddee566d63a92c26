/*
 * Stores the target, sample and unselected-sample marker styles for an observation condition in a
 * JSON-ready form. Each style collection is split into a key list and a value list that are paired
 * by index. The public constructor builds these lists from live collections. Json.NET uses the
 * private constructor and then fills the lists. The version is fixed at 1 and is never written to
 * JSON.
 */
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.XyGraph
{
    [JsonObject("ObservationConditionStyleInfo")]
    public class ObservationConditionStyleInfoDTO_V1 : IObservationConditionStyleInfoDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Always 1. It comes from this class, not from the data.
        /// </summary>
        private readonly int _Version;

        #region IObservationConditionStyleInfoDTO
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get; set; }
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get; set; }
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get; set; }
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get; set; }
        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get; set; }
        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get; set; }
        #endregion

        [JsonIgnore]
        public int Version => _Version;

        /// <summary>
        /// Private and marked JsonConstructor, so only Json.NET uses it to build an empty instance,
        /// which it then fills from JSON.
        /// </summary>
        [JsonConstructor]
        private ObservationConditionStyleInfoDTO_V1()
        {
            this._Version = 1;
        }

        /// <summary>
        /// The parameters come in target, sample, unselected order, which differs from the order of
        /// the properties. Callers must pass them in this order, or the styles land in the wrong
        /// properties.
        /// </summary>
        public ObservationConditionStyleInfoDTO_V1(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo)
        {
            // Each collection is turned into a keyed DTO result once. Its Keys and Values are then
            // copied into separate lists, so index i in one list pairs with index i in the other.
            var targetMarkerStyleInfoDictionary = targetMarkerStyleInfo.ToDTO();
            this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(targetMarkerStyleInfoDictionary.Keys);
            this.TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(targetMarkerStyleInfoDictionary.Values);
            var sampleMarkerStyleInfoDictionary = sampleMarkerStyleInfo.ToDTO();
            this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sampleMarkerStyleInfoDictionary.Keys);
            this.SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sampleMarkerStyleInfoDictionary.Values);
            var unselectedSampleMarkerStyleInfoDictionary = unselectedSampleMarkerStyleInfo.ToDTO();
            this.UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselectedSampleMarkerStyleInfoDictionary.Keys);
            this.UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselectedSampleMarkerStyleInfoDictionary.Values);

            // Set last, after the three style maps are filled. The value matches the one set by
            // the private constructor.
            this._Version = 1;

        }
    }
}
