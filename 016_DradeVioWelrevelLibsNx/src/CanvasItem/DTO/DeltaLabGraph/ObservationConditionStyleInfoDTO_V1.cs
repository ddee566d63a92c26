/*
 * Turns ten style collections for a graph's observation condition into a form Json.NET can write
 * and read, and holds the result. The public constructor calls ToDTO on each collection and splits
 * the returned map into a key list of group traits and a value list of marker or line series
 * styles. Json.NET instead uses the private constructor and then fills the same twenty lists
 * through the public setters. Either path fixes Version at 1. Nothing here checks that a key list
 * and its value list have the same length.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaLabGraph
{
    /// <summary>
    /// Four of the ten pairs hold marker series styles: target, sample, unselected sample and
    /// master target. The other six hold line series styles.
    /// </summary>
    [JsonObject("ObservationConditionStyleInfo")]
    public class ObservationConditionStyleInfoDTO_V1 : IObservationConditionStyleInfoDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Each map is stored as a key list plus a value list so it can be written as two JSON
        /// arrays, because JSON property names can only be strings and these keys are
        /// IGroupTraitDTO objects. Entry i of a Key list belongs with entry i of the matching Value
        /// list.
        /// </summary>
        private IList<IGroupTraitDTO> sampleMarkerStyleInfoKey;
        private IList<IMarkerSeriesStyleInfoDTO> sampleMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> targetMarkerStyleInfoKey;
        private IList<IMarkerSeriesStyleInfoDTO> targetMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> unselectedSampleMarkerStyleInfoKey;
        private IList<IMarkerSeriesStyleInfoDTO> unselectedSampleMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> toleranceMarkerStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> toleranceMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> warningMarkerStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> warningMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> constantHueLocusLineStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> constantHueLocusLineStyleInfoValue;
        private IList<IGroupTraitDTO> constantChromaLocusLineStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> constantChromaLocusLineStyleInfoValue;
        private IList<IGroupTraitDTO> masterTargetMarkerStyleInfoKey;
        private IList<IMarkerSeriesStyleInfoDTO> masterTargetMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> masterToleranceMarkerStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> masterToleranceMarkerStyleInfoValue;
        private IList<IGroupTraitDTO> masterWarningMarkerStyleInfoKey;
        private IList<ILineSeriesStyleInfoDTO> masterWarningMarkerStyleInfoValue;
        /// <summary>
        /// Not serialized (see Version), so each constructor sets it to 1.
        /// </summary>
        private readonly int version;

        /// <summary>
        /// Json.NET calls this private constructor, then assigns each JsonProperty through its
        /// setter. A list missing from the JSON stays null rather than becoming empty.
        /// </summary>
        [JsonConstructor]
        private ObservationConditionStyleInfoDTO_V1()
        {
            this.version = 1;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ObservationConditionStyleInfoDTO_V1(
            MarkerSeriesStyleInfoCollection targetMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection sampleMarkerStyleInfo,
            MarkerSeriesStyleInfoCollection unselectedSampleMarkerStyleInfo,
            LineSeriesStyleInfoCollection toleranceMarkerStyleInfo,
            LineSeriesStyleInfoCollection warningMarkerStyleInfo,
            LineSeriesStyleInfoCollection constantHueLocusLineStyleInfo,
            LineSeriesStyleInfoCollection constantChromaLocusLineStyleInfo,
            MarkerSeriesStyleInfoCollection masterTargetMarkerStyleInfo,
            LineSeriesStyleInfoCollection masterToleranceMarkerStyleInfo,
            LineSeriesStyleInfoCollection masterWarningMarkerStyleInfo)
        {
            //Targetマーカー
            var tDic = targetMarkerStyleInfo.ToDTO();
            // Keys and Values are read separately, so the index pairing relies on both enumerating
            // the same entries in the same order, which Dictionary<TKey,TValue> guarantees. For
            // example, a map {g1: s1, g2: s2} becomes Key [g1, g2] and Value [s1, s2]. Wrapping
            // the result in new List gives this object its own lists, so later additions or
            // removals in the returned map don't reach them.
            this.TargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(tDic.Keys.ToList());
            this.TargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(tDic.Values.ToList());

            //Sampleマーカー
            var sDic = sampleMarkerStyleInfo.ToDTO();
            // The constructor takes target before sample, while the properties declare sample
            // first. Callers must follow the parameter order: all marker arguments share
            // MarkerSeriesStyleInfoCollection, so a swap compiles without error.
            this.SampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(sDic.Keys.ToList());
            this.SampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(sDic.Values.ToList());

            //方式合わせ外し
            var usDic = unselectedSampleMarkerStyleInfo.ToDTO();
            this.UnselectedSampleMarkerStyleInfoKey = new List<IGroupTraitDTO>(usDic.Keys.ToList());
            this.UnselectedSampleMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(usDic.Values.ToList());

            //方式合わせ許容差線
            var toDic = toleranceMarkerStyleInfo.ToDTO();
            // From here on, the tolerance, warning, hue locus and chroma locus pairs hold line
            // series styles. All six line parameters share LineSeriesStyleInfoCollection, so their
            // argument order matters in the same way.
            this.ToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(toDic.Keys.ToList());
            this.ToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(toDic.Values.ToList());

            //方式合わせ許容差-warning線
            var woDic = warningMarkerStyleInfo.ToDTO();
            this.WarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(woDic.Keys.ToList());
            this.WarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(woDic.Values.ToList());

            //色相変化軌跡線
            var hlDic = constantHueLocusLineStyleInfo.ToDTO();
            this.ConstantHueLocusLineStyleInfoKey = new List<IGroupTraitDTO>(hlDic.Keys.ToList());
            this.ConstantHueLocusLineStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(hlDic.Values.ToList());

            //彩度変化軌跡線
            var clDic = constantChromaLocusLineStyleInfo.ToDTO();
            this.ConstantChromaLocusLineStyleInfoKey = new List<IGroupTraitDTO>(clDic.Keys.ToList());
            this.ConstantChromaLocusLineStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(clDic.Values.ToList());

            //master Target
            var mtDic = masterTargetMarkerStyleInfo.ToDTO();
            // The master pairs follow the same shapes as their counterparts: master target uses
            // marker styles, while master tolerance and master warning use line styles.
            this.MasterTargetMarkerStyleInfoKey = new List<IGroupTraitDTO>(mtDic.Keys.ToList());
            this.MasterTargetMarkerStyleInfoValue = new List<IMarkerSeriesStyleInfoDTO>(mtDic.Values.ToList());

            //master Tolerance
            var mtoDic = masterToleranceMarkerStyleInfo.ToDTO();
            this.MasterToleranceMarkerStyleInfoKey = new List<IGroupTraitDTO>(mtoDic.Keys.ToList());
            this.MasterToleranceMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(mtoDic.Values.ToList());

            //master warning
            var mwDic = masterWarningMarkerStyleInfo.ToDTO();
            this.MasterWarningMarkerStyleInfoKey = new List<IGroupTraitDTO>(mwDic.Keys.ToList());
            this.MasterWarningMarkerStyleInfoValue = new List<ILineSeriesStyleInfoDTO>(mwDic.Values.ToList());

            // If any ToDTO call above throws, construction fails and no partly filled object
            // reaches the caller.
            this.version = 1;
        }

        /// <summary>
        /// Each setter stores the given list as is, without copying it and without checking its
        /// length against the paired list. The JSON names match the property names.
        /// </summary>
        [JsonProperty("SampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> SampleMarkerStyleInfoKey { get => sampleMarkerStyleInfoKey; set => sampleMarkerStyleInfoKey = value; }

        [JsonProperty("SampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> SampleMarkerStyleInfoValue { get => sampleMarkerStyleInfoValue; set => sampleMarkerStyleInfoValue = value; }

        [JsonProperty("TargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> TargetMarkerStyleInfoKey { get => targetMarkerStyleInfoKey; set => targetMarkerStyleInfoKey = value; }

        [JsonProperty("TargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> TargetMarkerStyleInfoValue { get => targetMarkerStyleInfoValue; set => targetMarkerStyleInfoValue = value; }

        [JsonProperty("UnselectedSampleMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> UnselectedSampleMarkerStyleInfoKey { get => unselectedSampleMarkerStyleInfoKey; set => unselectedSampleMarkerStyleInfoKey = value; }

        [JsonProperty("UnselectedSampleMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> UnselectedSampleMarkerStyleInfoValue { get => unselectedSampleMarkerStyleInfoValue; set => unselectedSampleMarkerStyleInfoValue = value; }

        [JsonProperty("ToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> ToleranceMarkerStyleInfoKey { get => toleranceMarkerStyleInfoKey; set => toleranceMarkerStyleInfoKey = value; }

        [JsonProperty("ToleranceMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ToleranceMarkerStyleInfoValue { get => toleranceMarkerStyleInfoValue; set => toleranceMarkerStyleInfoValue = value; }

        [JsonProperty("WarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> WarningMarkerStyleInfoKey { get => warningMarkerStyleInfoKey; set => warningMarkerStyleInfoKey = value; }

        [JsonProperty("WarningMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> WarningMarkerStyleInfoValue { get => warningMarkerStyleInfoValue; set => warningMarkerStyleInfoValue = value; }

        [JsonProperty("ConstantHueLocusLineStyleInfoKey")]
        public IList<IGroupTraitDTO> ConstantHueLocusLineStyleInfoKey { get => constantHueLocusLineStyleInfoKey; set => constantHueLocusLineStyleInfoKey = value; }

        [JsonProperty("ConstantHueLocusLineStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ConstantHueLocusLineStyleInfoValue { get => constantHueLocusLineStyleInfoValue; set => constantHueLocusLineStyleInfoValue = value; }

        [JsonProperty("ConstantChromaLocusLineStyleInfoKey")]
        public IList<IGroupTraitDTO> ConstantChromaLocusLineStyleInfoKey { get => constantChromaLocusLineStyleInfoKey; set => constantChromaLocusLineStyleInfoKey = value; }

        [JsonProperty("ConstantChromaLocusLineStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> ConstantChromaLocusLineStyleInfoValue { get => constantChromaLocusLineStyleInfoValue; set => constantChromaLocusLineStyleInfoValue = value; }

        [JsonProperty("MasterTargetMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterTargetMarkerStyleInfoKey { get => masterTargetMarkerStyleInfoKey; set => masterTargetMarkerStyleInfoKey = value; }

        [JsonProperty("MasterTargetMarkerStyleInfoValue")]
        public IList<IMarkerSeriesStyleInfoDTO> MasterTargetMarkerStyleInfoValue { get => masterTargetMarkerStyleInfoValue; set => masterTargetMarkerStyleInfoValue = value; }

        [JsonProperty("MasterToleranceMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterToleranceMarkerStyleInfoKey { get => masterToleranceMarkerStyleInfoKey; set => masterToleranceMarkerStyleInfoKey = value; }

        [JsonProperty("MasterToleranceMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> MasterToleranceMarkerStyleInfoValue { get => masterToleranceMarkerStyleInfoValue; set => masterToleranceMarkerStyleInfoValue = value; }

        [JsonProperty("MasterWarningMarkerStyleInfoKey")]
        public IList<IGroupTraitDTO> MasterWarningMarkerStyleInfoKey { get => masterWarningMarkerStyleInfoKey; set => masterWarningMarkerStyleInfoKey = value; }

        [JsonProperty("MasterWarningMarkerStyleInfoValue")]
        public IList<ILineSeriesStyleInfoDTO> MasterWarningMarkerStyleInfoValue { get => masterWarningMarkerStyleInfoValue; set => masterWarningMarkerStyleInfoValue = value; }

        /// <summary>
        /// Excluded from JSON, so a round trip yields 1 whatever the stored text contains.
        /// </summary>
        [JsonIgnore]
        public int Version => version;
    }
}
