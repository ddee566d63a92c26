namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Drawing;

/// <summary>
/// 測定機器画面の色表示設定のサンプル判定ルール
/// </summary>
[JsonObject("InstrumentScreenDisplayColorRule")]
public class InstrumentScreenDisplayColorRuleDTO_V1 : IInstrumentScreenDisplayColorRuleDTO, IWelrevelSerializable
{
    /// <summary>
    /// 文字色
    /// </summary>
    private Color fontColor;

    /// <summary>
    /// 背景色
    /// </summary>
    private Color backColor;

    /// <summary>
    /// バージョン
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="InstrumentScreenDisplayColorRuleDTO_V1"/> class.
    /// </summary>
    /// <param name="fontColor"> 文字色 </param>
    /// <param name="backColor"> 背景色 </param>
    public InstrumentScreenDisplayColorRuleDTO_V1(Color fontColor, Color backColor)
    {
        // The text and background colors are stored without checking, so an identical pair is
        // accepted even though it would make the text unreadable.
        this.FontColor = fontColor;
        this.BackColor = backColor;

        this.version = 1;
    }

    /// <summary>
    /// 文字色
    /// </summary>
    [JsonProperty("FontColor")]
    public Color FontColor
    {
        // The Color struct goes through Newtonsoft's default handling for System.Drawing.Color, so
        // the JSON form depends on that converter rather than on code here.
        get { return this.fontColor; }
        set { this.fontColor = value; }
    }

    /// <summary>
    /// 背景色
    /// </summary>
    [JsonProperty("BackColor")]
    public Color BackColor
    {
        get { return this.backColor; }
        set { this.backColor = value; }
    }

    /// <summary>
    /// Not serialized; only the two colors reach the JSON.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
