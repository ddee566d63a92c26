namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

/// <summary>
/// GGOutputParameterのDTO
/// </summary>
[JsonObject("GGOutputParameter")]
public class GGOutputParameterDTO_V1 : IGGOutputParameterDTO, IWelrevelSerializable, GGOutputParameterDTO
{
    /// <summary>
    /// Gets or sets D値
    /// </summary>
    private double dValue;

    /// <summary>
    /// Gets or sets P値
    /// </summary>
    private double pValue;

    /// <summary>
    /// Gets or sets Q値
    /// </summary>
    private double qValue;

    /// <summary>
    /// Gets or sets C値
    /// </summary>
    private double cValue;

    /// <summary>
    /// Gets or sets m値
    /// </summary>
    private double mValue;

    /// <summary>
    /// Gets or sets n値
    /// </summary>
    private double nValue;

    /// <summary>
    /// Gets or sets k値
    /// </summary>
    private double kValue;

    /// <summary>
    /// Gets or sets Φ値
    /// </summary>
    private double phiValue;

    /// <summary>
    /// Gets or sets BW値
    /// </summary>
    private double bwValue;

    /// <summary>
    /// Gets or sets dW/dS値
    /// </summary>
    private double dWdSValue;

    /// <summary>
    /// バージョン
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="GGOutputParameterDTO_V1"/> class.
    /// </summary>
    /// <param name="D">D値</param>
    /// <param name="P">P値</param>
    /// <param name="Q">Q値</param>
    /// <param name="C">C値</param>
    /// <param name="m">m値</param>
    /// <param name="n">n値</param>
    /// <param name="k">k値</param>
    /// <param name="Phi">Φ値</param>
    /// <param name="BW">BW値</param>
    /// <param name="dWdS">dW/dS値</param>
    public GGOutputParameterDTO_V1(double D, double P, double Q, double C, double m, double n, double k, double Phi, double BW, double dWdS)
    {
        // The constructor writes through the public properties. Each parameter has the same name
        // as its property, so this.D refers to the property and D alone to the argument.
        this.D = D;
        this.P = P;
        this.Q = Q;
        this.C = C;
        // The lowercase m, n and k properties keep their case in JSON ("m", "n", "k"). They must
        // stay distinct from any uppercase names that may be added later.
        this.m = m;
        this.n = n;
        this.k = k;
        this.Phi = Phi;
        this.BW = BW;
        // The JSON name is "dWdS"; the slash in the display name "dW/dS" is not part of the key.
        this.dWdS = dWdS;

        this.version = 1;
    }

    /// <summary>
    /// Gets or sets D値
    /// </summary>
    [JsonProperty("D")]
    public double D
    {
        get { return this.dValue; }
        set { this.dValue = value; }
    }

    /// <summary>
    /// Gets or sets P値
    /// </summary>
    [JsonProperty("P")]
    public double P
    {
        get { return this.pValue; }
        set { this.pValue = value; }
    }

    /// <summary>
    /// Gets or sets Q値
    /// </summary>
    [JsonProperty("Q")]
    public double Q
    {
        get { return this.qValue; }
        set { this.qValue = value; }
    }

    /// <summary>
    /// Gets or sets C値
    /// </summary>
    [JsonProperty("C")]
    public double C
    {
        get { return this.cValue; }
        set { this.cValue = value; }
    }

    /// <summary>
    /// Gets or sets m値
    /// </summary>
    [JsonProperty("m")]
    public double m
    {
        get { return this.mValue; }
        set { this.mValue = value; }
    }

    /// <summary>
    /// Gets or sets n値
    /// </summary>
    [JsonProperty("n")]
    public double n
    {
        get { return this.nValue; }
        set { this.nValue = value; }
    }

    /// <summary>
    /// Gets or sets k値
    /// </summary>
    [JsonProperty("k")]
    public double k
    {
        get { return this.kValue; }
        set { this.kValue = value; }
    }

    /// <summary>
    /// Gets or sets Φ値
    /// </summary>
    [JsonProperty("Phi")]
    public double Phi
    {
        get { return this.phiValue; }
        set { this.phiValue = value; }
    }

    /// <summary>
    /// Gets or sets BW値
    /// </summary>
    [JsonProperty("BW")]
    public double BW
    {
        get { return this.bwValue; }
        set { this.bwValue = value; }
    }

    /// <summary>
    /// Gets or sets dW/dS値
    /// </summary>
    [JsonProperty("dWdS")]
    public double dWdS
    {
        get { return this.dWdSValue; }
        set { this.dWdSValue = value; }
    }

    /// <summary>
    /// All ten values are plain doubles with no range checks, so NaN or infinity computed upstream
    /// is stored and serialized as is.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
