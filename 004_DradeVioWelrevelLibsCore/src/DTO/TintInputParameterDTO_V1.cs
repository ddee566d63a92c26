/*
 * Holds one tint input as a value and its tolerance, both plain doubles written to JSON as "Value"
 * and "Tolerance". The single constructor fixes Version at 1, and Version is not serialized.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("TintInputParameter")]
public class TintInputParameterDTO_V1 : IUvInputParameterDTO, IWelrevelSerializable, ITintInputParameterDTO
{
    [JsonProperty("Value")]
    public double Value
    {
        get { return _value; }
        set { _value = value; }
    }

    double _value;

    [JsonProperty("Tolerance")]
    public double Tolerance
    {
        get { return _tolerance; }
        set { _tolerance = value; }
    }

    double _tolerance;

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    /// <summary>
    /// Neither number is range-checked, so a zero or negative tolerance is stored as given.
    /// </summary>
    public TintInputParameterDTO_V1(double value, double tolerance)
    {
        Value = value;
        Tolerance = tolerance;
        _version = 1;
    }
}
