/*
 * Groups the upper limit, lower limit and warning item of a tolerance behind read-only properties.
 * The references are fixed at construction, while the items they point to keep their own setters
 * and can still change. Version is 1 and excluded from the JSON.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using System.Xml.Serialization;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("UpperLowerTolerance")]
public class UpperLowerToleranceDTO_V1 : IUpperLowerToleranceDTO, IWelrevelSerializable, IToleranceDTO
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

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    /// <summary>
    /// No item is checked, so a null for any of them is stored and later read back as null. The
    /// parameter names match the JSON keys, which lets Json.NET map them when it builds an instance
    /// through this constructor.
    /// </summary>
    public UpperLowerToleranceDTO_V1(IToleranceItemDTO upper, IToleranceItemDTO lower, IToleranceWarningItemDTO warning)
    {
        _version = 1;
        _upper = upper;
        _lower = lower;
        _warning = warning;
    }
}
