using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents a numeric value.
    /// </summary>
    [JsonObject("HtNumericalValue")]
    public class HtNumericalValueDTO_V1 : IHtNumericalValueDTO
    {
        /// <summary>
        /// EditValue is a plain double with no range check. Zero, negative or NaN values are kept
        /// as given.
        /// </summary>
        private double _editValue;
        private int _version;

        /// <summary>
        /// Constructor for json serialization.
        /// </summary>
        public HtNumericalValueDTO_V1():this(1)
        {
        }

        public HtNumericalValueDTO_V1(double editValue)
        {
            EditValue = editValue;
            // Version is settable but JSON-ignored, so it is 1 after loading.
            Version = 1;
        }
 
        /// <summary>
        /// Gets or sets edit value
        /// </summary>
        [JsonProperty("EditValue")]
        // ReSharper disable once ConvertToAutoProperty
        public double EditValue
        {
            get { return _editValue; }
            set { _editValue = value; }
        }

        // ReSharper disable once ConvertToAutoProperty
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
            set { _version = value; }
        }
    }
}
