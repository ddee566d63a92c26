/*
 * Carries one device's annual calibration record (device identifier, a day count and the last
 * annual calibration date) as a JSON object behind IAnnualCalibrationInfoDTO. Version is fixed at
 * 1 by the class and excluded from JSON, so it reflects which concrete class was created, not
 * anything in the data.
 */
namespace DradeVio.Welrevel.Libs.Core.QC.DTO
{
    using System;
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    [JsonObject("AnnualCalibrationInfoDTO")]
    public class AnnualCalibrationInfoDTO_V1 : IAnnualCalibrationInfoDTO
    {
        /// <summary>
        /// Stores the arguments as given, with no checks; device may be null and date keeps
        /// whatever DateTimeKind it carries.
        /// </summary>
        public AnnualCalibrationInfoDTO_V1(
            IDeviceIdentifilerDTO device,
            int days,
            DateTime date)
        {
            this.DeviceInfo = device;
            this.ReInvokeDays = days;
            this.LastAnnualCalibrationDate = date;
        }

        #region プロパティ

        /// <summary>
        /// DeviceInfo
        /// </summary>
        [JsonProperty("DeviceInfo")]
        public IDeviceIdentifilerDTO DeviceInfo { get; set; }

        /// <summary>
        /// ReInvokeDays
        /// </summary>
        [JsonProperty("ReInvokeDays")]
        public int ReInvokeDays { get; set; }

        /// <summary>
        /// LastAnnualCalibrationDate
        /// </summary>
        [JsonProperty("LastAnnualCalibrationDate")]
        public DateTime LastAnnualCalibrationDate { get; set; }

        /// <summary>
        /// Version
        /// </summary>
        [JsonIgnore]
        public int Version { get; } = 1;

        #endregion
    }
}
