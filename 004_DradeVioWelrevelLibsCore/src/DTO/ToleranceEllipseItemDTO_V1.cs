/*
 * Describes a tolerance ellipse by three axis lengths and a centre point, each given on L, A and
 * B, as six doubles serialized under their property names. The only constructor takes all six
 * values and sets Version to 1, which is excluded from the JSON.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("ToleranceEllipseItem")]
public class ToleranceEllipseItemDTO_V1 : IToleranceEllipseItemDTO, IWelrevelSerializable
{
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

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    /// <summary>
    /// All the axes come first, then the centres, each group in L, A, B order. Because all six are
    /// doubles, swapped groups still compile. For example, (1, 2, 3, 50, 0, 0) gives AxisL 1 and
    /// CenterPositionL 50. No value is validated.
    /// </summary>
    public ToleranceEllipseItemDTO_V1(double axisL, double axisA, double axisB, double cenL, double cenA, double cenB)
    {
        AxisL = axisL;
        AxisA = axisA;
        AxisB = axisB;
        CenterPositionL = cenL;
        CenterPositionA = cenA;
        CenterPositionB = cenB;
        _version = 1;
    }
}
