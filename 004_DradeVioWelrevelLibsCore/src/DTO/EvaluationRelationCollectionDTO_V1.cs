namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

/// <summary>
/// 評価リレーションのDTO
/// </summary>
[JsonObject("EvaluationRelationCollection")]
public class EvaluationRelationCollectionDTO_V1 : IEvaluationRelationCollectionDTO, IWelrevelSerializable
{
    /// <summary>
    /// Written to JSON as "TargetSampleRelation" (singular) through the property below; the
    /// property name itself is not the JSON name.
    /// </summary>
    private List<ITargetSampleRelationDTO> targetSampleRelations;

    /// <summary>
    /// バージョン情報
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="EvaluationRelationCollectionDTO_V1"/> class.
    /// </summary>
    /// <param name="targetSampleRelations"> ターゲットの測定データ情報 </param>
    public EvaluationRelationCollectionDTO_V1(List<ITargetSampleRelationDTO> targetSampleRelations)
    {
        // The list is kept by reference, so later changes the caller makes to it are seen by this
        // object. A null list is accepted and serialized as null.
        this.TargetSampleRelations = targetSampleRelations;
        this.version = 1;
    }

    /// <summary>
    /// ターゲットの測定データ情報
    /// </summary>
    [JsonProperty("TargetSampleRelation")]
    public List<ITargetSampleRelationDTO> TargetSampleRelations
    {
        get
        {
            return this.targetSampleRelations;
        }

        set
        {
            this.targetSampleRelations = value;
        }
    }

    /// <summary>
    /// Excluded from JSON; a reader relies on the class type, not a stored field, to know the
    /// layout version.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
