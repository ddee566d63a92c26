/*
 * Holds the drawing style of one line series (line style, width, color, visibility and legend
 * text) as a JSON-serializable DTO. Its only constructor sets every value and fixes Version at 1.
 */
using DradeVio.Welrevel.Libs.Gui.CanvasElements;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Drawing;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO
{
    [JsonObject(nameof(LineSeriesStyleInfo))]
    public class LineSeriesStyleInfoDTO_V1 : ILineSeriesStyleInfoDTO, IWelrevelSerializable
    {
        /// <summary>
        /// With no parameterless constructor, Json.NET creates this object on read by calling this
        /// constructor and matching parameter names to the JSON keys.
        /// </summary>
        public LineSeriesStyleInfoDTO_V1(HtLineStyle lineStyle, double lineWidth, Color color, bool visible, string legendString)
        {
            LineStyle = lineStyle;
            LineWidth = lineWidth;
            Color = color;
            Visible = visible;
            LegendString = legendString;

            Version = 1;
        }

        #region プロパティ
        /// <summary>
        /// Keys come from nameof on the interface members, so renaming one changes the saved JSON
        /// key.
        /// </summary>
        [JsonProperty(nameof(ILineSeriesStyleInfoDTO.LineStyle))]
        public HtLineStyle LineStyle { get; set; }

        [JsonProperty(nameof(ILineSeriesStyleInfoDTO.LineWidth))]
        public double LineWidth { get; set; }

        [JsonProperty(nameof(ILineSeriesStyleInfoDTO.Color))]
        public Color Color { get; set; }

        [JsonProperty(nameof(ILineSeriesStyleInfoDTO.Visible))]
        public bool Visible { get; set; }

        [JsonProperty(nameof(ILineSeriesStyleInfoDTO.LegendString))]
        public string LegendString { get; set; }
        #endregion

        #region インターフェース

        /// <summary>
        /// バージョン番号を取得
        /// </summary>
        [JsonIgnore]
        public int Version { get; }
        #endregion
    }
}
