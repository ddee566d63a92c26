namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

/// <summary>
/// 測定機器リスト
/// </summary>
[JsonObject("InstrumentCollection")]
public class InstrumentCollectionDTO_V1 : IInstrumentCollectionDTO, IWelrevelSerializable
{
    /// <summary>
    /// 測定機器リスト
    /// </summary>
    private List<IInstrumentItemDTO> items;

    /// <summary>
    /// バージョン
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="InstrumentCollectionDTO_V1"/> class.
    /// </summary>
    /// <param name="items"> 測定機器リスト </param>
    public InstrumentCollectionDTO_V1(List<IInstrumentItemDTO> items)
    {
        // The list is held by reference and may be null or empty. Duplicate instrument items are
        // not filtered out.
        this.Items = items;

        this.version = 1;
    }

    /// <summary>
    /// 測定機器リスト
    /// </summary>
    [JsonProperty("Items")]
    public List<IInstrumentItemDTO> Items
    {
        get { return this.items; }
        set { this.items = value; }
    }

    /// <summary>
    /// Not serialized; the JSON object name is "InstrumentCollection" even though the file is named
    /// InstrumentList.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
