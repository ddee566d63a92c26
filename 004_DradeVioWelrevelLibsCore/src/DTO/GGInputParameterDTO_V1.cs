namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

/// <summary>
/// GGInputParameterのDTO
/// </summary>
[JsonObject("GGInputParameter")]
public class GGInputParameterDTO_V1 : IUvInputParameterDTO, IWelrevelSerializable, IGGInputParameterDTO
{
    /// <summary>
    /// Gets or sets 計測回数
    /// </summary>
    private int ggCount;

    /// <summary>
    /// Gets or sets 光沢値(WI)
    /// </summary>
    private IReadOnlyList<double> wiValue;

    /// <summary>
    /// 色相値(t-int)
    /// </summary>
    private IReadOnlyList<double> tintValue;

    /// <summary>
    /// バージョン
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="GGInputParameterDTO_V1"/> class.
    /// </summary>
    /// <param name="count">計測回数</param>
    /// <param name="wi">光沢値(WI)</param>
    /// <param name="tint">色相値(t-int)</param>
    public GGInputParameterDTO_V1(int count, IReadOnlyList<double> wi, IReadOnlyList<double> tint)
    {
        // The count and the two lists are not checked against each other, so GGCount may differ
        // from the number of WI or tint entries.
        this.GGCount = count;
        // Both lists are kept as given. The read-only list type stops this class from changing
        // them, but the caller's underlying list can still change.
        this.WIValue = wi;
        this.TintValue = tint;

        this.version = 1;
    }

    /// <summary>
    /// Gets or sets 計測回数
    /// </summary>
    [JsonProperty("GGCount")]
    public int GGCount
    {
        get { return this.ggCount; }
        set { this.ggCount = value; }
    }

    /// <summary>
    /// Gets or sets 光沢値(WI)
    /// </summary>
    [JsonProperty("WIValue")]
    public IReadOnlyList<double> WIValue
    {
        get { return this.wiValue; }
        set { this.wiValue = value; }
    }

    /// <summary>
    /// Gets or sets 色相値(t-int)
    /// </summary>
    [JsonProperty("TintValue")]
    public IReadOnlyList<double> TintValue
    {
        get { return this.tintValue; }
        set { this.tintValue = value; }
    }

    /// <summary>
    /// Not serialized; the class implements both IUvInputParameterDTO and IGGInputParameterDTO, so
    /// it can be handled through either interface.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
