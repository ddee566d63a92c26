namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

/// <summary>
/// 評価リレーションのDTO
/// </summary>
[JsonObject("TargetSampleRelation")]
public class TargetSampleRelationDTO_V1 : ITargetSampleRelationDTO, IWelrevelSerializable
{
    /// <summary>
    /// ターゲットの判定条件のGUID情報
    /// </summary>
    private IDataGUIDDTO target;

    /// <summary>
    /// ターゲットの測定データ情報
    /// </summary>
    private List<IDataGUIDDTO> relationSamples;

    /// <summary>
    /// バージョン情報
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="TargetSampleRelationDTO_V1"/> class.
    /// </summary>
    /// <param name="target"> ターゲットの判定条件のGUID情報 </param>
    /// <param name="relationSamples"> ターゲットの測定データ情報 </param>
    public TargetSampleRelationDTO_V1(IDataGUIDDTO target, List<IDataGUIDDTO> relationSamples)
    {
        // Links one target's GUID to the GUIDs of its samples. The list is stored by reference,
        // and neither a null target nor an empty or duplicated sample list is rejected.
        this.Target = target;
        this.RelationSamples = relationSamples;

        this.version = 1;
    }

    /// <summary>
    /// ターゲットの判定条件のGUID情報
    /// </summary>
    [JsonProperty("Target")]
    public IDataGUIDDTO Target
    {
        get { return this.target; }
        set { this.target = value; }
    }

    /// <summary>
    /// ターゲットの測定データ情報
    /// </summary>
    [JsonProperty("RelationSamples")]
    public List<IDataGUIDDTO> RelationSamples
    {
        get { return this.relationSamples; }
        set { this.relationSamples = value; }
    }

    /// <summary>
    /// Not serialized; the constant 1 set in the constructor is the only value this can return.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
