namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

/// <summary>
/// ISOBrightnessInputParameterのDTO
/// </summary>
[JsonObject("ISOBrightnessInputParameter")]
public class ISOBrightnessInputParameterDTO_V1 : IUvInputParameterDTO, IWelrevelSerializable, IISOBrightnessInputParameterDTO
{
    /// <summary>
    /// Gets or sets 明度値
    /// </summary>
    private double brightnessValue;

    /// <summary>
    /// 許容差(±)
    /// </summary>
    private double tolerance;

    /// <summary>
    /// バージョン
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="ISOBrightnessInputParameterDTO_V1"/> class.
    /// </summary>
    /// <param name="value">明度値</param>
    /// <param name="tolerance">許容差(±)</param>
    public ISOBrightnessInputParameterDTO_V1(double value, double tolerance)
    {
        // The property is named Value and its JSON key is "Value", while the backing field is
        // brightnessValue; only the JSON key matters for stored data.
        this.Value = value;
        // The tolerance is a plus-or-minus band. For example, a Value of 85 with a Tolerance of 2
        // gives 83 to 87. A negative tolerance is not rejected here.
        this.Tolerance = tolerance;

        this.version = 1;
    }

    /// <summary>
    /// Gets or sets 明度値
    /// </summary>
    [JsonProperty("Value")]
    public double Value
    {
        get { return this.brightnessValue; }
        set { this.brightnessValue = value; }
    }

    /// <summary>
    /// 許容差(±)
    /// </summary>
    [JsonProperty("Tolerance")]
    public double Tolerance
    {
        get { return this.tolerance; }
        set { this.tolerance = value; }
    }

    /// <summary>
    /// Not serialized; like the GG input record, this one also implements IUvInputParameterDTO.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
