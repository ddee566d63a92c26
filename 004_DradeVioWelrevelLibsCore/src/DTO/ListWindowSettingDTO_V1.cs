using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// implementation of the IListWindowSettingDTO : ListWindowSettingDTO_V1
    /// </summary>
    [JsonObject("ListWindowSetting")]
    public class ListWindowSettingDTO_V1 : IListWindowSettingDTO, IWelrevelSerializable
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
        /// Backing field of Version
        /// </summary>
        private readonly int _version = 1;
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
        public ListWindowSettingDTO_V1(bool isStatisticDisplayEnable, bool isStatisticMaxValueEnable, bool isStatisticMinValueEnable, bool isStatisticAverageEnable, bool isStatisticDeviationEnable, bool isStatisticRangeEnable, bool isPassRateDisplayEnable, bool isPassNumberEnable, bool isPassRateEnable, bool isFailNumberEnable, bool isFailRateEnable)
        {
            // Each constructor argument is copied in the same order it is declared. Because all
            // eleven are bool, swapping two arguments at a call site compiles silently and stores
            // the wrong flag.
            IsStatisticDisplayEnable = isStatisticDisplayEnable;
            IsStatisticMaxValueEnable = isStatisticMaxValueEnable;
            IsStatisticMinValueEnable = isStatisticMinValueEnable;
            IsStatisticAverageEnable = isStatisticAverageEnable;
            IsStatisticDeviationEnable = isStatisticDeviationEnable;
            IsStatisticRangeEnable = isStatisticRangeEnable;
            // IsPassRateDisplayEnable and IsPassRateEnable are separate flags with separate JSON
            // keys, although their summaries read the same.
            IsPassRateDisplayEnable = isPassRateDisplayEnable;
            IsPassNumberEnable = isPassNumberEnable;
            IsPassRateEnable = isPassRateEnable;
            IsFailNumberEnable = isFailNumberEnable;
            IsFailRateEnable = isFailRateEnable;
        }

        /// <summary>
        /// Flag : display statistic area.
        /// </summary>
        [JsonProperty("IsStatisticDisplayEnable")]
        public bool IsStatisticDisplayEnable
        {
            // The JSON key matches the property name exactly. Renaming the string breaks reading
            // of settings already stored under the old key.
            get { return _isStatisticDisplayEnable; }
            set { _isStatisticDisplayEnable = value; }
        }

        /// <summary>
        /// Flag : display Max.
        /// </summary>
        [JsonProperty("IsStatisticMaxValueEnable")]
        public bool IsStatisticMaxValueEnable
        {
            // The JSON key is fixed by the attribute, so a rename in code does not change the
            // stored name. Changing the attribute string does.
            get { return _isStatisticMaxValueEnable; }
            set { _isStatisticMaxValueEnable = value; }
        }

        /// <summary>
        /// Flag : display Min.
        /// </summary>
        [JsonProperty("IsStatisticMinValueEnable")]
        public bool IsStatisticMinValueEnable
        {
            // The JSON key is fixed by the attribute, so stored settings stay readable only while
            // this string stays the same.
            get { return _isStatisticMinValueEnable; }
            set { _isStatisticMinValueEnable = value; }
        }

        /// <summary>
        /// Flag : display Average.
        /// </summary>
        [JsonProperty("IsStatisticAverageEnable")]
        public bool IsStatisticAverageEnable
        {
            // The JSON key is fixed by the attribute, so stored settings stay readable only while
            // this string stays the same.
            get { return _isStatisticAverageEnable; }
            set { _isStatisticAverageEnable = value; }
        }

        /// <summary>
        /// Flag : display Deviation.
        /// </summary>
        [JsonProperty("IsStatisticDeviationEnable")]
        public bool IsStatisticDeviationEnable
        {
            // The JSON key is fixed by the attribute, so stored settings stay readable only while
            // this string stays the same.
            get { return _isStatisticDeviationEnable; }
            set { _isStatisticDeviationEnable = value; }
        }

        /// <summary>
        /// Flag : display Range.
        /// </summary>
        [JsonProperty("IsStatisticRangeEnable")]
        public bool IsStatisticRangeEnable
        {
            // The JSON key is fixed by the attribute, so stored settings stay readable only while
            // this string stays the same.
            get { return _isStatisticRangeEnable; }
            set { _isStatisticRangeEnable = value; }
        }

        /// <summary>
        /// Flag : display pass rate.
        /// </summary>
        [JsonProperty("IsPassRateDisplayEnable")]
        public bool IsPassRateDisplayEnable
        {
            // This flag is stored under IsPassRateDisplayEnable. It is distinct from
            // IsPassRateEnable below.
            get { return _isPassRateDisplayEnable; }
            set { _isPassRateDisplayEnable = value; }
        }

        /// <summary>
        /// Flag : display pass number
        /// </summary>
        [JsonProperty("IsPassNumberEnable")]
        public bool IsPassNumberEnable
        {
            // The JSON key is fixed by the attribute, so stored settings stay readable only while
            // this string stays the same.
            get { return _isPassNumberEnable; }
            set { _isPassNumberEnable = value; }
        }

        /// <summary>
        /// Flag : display pass rate.
        /// </summary>
        [JsonProperty("IsPassRateEnable")]
        public bool IsPassRateEnable
        {
            // This flag is stored under IsPassRateEnable. It is independent of
            // IsPassRateDisplayEnable, so both must be set explicitly.
            get { return _isPassRateEnable; }
            set { _isPassRateEnable = value; }
        }

        /// <summary>
        /// Flag : display Fail number.
        /// </summary>
        [JsonProperty("IsFailNumberEnable")]
        public bool IsFailNumberEnable
        {
            // The JSON key is fixed by the attribute, so stored settings stay readable only while
            // this string stays the same.
            get { return _isFailNumberEnable; }
            set { _isFailNumberEnable = value; }
        }

        /// <summary>
        /// Flag : display fail rate.
        /// </summary>
        [JsonProperty("IsFailRateEnable")]
        public bool IsFailRateEnable
        {
            // The JSON key is fixed by the attribute, so stored settings stay readable only while
            // this string stays the same.
            get { return _isFailRateEnable; }
            set { _isFailRateEnable = value; }
        }

        /// <summary>
        /// Version of this class
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Version is 1 here, while V2 and V3 return 2 and 3. All three share the JSON object
            // name ListWindowSetting, so this value is the only member that tells them apart in
            // code.
            get { return _version; }
        }
        #endregion Public property
    }
}
