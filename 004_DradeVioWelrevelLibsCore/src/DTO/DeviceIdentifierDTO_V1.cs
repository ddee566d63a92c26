namespace DradeVio.Welrevel.Libs.Core.DTO;

using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

/// <summary>
/// デバイスの識別情報について定義する
/// </summary>
[JsonObject("DeviceIdentifier")]
public class DeviceIdentifierDTO_V1 : IDeviceIdentifilerDTO, IWelrevelSerializable
{
    /// <summary>
    /// 機種情報
    /// </summary>
    private IDeviceModelDTO deviceModel;

    /// <summary>
    /// デバイスシリアル
    /// </summary>
    private IDeviceSerialDTO deviceSerial;

    /// <summary>
    /// バージョン情報
    /// </summary>
    private readonly int version;

    /// <summary>
    /// Initializes a new instance of the <see cref="DeviceIdentifierDTO_V1"/> class.
    /// </summary>
    /// <param name="model"> 機種情報 </param>
    /// <param name="serial"> デバイスシリアル </param>
    public DeviceIdentifierDTO_V1(IDeviceModelDTO model, IDeviceSerialDTO serial)
    {
        // Both references are stored as given, with no null check, so a caller may build an
        // identifier with either part missing.
        this.DeviceModel = model;
        this.DeviceSerial = serial;

        // The version is fixed at 1 here and is never written to JSON, so it describes this
        // class's layout rather than anything read from a file.
        this.version = 1;
    }

    /// <summary>
    /// 機種情報
    /// </summary>
    [JsonProperty("DeviceModel")]
    public IDeviceModelDTO DeviceModel
    {
        get { return this.deviceModel; }
        set { this.deviceModel = value; }
    }

    /// <summary>
    /// Serialized under the same name as the property; renaming the property leaves stored files
    /// readable only while this attribute keeps the old name.
    /// </summary>
    [JsonProperty("DeviceSerial")]
    public IDeviceSerialDTO DeviceSerial
    {
        get { return this.deviceSerial; }
        set { this.deviceSerial = value; }
    }

    /// <summary>
    /// バージョン情報
    /// </summary>
    [JsonIgnore]
    public int Version
    {
        get { return this.version; }
    }
}
