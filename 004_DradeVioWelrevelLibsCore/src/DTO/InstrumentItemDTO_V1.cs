namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

/// <summary>
/// 測定機器リストの項目
/// </summary>
[JsonObject("InstrumentItem")]
public class InstrumentItemDTO_V1 : IInstrumentItemDTO, IWelrevelSerializable
{
    /// <summary>
    /// 測定器名称
    /// </summary>
    private string instrumentName;

    /// <summary>
    /// バージョン
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="InstrumentItemDTO_V1"/> class.
    /// </summary>
    /// <param name="instrumentName"> 測定器名称 </param>
    public InstrumentItemDTO_V1(string instrumentName)
    {
        // The name is stored unchecked, so null, empty or duplicate names across a list are all
        // accepted.
        this.InstrumentName = instrumentName;

        this.version = 1;
    }

    /// <summary>
    /// 測定器名称
    /// </summary>
    [JsonProperty("InstrumentName")]
    public string InstrumentName
    {
        get { return this.instrumentName; }
        set { this.instrumentName = value; }
    }

    /// <summary>
    /// Excluded from JSON; only InstrumentName is written.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
