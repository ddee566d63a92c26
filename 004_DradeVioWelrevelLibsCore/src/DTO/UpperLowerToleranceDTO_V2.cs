/*
 * Version 2 of the upper/lower tolerance: the V1 trio of upper, lower and warning plus a target
 * item. All four are held in read-only fields set once by the constructor. Version reports 2 and
 * is kept out of the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("UpperLowerTolerance")]
public class UpperLowerToleranceDTO_V2 : IUpperLowerToleranceDTO, IWelrevelSerializable, IToleranceDTO
{
    [JsonProperty("Warning")]
    public IToleranceWarningItemDTO Warning => _warning;
    private readonly IToleranceWarningItemDTO _warning;

    [JsonProperty("Upper")]
    public IToleranceItemDTO Upper => _upper;
    private readonly IToleranceItemDTO _upper;

    [JsonProperty("Lower")]
    public IToleranceItemDTO Lower => _lower;
    private readonly IToleranceItemDTO _lower;

    [JsonProperty("Target")]
    public IToleranceTargetItemDTO Target => _target;
    private readonly IToleranceTargetItemDTO _target;

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    /// <summary>
    /// Arguments go upper, lower, warning, target, which differs from the order the properties are
    /// declared in. None of them is checked for null.
    /// </summary>
    public UpperLowerToleranceDTO_V2(IToleranceItemDTO upper, IToleranceItemDTO lower, IToleranceWarningItemDTO warning, IToleranceTargetItemDTO target)
    {
        _version = 2;
        _upper = upper;
        _lower = lower;
        _warning = warning;
        _target = target;
    }
}
