/*
 * Holds the marker and line styles of eight plot series groups in a form Json.NET can write and
 * read. The public constructor calls ToDTO on each style collection and splits the result into a
 * key list of group traits and a value list of styles, giving one pair of properties per group.
 * Reading goes the other way: Json.NET calls the private parameterless constructor and then fills
 * each property through its setter under the name given in JsonProperty. The sub-binder below
 * resolves the type name ObservationConditionStyleInfo from the Core assembly to this class.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaHunterLab
{
    /// <summary>
    /// The name given to JsonObject is the same name the sub-binder accepts in TryBindToType, so
    /// changing one without the other breaks the mapping.
    /// </summary>
    [JsonObject("ObservationConditionStyleInfo")]
    public class ObservationConditionStyleInfoDTO_V1 : IObservationConditionStyleInfoDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Each Key property pairs with the Value property of the same group by index; Sample,
        /// Target, UnselectedSample and MasterTarget values are marker styles, while Tolerance,
        /// Warning, MasterTolerance and MasterWarning values are line styles.
        /// </summary>
        IList<IGroupTraitDTO> _SampleMarkerStyleInfoKey;
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get => _SampleMarkerStyleInfoKey; set => _SampleMarkerStyleInfoKey = value; }
        IList<IMarkerSeriesStyleInfoDTO> _SampleMarkerStyleInfoValue;
        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get => _SampleMarkerStyleInfoValue; set => _SampleMarkerStyleInfoValue = value; }
        IList<IGroupTraitDTO> _TargetMarkerStyleInfoKey;
        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get => _TargetMarkerStyleInfoKey; set => _TargetMarkerStyleInfoKey = value; }
        IList<IMarkerSeriesStyleInfoDTO> _TargetMarkerStyleInfoValue;
        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get => _TargetMarkerStyleInfoValue; set => _TargetMarkerStyleInfoValue = value; }
        IList<IGroupTraitDTO> _UnselectedSampleMarkerStyleInfoKey;
        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get => _UnselectedSampleMarkerStyleInfoKey; set => _UnselectedSampleMarkerStyleInfoKey = value; }
        IList<IMarkerSeriesStyleInfoDTO> _UnselectedSampleMarkerStyleInfoValue;
        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get => _UnselectedSampleMarkerStyleInfoValue; set => _UnselectedSampleMarkerStyleInfoValue = value; }
        IList<IGroupTraitDTO> _ToleranceMarkerStyleInfoKey;
        [JsonProperty("ToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get => _ToleranceMarkerStyleInfoKey; set => _ToleranceMarkerStyleInfoKey = value; }
        IList<ILineSeriesStyleInfoDTO> _ToleranceMarkerStyleInfoValue;
        [JsonProperty("ToleranceMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get => _ToleranceMarkerStyleInfoValue; set => _ToleranceMarkerStyleInfoValue = value; }
        IList<IGroupTraitDTO> _WarningMarkerStyleInfoKey;
        [JsonProperty("WarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get => _WarningMarkerStyleInfoKey; set => _WarningMarkerStyleInfoKey = value; }
        IList<ILineSeriesStyleInfoDTO> _WarningMarkerStyleInfoValue;
        [JsonProperty("WarningMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get => _WarningMarkerStyleInfoValue; set => _WarningMarkerStyleInfoValue = value; }
        IList<IGroupTraitDTO> _MasterTargetMarkerStyleInfoKey;
        [JsonProperty("MasterTargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterTargetMarkerStyleInfoKey { get => _MasterTargetMarkerStyleInfoKey; set => _MasterTargetMarkerStyleInfoKey = value; }
        IList<IMarkerSeriesStyleInfoDTO> _MasterTargetMarkerStyleInfoValue;
        [JsonProperty("MasterTargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> MasterTargetMarkerStyleInfoValue { get => _MasterTargetMarkerStyleInfoValue; set => _MasterTargetMarkerStyleInfoValue = value; }
        IList<IGroupTraitDTO> _MasterToleranceMarkerStyleInfoKey;
        [JsonProperty("MasterToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterToleranceMarkerStyleInfoKey { get => _MasterToleranceMarkerStyleInfoKey; set => _MasterToleranceMarkerStyleInfoKey = value; }
        IList<ILineSeriesStyleInfoDTO> _MasterToleranceMarkerStyleInfoValue;
        [JsonProperty("MasterToleranceMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> MasterToleranceMarkerStyleInfoValue { get => _MasterToleranceMarkerStyleInfoValue; set => _MasterToleranceMarkerStyleInfoValue = value; }
        IList<IGroupTraitDTO> _MasterWarningMarkerStyleInfoKey;
        [JsonProperty("MasterWarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterWarningMarkerStyleInfoKey { get => _MasterWarningMarkerStyleInfoKey; set => _MasterWarningMarkerStyleInfoKey = value; }
        IList<ILineSeriesStyleInfoDTO> _MasterWarningMarkerStyleInfoValue;
        [JsonProperty("MasterWarningMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> MasterWarningMarkerStyleInfoValue { get => _MasterWarningMarkerStyleInfoValue; set => _MasterWarningMarkerStyleInfoValue = value; }

        /// <summary>
        /// Fixed at 1 for every instance, and JsonIgnore keeps it out of the JSON, so an object
        /// read back reports 1 from this initializer rather than from the data.
        /// </summary>
        readonly int _version = 0x01;
        [JsonIgnore]
        public int Version { get { return _version; } }

        /// <summary>
        /// Called only by Json.NET when reading; after it runs every list is null until the
        /// serializer sets it, and a property absent from the JSON stays null.
        /// </summary>
        [JsonConstructor]
        private ObservationConditionStyleInfoDTO_V1()
        {
        }

        /// <summary>
        /// The argument order (target, sample, unselected sample, tolerance, warning, then the
        /// master groups) differs from the order the properties are declared in, so match arguments
        /// to properties by name when editing.
        /// </summary>
        public ObservationConditionStyleInfoDTO_V1(MarkerSeriesStyleInfoCollection targetMarkerStyleInfo
                                                       , MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo
                                                       , MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo
                                                       , LineSeriesStyleInfoCollection toleranceMarkerStyleInfo
                                                       , LineSeriesStyleInfoCollection warningMarkerStyleInfo
                                                       , MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo
                                                       , LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo
                                                       , LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo)
        {
            //TargetMarkerStyleInfo
            var styleDicTarget = targetMarkerStyleInfo.ToDTO();
            // new List copies the keys, so the DTO owns its lists and later changes to the ToDTO
            // result do not reach it; pairing by index relies on Keys and Values of that one
            // result enumerating in the same order, e.g. a result with two entries gives two keys
            // and two values, index 0 of each forming the first pair.
            this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(styleDicTarget.Keys);
            this.TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(styleDicTarget.Values);

            //SampleMarkerStyleInfo
            var styleDicSample = sampleMarkerStyleInfo.ToDTO();
            this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(styleDicSample.Keys);
            this.SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(styleDicSample.Values);

            //UnselectedSampleMarkerStyleInfo
            var styleDicUnselectedSample = unselectedSampleMarkerStyleInfo.ToDTO();
            this.UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(styleDicUnselectedSample.Keys);
            this.UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(styleDicUnselectedSample.Values);

            //ToleranceMarkerStyleInfo
            var styleDicTolerance = toleranceMarkerStyleInfo.ToDTO();
            this.ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(styleDicTolerance.Keys);
            // Tolerance, warning and both master line groups take ILineSeriesStyleInfoDTO values,
            // so their Value lists hold line styles and not marker styles.
            this.ToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(styleDicTolerance.Values);

            //WarningMarkerStyleInfo
            var styleDicWaening = warningMarkerStyleInfo.ToDTO();
            this.WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(styleDicWaening.Keys);
            this.WarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(styleDicWaening.Values);

            //MasterTargetMarkerStyleInfoValue
            var styleDicMasterTarget = masterTargetMarkerStyleInfo.ToDTO();
            // The master groups use the same split as the plain groups; adding a group needs a
            // field, a JsonProperty name, a constructor argument and one block like this.
            this.MasterTargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(styleDicMasterTarget.Keys);
            this.MasterTargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(styleDicMasterTarget.Values);

            //MasterToleranceMarkerStyleInfoValue
            var styleDicMasterTolerance = masterToleranceMarkerStyleInfo.ToDTO();
            this.MasterToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(styleDicMasterTolerance.Keys);
            this.MasterToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(styleDicMasterTolerance.Values);

            //MasterWarningMarkerStyleInfoValue
            var styleDicMasterWeaning = masterWarningMarkerStyleInfo.ToDTO();
            this.MasterWarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(styleDicMasterWeaning.Keys);
            this.MasterWarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(styleDicMasterWeaning.Values);

        }

    }

}
