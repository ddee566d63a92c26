using System;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// A numerical value that can either be set manually or automatically
    /// </summary>
    /// <typeparam name="T">Type of the numerical values (eg double, int).</typeparam>
    [JsonObject("HtAutoOrManual")]
    public class HtAutoOrManualDTO_V1<T> : IHtAutoOrManualDTO<T>
    {
        /// <summary>
        /// The value written and read back comes from the three JSON properties. Version is never
        /// serialized, so every instance reports 1, whatever the stored JSON holds.
        /// </summary>
        private bool _isAuto;
        private T _manualValue;
        private T _autoValue;
        private readonly int _version;

        /// <summary>
        /// Constructor for json serialization
        /// </summary>
        public HtAutoOrManualDTO_V1(bool isAuto, T manualValue, T autoValue)
        {
            // Json.NET calls this constructor with the values it matches by parameter name. So
            // isAuto, manualValue and autoValue must keep the names of their JSON properties.
            IsAuto = isAuto;
            ManualValue = manualValue;
            AutoValue = autoValue;
            // Version is readonly and fixed here. A later layout would need a new class rather
            // than a changed number.
            _version = 1;
        }

        /// <summary>
        /// Is the value Auto or Manual
        /// </summary>
        [JsonProperty("IsAuto")]
        // ReSharper disable once ConvertToAutoProperty
        public bool IsAuto
        {
            get { return _isAuto; }
            set { _isAuto = value; }
        }

        /// <summary>
        /// The manual value (used if IsAuto is false)
        /// </summary>
        [JsonProperty("ManualValue")]
        // ReSharper disable once ConvertToAutoProperty
        public T ManualValue
        {
            get { return _manualValue; }
            set { _manualValue = value; }
        }

        /// <summary>
        /// The automatic information value (used if IsAuto is true)
        /// </summary>
        [JsonProperty("AutoValue")]
        // ReSharper disable once ConvertToAutoProperty
        public T AutoValue
        {
            get { return _autoValue; }
            set { _autoValue = value; }
        }

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        public int Version => _version;
    }
}
