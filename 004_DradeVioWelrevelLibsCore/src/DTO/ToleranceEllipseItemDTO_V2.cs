/*
 * Version 2 of the tolerance ellipse. Beyond the V1 axes and centre on L, A and B, it adds an
 * enabled flag, an edit flag and three angles, all written to JSON under their property names,
 * with the edit flag under the key "CanEidt". Both constructors leave Version at 2, and Version is
 * not serialized.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("ToleranceEllipseItem")]
public class ToleranceEllipseItemDTO_V2 : IToleranceEllipseItemDTO, IWelrevelSerializable
{
    [JsonProperty("Enabled")]
    public bool Enabled
    {
        get { return _enabled; }
        set { _enabled = value; }
    }

    bool _enabled;

    [JsonProperty("CanEidt")]
    public bool CanEidt
    {
        get { return _canEdit; }
        set { _canEdit = value; }
    }

    bool _canEdit;

    [JsonProperty("AxisL")]
    public double AxisL
    {
        get { return _axisL; }
        set { _axisL = value; }
    }

    double _axisL;

    [JsonProperty("AxisA")]
    public double AxisA
    {
        get { return _axisA; }
        set { _axisA = value; }
    }

    double _axisA;

    [JsonProperty("AxisB")]
    public double AxisB
    {
        get { return _axisB; }
        set { _axisB = value; }
    }

    double _axisB;

    [JsonProperty("CenterPositionL")]
    public double CenterPositionL
    {
        get { return _centerPositionL; }
        set { _centerPositionL = value; }
    }

    double _centerPositionL;

    [JsonProperty("CenterPositionA")]
    public double CenterPositionA
    {
        get { return _centerPositionA; }
        set { _centerPositionA = value; }
    }

    double _centerPositionA;

    [JsonProperty("CenterPositionB")]
    public double CenterPositionB
    {
        get { return _centerPositionB; }
        set { _centerPositionB = value; }
    }

    double _centerPositionB;

    [JsonProperty("AngleOfLaFromA")]
    public double AngleOfLaFromA
    {
        get { return _angleOfLaFromA; }
        set { _angleOfLaFromA = value; }
    }

    double _angleOfLaFromA;

    [JsonProperty("AngleOfAbFromA")]
    public double AngleOfAbFromA
    {
        get { return _angleOfAbFromA; }
        set { _angleOfAbFromA = value; }
    }

    double _angleOfAbFromA;

    [JsonProperty("AngleOfLbFromB")]
    public double AngleOfLbFromB
    {
        get { return _angleOfLbFromB; }
        set { _angleOfLbFromB = value; }
    }

    double _angleOfLbFromB;

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    /// <summary>
    /// Used when no values are known yet, such as by a serializer: the flags start false and every
    /// double starts at 0.
    /// </summary>
    public ToleranceEllipseItemDTO_V2()
    {
        _version = 2;
    }

    /// <summary>
    /// Argument order differs from property order. The angles arrive as La, Lb, Ab, while the
    /// properties are declared La, Ab, Lb, and canEdit comes last although it is the second
    /// property. Example: (true, 1, 2, 3, 50, 0, 0, 10, 20, 30, false) gives AngleOfLaFromA 10,
    /// AngleOfLbFromB 20 and AngleOfAbFromA 30, with CanEidt false. Chaining to this() sets Version
    /// before the body runs.
    /// </summary>
    public ToleranceEllipseItemDTO_V2(bool enabled, double axisL, double axisA, double axisB, double cenL, double cenA, double cenB, double angleLa, double angleLb, double angleAb, bool canEdit) : this()
    {
        Enabled = enabled;
        CanEidt = canEdit;
        AxisL = axisL;
        AxisA = axisA;
        AxisB = axisB;
        CenterPositionL = cenL;
        CenterPositionA = cenA;
        CenterPositionB = cenB;
        AngleOfLaFromA = angleLa;
        AngleOfLbFromB = angleLb;
        AngleOfAbFromA = angleAb;
        _version = 2;
    }
}
