/*
 * Carries a target sample for JSON exchange: it adds a tolerance set and a sample measurement
 * condition to the fields that SampleDTO_V1 holds. The parameterless constructor chains into the
 * full one. The full constructor forwards the shared fields to the base, fills the two extra
 * properties and sets Version to 1, which is kept out of the JSON.
 */
using System.Diagnostics.CodeAnalysis;
using System;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
namespace DradeVio.Welrevel.Libs.Core.DTO;
[JsonObject("Target")]
public class TargetDTO_V1 : SampleDTO_V1, ITargetDTO, IWelrevelSerializable
{
    [JsonProperty("ToleranceSet")]
    public IBankToleranceCollectionDTO ToleranceSet
    {
        get { return _toleranceSet; }
        set { _toleranceSet = value; }
    }

    private IBankToleranceCollectionDTO _toleranceSet;

    [JsonProperty("SampleMeasurementCondition")]
    public ISampleMeasurementConditionDTO SampleMeasurementCondition
    {
        get { return _sampleMeasurementCondition; }
        set { _sampleMeasurementCondition = value; }
    }

    private ISampleMeasurementConditionDTO _sampleMeasurementCondition;

    [JsonIgnore]
    public int Version => _version;
    private readonly int _version;

    /// <summary>
    /// Parameterless form for serializers and callers with no data yet. Each argument is its type's
    /// default, which is null for every interface and for the string, so all properties start null
    /// until something sets them.
    /// </summary>
    public TargetDTO_V1() : this(default(IDataGUIDDTO), default(ICreatedDateDTO), default(string), default(IDataHistoryCollectionDTO), default(IMeasuredDataDTO), default(IDataNameDTO), default(IDataTagCollectionDTO), default(IAdditionalInformationDTO), default(IBankToleranceCollectionDTO), default(ISampleMeasurementConditionDTO))
    {
    }

    /// <summary>
    /// The base receives a null visual judgement here, so a target built through this class starts
    /// without one. Version is set last, and because the parameterless constructor chains here, it
    /// reads 1 either way.
    /// </summary>
    public TargetDTO_V1(IDataGUIDDTO dataId, ICreatedDateDTO date, string user, IDataHistoryCollectionDTO history, IMeasuredDataDTO data, IDataNameDTO name, IDataTagCollectionDTO tags, IAdditionalInformationDTO additionalInformation, IBankToleranceCollectionDTO toleranceSet, ISampleMeasurementConditionDTO sampleMeasurementCondition) : base(dataId, date, user, history, data, name, tags, additionalInformation, default(IVisualJudgementDTO))
    {
        ToleranceSet = toleranceSet;
        SampleMeasurementCondition = sampleMeasurementCondition;
        _version = 1;
    }
}
