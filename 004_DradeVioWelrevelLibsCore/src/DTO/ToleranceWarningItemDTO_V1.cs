/*
 * Holds the warning entry of an upper/lower tolerance as an enabled flag and a value, the shape
 * that both UpperLowerToleranceDTO versions carry in their "Warning" slot. Version is 1 and is not
 * serialized.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("ToleranceWarningItem")]
public class ToleranceWarningItemDTO_V1 : IToleranceWarningItemDTO, IWelrevelSerializable
{
    [JsonProperty("Enabled")]
    public bool Enabled
    {
        get { return _enabled; }
        set { _enabled = value; }
    }

    bool _enabled;

    [JsonProperty("Value")]
    public double Value
    {
        get { return _value; }
        set { _value = value; }
    }

    double _value;

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    public ToleranceWarningItemDTO_V1()
    {
        _version = 1;
    }

    /// <summary>
    /// Chaining to the parameterless constructor sets Version there, so this body only fills the
    /// two values.
    /// </summary>
    public ToleranceWarningItemDTO_V1(bool enabled, double value) : this()
    {
        Enabled = enabled;
        Value = value;
    }
}
