/*
 * Holds a window's saved layout (size, font size, window state and screen position) as a version-1
 * record that Newtonsoft.Json writes and reads under fixed property names.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using System.Windows;

namespace DradeVio.NewCMSA.WPF.DTO
{
    [JsonObject("LayoutInfo")]
    public class LayoutInfoDTO_V1 : ILayoutInfoDTO
    {
        /// <summary>
        /// The parameterless form gives width and height 0, font size 15, a normal window state and
        /// the point (0,0).
        /// </summary>
        public LayoutInfoDTO_V1()
            : this(0, 0, 15, WindowState.Normal, default(Point))
        {
        }
        public LayoutInfoDTO_V1(double width, double height, double fontSize, WindowState state, Point position)
        {
            Width = width;
            Height = height;
            FontSize = fontSize;
            WindowState = state;
            Position = position;
        }

        /// <summary>
        /// Written as the enum name text rather than its number.
        /// </summary>
        [JsonProperty("WindowState")]
        [JsonConverter(typeof(StringEnumConverter))]
        public WindowState WindowState { get; set; }

        [JsonProperty("Width")]
        public double Width { get; set; }

        [JsonProperty("Height")]
        public double Height { get; set; }

        [JsonProperty("FontSize")]
        public double FontSize { get; set; }

        [JsonProperty("Position")]
        public Point Position { get; set; }

        /// <summary>
        /// Has no setter, so it stays 1 whatever a payload holds.
        /// </summary>
        public int Version => 1;
    }
}
