/*
 * Records, for one measuring device, a day count and the last setting date, serialized under the
 * object name WaveLengthCorrectionSetting. The class is internal, so only its own assembly can
 * create it directly. The constructor assigns the three values and fixes the read-only Version at
 * 1.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    /// <summary>
    /// DTO V1
    /// </summary>
    [JsonObject("WaveLengthCorrectionSetting")]
    internal class WaveLengthCorrectionInfoDTO_V1 : IWaveLengthCorrectionInfoDTO
    {
        private IDeviceIdentifilerDTO _device;
        /// <summary>
        /// No range is enforced, so zero or negative day counts are stored as given.
        /// </summary>
        private int _days;
        /// <summary>
        /// DateTime carries no offset, so the Kind of the value passed in decides whether Json.NET
        /// writes it as UTC, local or unspecified.
        /// </summary>
        private DateTime _date;
        private readonly int _version;

        public WaveLengthCorrectionInfoDTO_V1(IDeviceIdentifilerDTO device, int days, DateTime date)
        {
            DeviceInfo = device;
            ReInvokeDays = days;
            LastSettingDate = date; 
            this._version = 1;
        }

        /// <summary>
        /// 測定器情報 を取得 / 設定します。
        /// </summary>
        [JsonProperty("DeviceInfo")]
        public IDeviceIdentifilerDTO DeviceInfo
        {
            get { return _device; }
            set { _device = value; }
        }
        /// <summary>
        /// 経過日数 を取得 / 設定します。
        /// </summary>
        [JsonProperty("ReInvokeDays")]
        public int ReInvokeDays
        {
            get { return _days; }
            set { _days = value; }
        }
        /// <summary>
        /// 最終校正日 を取得 / 設定します。
        /// </summary>
        [JsonProperty("LastSettingDate")]
        public DateTime LastSettingDate
        {
            get { return _date; }
            set { _date = value; }
        }
        /// <summary>
        /// (実装クラスへのキャスト回避用シリアライズはしない)バージョン情報。V1実装クラスでは固定値1。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return _version; }
        }
    }
}
