using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// implementation of the IListWindowSettingDTO : ListWindowSettingDTO_V3
    /// </summary>
    [JsonObject("ListWindowSetting")]
    public class ListWindowSettingDTO_V3 : IListWindowSettingDTO, IWelrevelSerializable
    {
        #region Private property
        /// <summary>
        /// Backing field of IsStatisticDisplayEnable
        /// </summary>
        private bool _isStatisticDisplayEnable;

        /// <summary>
        /// Backing field of IsStatisticMaxValueEnable
        /// </summary>
        private bool _isStatisticMaxValueEnable;

        /// <summary>
        /// Backing field of IsStatisticMinValueEnable
        /// </summary>
        private bool _isStatisticMinValueEnable;

        /// <summary>
        /// Backing field of IsStatisticAverageEnable
        /// </summary>
        private bool _isStatisticAverageEnable;

        /// <summary>
        /// Backing field of IsStatisticDeviationEnable
        /// </summary>
        private bool _isStatisticDeviationEnable;

        /// <summary>
        /// Backing field of IsStatisticRangeEnable
        /// </summary>
        private bool _isStatisticRangeEnable;

        /// <summary>
        /// Backing field of IsPassRateDisplayEnable
        /// </summary>
        private bool _isPassRateDisplayEnable;

        /// <summary>
        /// Backing field of IsPassNumberEnable
        /// </summary>
        private bool _isPassNumberEnable;

        /// <summary>
        /// Backing field of IsPassRateEnable
        /// </summary>
        private bool _isPassRateEnable;

        /// <summary>
        /// Backing field of IsFailNumberEnable
        /// </summary>
        private bool _isFailNumberEnable;

        /// <summary>
        /// Backing field of IsFailRateEnable
        /// </summary>
        private bool _isFailRateEnable;

        /// <summary>
        /// Backing field of IsObservationSingle
        /// </summary>
        private bool _isObservationSingle;

        /// <summary>
        /// Backing field of ObservationConditionItemDTO
        /// </summary>
        private IObservationConditionItemDTO _observationConditionItemDTO;

        /// <summary>
        /// Backing field of IsPasteHeaderInfoEnable
        /// </summary>
        private bool _isPasteHeaderInfoEnable;

        /// <summary>
        /// Backing field of Version
        /// </summary>
        private readonly int _version = 3;
        #endregion Private property


        #region Public property
        
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="isStatisticDisplayEnable"> class/struct member </param>
        /// <param name="isStatisticMaxValueEnable"> class/struct member </param>
        /// <param name="isStatisticMinValueEnable"> class/struct member </param>
        /// <param name="isStatisticAverageEnable"> class/struct member </param>
        /// <param name="isStatisticDeviationEnable"> class/struct member </param>
        /// <param name="isStatisticRangeEnable"> class/struct member </param>
        /// <param name="isPassRateDisplayEnable"> class/struct member </param>
        /// <param name="isPassNumberEnable"> class/struct member </param>
        /// <param name="isPassRateEnable"> class/struct member </param>
        /// <param name="isFailNumberEnable"> class/struct member </param>
        /// <param name="isFailRateEnable"> class/struct member </param>
        /// <param name="isObservationSingle"> class/struct member </param>
        /// <param name="observationConditionItem"> class/struct member </param>
        /// <param name="isPasteHeaderInfoEnable"> class/struct member </param>
        public ListWindowSettingDTO_V3(bool isStatisticDisplayEnable, bool isStatisticMaxValueEnable, bool isStatisticMinValueEnable, bool isStatisticAverageEnable, bool isStatisticDeviationEnable, bool isStatisticRangeEnable, bool isPassRateDisplayEnable, bool isPassNumberEnable, bool isPassRateEnable, bool isFailNumberEnable, bool isFailRateEnable, bool isObservationSingle, IObservationConditionItemDTO observationConditionItem, bool isPasteHeaderInfoEnable)
        {
            // The first thirteen assignments match V2 in order. Only IsPasteHeaderInfoEnable is
            // added at the end.
            IsStatisticDisplayEnable = isStatisticDisplayEnable;
            IsStatisticMaxValueEnable = isStatisticMaxValueEnable;
            IsStatisticMinValueEnable = isStatisticMinValueEnable;
            IsStatisticAverageEnable = isStatisticAverageEnable;
            IsStatisticDeviationEnable = isStatisticDeviationEnable;
            IsStatisticRangeEnable = isStatisticRangeEnable;
            IsPassRateDisplayEnable = isPassRateDisplayEnable;
            IsPassNumberEnable = isPassNumberEnable;
            IsPassRateEnable = isPassRateEnable;
            IsFailNumberEnable = isFailNumberEnable;
            IsFailRateEnable = isFailRateEnable;
            // As in V2, this value is stored under the JSON key IsObservationMulti.
            IsObservationSingle = isObservationSingle;
            // No null check is made, so a null item is stored as given.
            ObservationConditionItemDTO = observationConditionItem;
            // This is the only field new in V3. When it is missing from the JSON text, it stays
            // false.
            IsPasteHeaderInfoEnable = isPasteHeaderInfoEnable;
        }

        /// <summary>
        /// Flag : display statistic area.
        /// </summary>
        [JsonProperty("IsStatisticDisplayEnable")]
        public bool IsStatisticDisplayEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isStatisticDisplayEnable; }
            set { _isStatisticDisplayEnable = value; }
        }

        /// <summary>
        /// Flag : display Max.
        /// </summary>
        [JsonProperty("IsStatisticMaxValueEnable")]
        public bool IsStatisticMaxValueEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isStatisticMaxValueEnable; }
            set { _isStatisticMaxValueEnable = value; }
        }

        /// <summary>
        /// Flag : display Min.
        /// </summary>
        [JsonProperty("IsStatisticMinValueEnable")]
        public bool IsStatisticMinValueEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isStatisticMinValueEnable; }
            set { _isStatisticMinValueEnable = value; }
        }

        /// <summary>
        /// Flag : display Average.
        /// </summary>
        [JsonProperty("IsStatisticAverageEnable")]
        public bool IsStatisticAverageEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isStatisticAverageEnable; }
            set { _isStatisticAverageEnable = value; }
        }

        /// <summary>
        /// Flag : display Deviation.
        /// </summary>
        [JsonProperty("IsStatisticDeviationEnable")]
        public bool IsStatisticDeviationEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isStatisticDeviationEnable; }
            set { _isStatisticDeviationEnable = value; }
        }

        /// <summary>
        /// Flag : display Range.
        /// </summary>
        [JsonProperty("IsStatisticRangeEnable")]
        public bool IsStatisticRangeEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isStatisticRangeEnable; }
            set { _isStatisticRangeEnable = value; }
        }

        /// <summary>
        /// Flag : display pass rate.
        /// </summary>
        [JsonProperty("IsPassRateDisplayEnable")]
        public bool IsPassRateDisplayEnable
        {
            // This flag is kept separate from IsPassRateEnable, with its own key.
            get { return _isPassRateDisplayEnable; }
            set { _isPassRateDisplayEnable = value; }
        }

        /// <summary>
        /// Flag : display pass number
        /// </summary>
        [JsonProperty("IsPassNumberEnable")]
        public bool IsPassNumberEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isPassNumberEnable; }
            set { _isPassNumberEnable = value; }
        }

        /// <summary>
        /// Flag : display pass rate.
        /// </summary>
        [JsonProperty("IsPassRateEnable")]
        public bool IsPassRateEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isPassRateEnable; }
            set { _isPassRateEnable = value; }
        }

        /// <summary>
        /// Flag : display Fail number.
        /// </summary>
        [JsonProperty("IsFailNumberEnable")]
        public bool IsFailNumberEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isFailNumberEnable; }
            set { _isFailNumberEnable = value; }
        }

        /// <summary>
        /// Flag : display fail rate.
        /// </summary>
        [JsonProperty("IsFailRateEnable")]
        public bool IsFailRateEnable
        {
            // The JSON key is fixed by the attribute and shared with V1 and V2.
            get { return _isFailRateEnable; }
            set { _isFailRateEnable = value; }
        }

        /// <summary>
        /// Flag : observation condition that set single.
        /// </summary>
        [JsonProperty("IsObservationMulti")]
        public bool IsObservationSingle
        {
            // The JSON key IsObservationMulti is kept the same as in V2, so data written by V2
            // fills this property.
            get { return _isObservationSingle; }
            set { _isObservationSingle = value; }
        }

        /// <summary>
        /// Monitor condition that displayed in the list.
        /// </summary>
        [JsonProperty("ObservationConditionItem")]
        public IObservationConditionItemDTO ObservationConditionItemDTO
        {
            // The JSON key is the same as in V2. The value may be null.
            get { return _observationConditionItemDTO; }
            set { _observationConditionItemDTO = value; }
        }

        /// <summary>
        /// Flag : Show the header information when pasting.
        /// </summary>
        [JsonProperty("IsPasteHeaderInfoEnable")]
        public bool IsPasteHeaderInfoEnable
        {
            // This key exists only in V3. Reading V1 or V2 text into this class leaves the flag
            // false.
            get { return _isPasteHeaderInfoEnable; }
            set { _isPasteHeaderInfoEnable = value; }
        }

        /// <summary>
        /// Version of this class
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Version is fixed at 3 and excluded from JSON.
            get { return _version; }
        }
        #endregion Public property
    }
}
