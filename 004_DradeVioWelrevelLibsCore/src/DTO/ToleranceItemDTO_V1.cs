/*
 * Holds one tolerance limit as a value, plus flags for whether the limit is enabled and whether it
 * may be edited. It fits the IToleranceItemDTO slots that the upper/lower tolerance classes use
 * for their upper and lower limits. The single constructor fixes Version at 1, and Version is kept
 * out of the JSON.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("ToleranceItem")]
public class ToleranceItemDTO_V1 : IToleranceItemDTO, IWelrevelSerializable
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

    [JsonProperty("CanEdit")]
    public bool CanEdit
    {
        get { return _canEdit; }
        set { _canEdit = value; }
    }

    bool _canEdit;

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    public ToleranceItemDTO_V1(bool enabled, double value, bool canEdit)
    {
        Enabled = enabled;
        Value = value;
        CanEdit = canEdit;
        _version = 1;
    }
}
