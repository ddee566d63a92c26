namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;

/// <summary>
/// 測定機器画面の色表示設定
/// </summary>
[JsonObject("InstrumentScreenDisplaySettings")]
public class InstrumentScreenDisplaySettingsDTO_V1 : IInstrumentScreenDisplaySettingsDTO, IWelrevelSerializable
{
    /// <summary>
    /// True = 計測完了時に詳細画面の表示確認を行う、false = 行わない
    /// </summary>
    private bool isDispInstrumentScreen;

    /// <summary>
    /// Gets or sets 付属設定
    /// </summary>
    private InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum specularMode;

    /// <summary>
    /// Gets or sets 表示項目リスト
    /// </summary>
    private List<IListItemDTO> displayItem;

    /// <summary>
    /// Gets or sets ノーマル時表示設定
    /// </summary>
    private IInstrumentScreenDisplayColorRuleDTO judgementColorDefault;

    /// <summary>
    /// Gets or sets OK時表示設定
    /// </summary>
    private IInstrumentScreenDisplayColorRuleDTO judgementColorOK;

    /// <summary>
    /// Gets or sets NG時表示設定
    /// </summary>
    private IInstrumentScreenDisplayColorRuleDTO judgementColorNG;

    /// <summary>
    /// Gets or Sets WN時表示設定
    /// </summary>
    private IInstrumentScreenDisplayColorRuleDTO judgementColorWN;

    /// <summary>
    /// バージョン
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="InstrumentScreenDisplaySettingsDTO_V1"/> class.
    /// </summary>
    /// <param name="isDispInstrumentScreen"> 自動詳細表示有無</param>
    /// <param name="specularMode"> 付属設定 </param>
    /// <param name="displayItem"> 表示項目リスト </param>
    /// <param name="judgementColorDefault"> ノーマル時表示設定 </param>
    /// <param name="judgementColorOK"> OK時表示設定 </param>
    /// <param name="judgementColorNG"> NG時表示設定 </param>
    /// <param name="judgementColorWN"> WN時表示設定 </param>
    public InstrumentScreenDisplaySettingsDTO_V1(bool isDispInstrumentScreen, InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum specularMode, List<IListItemDTO> displayItem, IInstrumentScreenDisplayColorRuleDTO judgementColorDefault, IInstrumentScreenDisplayColorRuleDTO judgementColorOK, IInstrumentScreenDisplayColorRuleDTO judgementColorNG, IInstrumentScreenDisplayColorRuleDTO judgementColorWN)
    {
        // The four judgement color rules (normal, OK, NG, WN) are separate references, and null is
        // accepted for any of them.
        this.IsDispInstrumentScreen = isDispInstrumentScreen;
        this.SpecularMode = specularMode;
        // The display item list is stored by reference, so the caller and this object share it.
        this.DisplayItem = displayItem;
        this.JudgementColorDefault = judgementColorDefault;
        this.JudgementColorOK = judgementColorOK;
        this.JudgementColorNG = judgementColorNG;
        this.JudgementColorWN = judgementColorWN;
        this.version = 1;
    }

    /// <summary>
    /// True = 計測完了時に詳細画面の表示確認を行う、false = 行わない
    /// </summary>
    [JsonProperty("IsDetailConfirmation")]
    public bool IsDispInstrumentScreen
    {
        // The JSON key is "IsDetailConfirmation", not the property name. Renaming either side
        // without the other breaks reading of existing settings.
        get
        {
            return this.isDispInstrumentScreen;
        }

        set
        {
            this.isDispInstrumentScreen = value;
        }
    }

    /// <summary>
    /// Gets or sets 付属設定
    /// </summary>
    [JsonProperty("SpecularMode")]
    [JsonConverter(typeof(StringEnumConverterWithDefault), InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum.SCI)]
    public InstrumentScreenDisplaySettingsData.SpecularComponentModeEnum SpecularMode
    {
        // The converter writes the enum as a string and falls back to SCI when the stored value
        // cannot be read, so an unknown or missing mode loads as SCI rather than failing.
        get { return this.specularMode; }
        set { this.specularMode = value; }
    }

    /// <summary>
    /// Gets or sets 表示項目リスト
    /// </summary>
    [JsonProperty("DisplayItem")]
    public List<IListItemDTO> DisplayItem
    {
        get { return this.displayItem; }
        set { this.displayItem = value; }
    }

    /// <summary>
    /// Gets or sets ノーマル時表示設定
    /// </summary>
    [JsonProperty("JudgementColorDefault")]
    public IInstrumentScreenDisplayColorRuleDTO JudgementColorDefault
    {
        // This rule applies when the result is neither OK, NG nor WN; each judgement key maps to
        // its own property.
        get { return this.judgementColorDefault; }
        set { this.judgementColorDefault = value; }
    }

    /// <summary>
    /// Gets or sets OK時表示設定
    /// </summary>
    [JsonProperty("JudgementColorOK")]
    public IInstrumentScreenDisplayColorRuleDTO JudgementColorOK
    {
        get { return this.judgementColorOK; }
        set { this.judgementColorOK = value; }
    }

    /// <summary>
    /// Gets or sets NG時表示設定
    /// </summary>
    [JsonProperty("JudgementColorNG")]
    public IInstrumentScreenDisplayColorRuleDTO JudgementColorNG
    {
        get { return this.judgementColorNG; }
        set { this.judgementColorNG = value; }
    }

    /// <summary>
    /// Gets or Sets WN時表示設定
    /// </summary>
    [JsonProperty("JudgementColorWN")]
    public IInstrumentScreenDisplayColorRuleDTO JudgementColorWN
    {
        get { return this.judgementColorWN; }
        set { this.judgementColorWN = value; }
    }

    /// <summary>
    /// Not serialized; the version is fixed at 1 in the constructor.
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
