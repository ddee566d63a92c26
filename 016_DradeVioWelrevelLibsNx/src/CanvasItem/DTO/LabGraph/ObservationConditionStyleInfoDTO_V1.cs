/*
 * Carries the lab-graph observation condition's marker styles through JSON as three keyed style
 * sets: target, sample and unselected sample. Each set is stored as a pair of lists, with
 * group-trait keys in one and marker-series styles in the other. The JSON member names and the
 * JsonObject id match those of the HunterLabGraph class of the same name, so both write the same
 * layout.
 */
using System;
using System.Collections.Generic;

using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

using Prism.Mvvm;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.LabGraph
{
    [JsonObject("ObservationConditionStyleInfo")]
    public class ObservationConditionStyleInfoDTO_V1 : IObservationConditionStyleInfoDTO, IWelrevelSerializable
    {
        #region IObservationConditionStyleInfoDTO members
        /// <summary>
        /// Keys and values are paired by index, so any code that edits one list of a pair must edit
        /// the other at the same position.
        /// </summary>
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

        /// <summary>
        /// Never serialized and never changed, so Version is 1 both after construction and after
        /// reading JSON.
        /// </summary>
        private readonly int _version = 1;
        [JsonIgnore]
        public int Version => _version;

        /// <summary>
        /// Json.NET calls this parameterless constructor and then fills the six lists through their
        /// public setters. A list absent from the JSON stays null.
        /// </summary>
        [JsonConstructor]
        private ObservationConditionStyleInfoDTO_V1()
        {
        }

        public ObservationConditionStyleInfoDTO_V1(
            MarkerSeriesStyleInfoCollection targetMarkerStyleInfo, 
            MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo, 
            MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo)
        {
            // Each collection is converted once with ToDTO, and the key list and value list of a
            // set are both filled from that single result.
            var target = targetMarkerStyleInfo.ToDTO();
            TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(target.Keys);
            TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(target.Values);

            var sample = sampleMarkerStyleInfo.ToDTO();
            SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sample.Keys);
            SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sample.Values);

            var unselected = unselectedSampleMarkerStyleInfo.ToDTO();
            UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(unselected.Keys);
            UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(unselected.Values);
        }
        #endregion IObservationConditionStyleInfoDTO members
    }
}
