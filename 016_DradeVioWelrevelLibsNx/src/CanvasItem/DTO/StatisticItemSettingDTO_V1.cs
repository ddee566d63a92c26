/*
 * Holds the settings for one statistic item as a Json.NET object: the list item they apply to, in
 * DTO form, and six independent boolean flags named after statistics. The constructor converts the
 * incoming list item and copies the flags. After that, every property except Version can be read
 * or reassigned freely. Version is fixed at 1 and left out of the JSON.
 */
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO {
    [Newtonsoft.Json.JsonObject("StatisticItemSetting")]
    public class StatisticItemSettingDTO_V1 : IStatisticItemSettingDTO, IWelrevelSerializable {
        /// <summary>
        /// Stored already in DTO form; it is null when the constructor received a null list item.
        /// </summary>
        private IListItemDTO _listItem;
        private bool _isDataAll;
        private bool _isMaxValue;
        private bool _isMinValue;
        private bool _isAverageValue;
        private bool _isStandardDeviation;
        private bool _isRange;
        /// <summary>
        /// Assigned only in the constructor and marked JsonIgnore on its property, so it is never
        /// written to the JSON and reads 1 on every constructed instance.
        /// </summary>
        private readonly int _version;
        /// <summary>
        /// The class has no parameterless constructor, so every instance is built here. The flags
        /// are copied as given and no combination is checked; for example, isDataAll true with all
        /// other flags false is kept as is.
        /// </summary>
        public StatisticItemSettingDTO_V1(IListItem listItem, bool isDataAll, bool isMaxValue, bool isMinValue
            , bool isAverageValue, bool isStandardDeviation, bool isRange) {
            // A null list item stays null instead of having ToIListItemDTO called on it.
            this.ListItem = (listItem != null) ? listItem.ToIListItemDTO() : null;
            this.IsDataAll = isDataAll;
            this.IsMaxValue = isMaxValue;
            this.IsMinValue = isMinValue;
            this.IsAverageValue = isAverageValue;
            this.IsStandardDeviation = isStandardDeviation;
            this.IsRange = isRange;
            _version = 1;
        }

        [Newtonsoft.Json.JsonProperty("ListItem")]
        public IListItemDTO ListItem {
            get {
                return _listItem;
            }
            set {
                _listItem = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("IsDataAll")]
        public bool IsDataAll {
            get {
                return _isDataAll;
            }
            set {
                _isDataAll = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("IsMaxValue")]
        public bool IsMaxValue {
            get {
                return _isMaxValue;
            }
            set {
                _isMaxValue = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("IsMinValue")]
        public bool IsMinValue {
            get {
                return _isMinValue;
            }
            set {
                _isMinValue = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("IsAverageValue")]
        public bool IsAverageValue {
            get {
                return _isAverageValue;
            }
            set {
                _isAverageValue = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("IsStandardDeviation")]
        public bool IsStandardDeviation {
            get {
                return _isStandardDeviation;
            }
            set {
                _isStandardDeviation = value;
            }
        }

        [Newtonsoft.Json.JsonProperty("IsRange")]
        public bool IsRange {
            get {
                return _isRange;
            }
            set {
                _isRange = value;
            }
        }
        [Newtonsoft.Json.JsonIgnore]
        public int Version {
            get {
                return _version;
            }
        }
    }
}
