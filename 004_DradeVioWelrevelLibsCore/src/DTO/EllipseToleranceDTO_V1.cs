namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

/// <summary>
/// 楕円の許容誤差用DTO
/// </summary>
[JsonObject("EllipseTolerance")]
public class EllipseToleranceDTO_V1 : IEllipseToleranceDTO, IWelrevelSerializable, IToleranceDTO
{
    /// <summary>
    /// 警告リミット
    /// </summary>
    private readonly IToleranceWarningItemDTO warning;

    /// <summary>
    /// 軸長
    /// </summary>
    private readonly IToleranceEllipseItemDTO axisLength;

    /// <summary>
    /// バージョン情報
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="EllipseToleranceDTO_V1"/> class.
    /// </summary>
    private EllipseToleranceDTO_V1()
    {
        // This parameterless constructor is private, so only reflection-based creation such as a
        // JSON deserializer can reach it; it leaves both tolerance parts null.
        this.version = 1;
    }

    /// <summary>
    /// Initializes a new instance of the <see cref="EllipseToleranceDTO_V1"/> class.
    /// </summary>
    /// <param name="axisLength">軸長</param>
    /// <param name="warning">警告リミット</param>
    public EllipseToleranceDTO_V1(IToleranceEllipseItemDTO axisLength, IToleranceWarningItemDTO warning)
    {
        this.version = 1;

        // Both parts are read-only after construction, so changing a tolerance means building a
        // new instance.
        this.axisLength = axisLength;
        this.warning = warning;
    }

    /// <inheritdoc />
    [JsonProperty("Warning")]
    public IToleranceWarningItemDTO Warning
    {
        get { return this.warning; }
    }

    /// <inheritdoc />
    [JsonProperty("AxisLength")]
    public IToleranceEllipseItemDTO AxisLength
    {
        get { return this.axisLength; }
    }

    /// <summary>
    /// <inheritdoc/>
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
