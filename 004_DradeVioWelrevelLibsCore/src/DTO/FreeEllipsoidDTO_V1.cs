namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

/// <summary>
/// 自由度楕円データDTO
/// </summary>
[JsonObject("FreeEllipsoidParameter")]
public class FreeEllipsoidDTO_V1 : IFreeEllipsoidParameterDTO, IWelrevelSerializable
{
    /// <summary>
    /// 中心点X
    /// </summary>
    private double centerPositionX;

    /// <summary>
    /// 中心点Y
    /// </summary>
    private double centerPositionY;

    /// <summary>
    /// 中心点Z
    /// </summary>
    private double centerPositionZ;

    /// <summary>
    /// X軸Length
    /// </summary>
    private double xAxialLength;

    /// <summary>
    /// Y軸Length
    /// </summary>
    private double yAxialLength;

    /// <summary>
    /// Z軸Length
    /// </summary>
    private double zAxialLength;

    /// <summary>
    /// XY平面角度
    /// </summary>
    private double angleOfXYplane;

    /// <summary>
    /// XZ平面角度
    /// </summary>
    private double angleOfXZplane;

    /// <summary>
    /// YZ平面角度
    /// </summary>
    private double angleOfYZplane;

    /// <summary>
    /// バージョン情報
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="FreeEllipsoidDTO_V1"/> class.
    /// </summary>
    /// <param name="ceterPositionX"> 中心点X </param>
    /// <param name="ceterPositionY"> 中心点Y </param>
    /// <param name="ceterPositionZ"> 中心点Z </param>
    /// <param name="xAxialLength"> X軸Length </param>
    /// <param name="yAxialLength"> Y軸Length </param>
    /// <param name="zAxialLength"> Z軸Length </param>
    /// <param name="angleOfXYplane"> XY平面角度 </param>
    /// <param name="angleOfXZplane"> XZ平面角度 </param>
    /// <param name="angleOfYZplane"> YZ平面角度 </param>
    public FreeEllipsoidDTO_V1(double ceterPositionX, double ceterPositionY, double ceterPositionZ, double xAxialLength, double yAxialLength, double zAxialLength, double angleOfXYplane, double angleOfXZplane, double angleOfYZplane)
    {
        // The parameters are spelled "ceter" while the properties are "Center"; the values pass
        // straight through unchanged. Lengths and angles are not range-checked, so zero or
        // negative axes and any angle unit are kept as given.
        this.CenterPositionX = ceterPositionX;
        this.CenterPositionY = ceterPositionY;
        this.CenterPositionZ = ceterPositionZ;
        this.XAxialLength = xAxialLength;
        this.YAxialLength = yAxialLength;
        this.ZAxialLength = zAxialLength;
        // The three plane angles are stored separately from the axis lengths and in XY, XZ, YZ
        // order. Swapping the arguments at a call site compiles silently because all nine
        // parameters are double.
        this.AngleOfXYplane = angleOfXYplane;
        this.AngleOfXZplane = angleOfXZplane;
        this.AngleOfYZplane = angleOfYZplane;

        // Every setter is public, so an instance can be mutated after creation; the version stays
        // 1 regardless.
        this.version = 1;
    }

    /// <summary>
    /// 中心点X
    /// </summary>
    [JsonProperty("CenterPositionX")]
    public double CenterPositionX
    {
        get { return this.centerPositionX; }
        set { this.centerPositionX = value; }
    }

    /// <summary>
    /// 中心点Y
    /// </summary>
    [JsonProperty("CenterPositionY")]
    public double CenterPositionY
    {
        get { return this.centerPositionY; }
        set { this.centerPositionY = value; }
    }

    /// <summary>
    /// 中心点Z
    /// </summary>
    [JsonProperty("CenterPositionZ")]
    public double CenterPositionZ
    {
        get { return this.centerPositionZ; }
        set { this.centerPositionZ = value; }
    }

    /// <summary>
    /// X軸Length
    /// </summary>
    [JsonProperty("XAxialLength")]
    public double XAxialLength
    {
        get { return this.xAxialLength; }
        set { this.xAxialLength = value; }
    }

    /// <summary>
    /// Y軸Length
    /// </summary>
    [JsonProperty("YAxialLength")]
    public double YAxialLength
    {
        get { return this.yAxialLength; }
        set { this.yAxialLength = value; }
    }

    /// <summary>
    /// Z軸Length
    /// </summary>
    [JsonProperty("ZAxialLength")]
    public double ZAxialLength
    {
        get { return this.zAxialLength; }
        set { this.zAxialLength = value; }
    }

    /// <summary>
    /// XY平面角度
    /// </summary>
    [JsonProperty("AngleOfXYplane")]
    public double AngleOfXYplane
    {
        get { return this.angleOfXYplane; }
        set { this.angleOfXYplane = value; }
    }

    /// <summary>
    /// XZ平面角度
    /// </summary>
    [JsonProperty("AngleOfXZplane")]
    public double AngleOfXZplane
    {
        get { return this.angleOfXZplane; }
        set { this.angleOfXZplane = value; }
    }

    /// <summary>
    /// YZ平面角度
    /// </summary>
    [JsonProperty("AngleOfYZplane")]
    public double AngleOfYZplane
    {
        get { return this.angleOfYZplane; }
        set { this.angleOfYZplane = value; }
    }

    /// <summary>
    /// Not written to JSON. Stored files carry only the nine geometry fields, under the names given
    /// in each JsonProperty.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
