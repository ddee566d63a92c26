using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Gui.CanvasElements
{
    /// <summary>
    /// Represents Border style of Canvas.
    /// </summary>
    [JsonObject("HtBorder")]
    public class HtBorderDTO_V1 : IHtBorderDTO
    {
        /// <summary>
        /// BorderThickness is an object rather than a number, so it can be null. Readers must check
        /// it before using EditValue.
        /// </summary>
        private System.Drawing.Color _borderColor;
        private IHtNumericalValueDTO _borderThickness;

        /// <summary>
        /// Unlike most DTOs here, Version has a public setter. It is still excluded from the JSON,
        /// so the loaded value is 1 unless code changes it afterwards.
        /// </summary>
        private int _version;

        /// <summary>
        /// Constructor for Json serialization.
        /// </summary>
        public HtBorderDTO_V1(Color borderColor, IHtNumericalValueDTO borderThickness)
        {
            // Json.NET binds by the parameter names borderColor and borderThickness.
            BorderColor = borderColor;
            BorderThickness = borderThickness;
            Version = 1;
        }

        /// <summary>
        /// Gets or sets border color
        /// </summary>
        [JsonProperty("BorderColor")]
        // ReSharper disable once ConvertToAutoProperty
        public Color BorderColor
        {
            get { return _borderColor; }
            set { _borderColor = value; }
        }

        /// <summary>
        /// Gets or sets border thickness
        /// </summary>
        [JsonProperty("BorderThickness")]
        // ReSharper disable once ConvertToAutoProperty
        public IHtNumericalValueDTO BorderThickness
        {
            get { return _borderThickness; }
            set { _borderThickness = value; }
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
