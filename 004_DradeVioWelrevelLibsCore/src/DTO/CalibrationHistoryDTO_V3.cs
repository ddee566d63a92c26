/*
 * Holds one calibration record in its version 3 form: the same fields, JSON names and types as
 * version 2, plus the temperature and humidity of the calibration environment, both kept as
 * strings. Its full constructor takes the calibrated date as nullable, so unlike version 2 a
 * record can be built without one. Both versions use the JsonObject name CalibrationHistory, and
 * Version is ignored by the serializer, so the JSON carries no version marker; only the C# type
 * and this property tell the versions apart.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("CalibrationHistory")]
    public class CalibrationHistoryDTO_V3 : ICalibrationHistoryDTO
    {
        [JsonProperty("Id")]
        public Guid Id { get; set; }
        [JsonProperty("InstrumentName")]
        public string InstrumentName { get; set; }
        [JsonProperty("SerialNumber")]
        public string SerialNumber { get; set; }
        [JsonProperty("MeasurementMode")]
        public int MeasurementMode { get; set; }
        [JsonProperty("MeasurementType")]
        public int MeasurementType { get; set; }
        [JsonProperty("MeasurementArea")]
        public int MeasurementArea { get; set; }
        [JsonProperty("SpecularComponent")]
        public int SpecularComponent { get; set; }
        [JsonProperty("UvCondition")]
        public int UvCondition { get; set; }
        [JsonProperty("CalibrationType")]
        public int CalibrationType { get; set; }
        [JsonProperty("CalibratedDate")]
        public DateTimeOffset? CalibratedDate { get; set; }
        [JsonProperty("CreateDate")]
        public DateTimeOffset CreateDate { get; set; }
        [JsonProperty("UpdateDate")]
        public DateTimeOffset UpdateDate { get; set; }
        [JsonProperty("IsAvailable")]
        public bool IsAvailable { get; set; }
        [JsonProperty("User")]
        public IUserNameDTO User { get; set; }
        /// <summary>
        /// Kept as text rather than a number, so no unit or numeric range is checked here; any
        /// string given is written out as a string.
        /// </summary>
        [JsonProperty("CalibEnvironmentTemperature")]
        public string CalibEnvironmentTemperature { get; set; }
        [JsonProperty("CalibEnvironmentHumidity")]
        public string CalibEnvironmentHumidity { get; set; }

        /// <summary>
        /// Newtonsoft.Json creates the object through this, then sets each property from its
        /// matching key; keys absent from the JSON leave defaults, such as null for the two
        /// environment strings.
        /// </summary>
        public CalibrationHistoryDTO_V3()
        {
        }
        public CalibrationHistoryDTO_V3(Guid id, string instName, string serialNum, int measMode, int measType, int measArea, int specComponent, int uvCondition,
            int calibrationType, DateTimeOffset? calibrationDate, DateTimeOffset createDate, DateTimeOffset updateDate, IUserNameDTO user,
            bool isAvailable, string calibEnvironmentTemperature, string calibEnvironmentHumidity)
        {

            Id = id;
            InstrumentName = instName;
            SerialNumber = serialNum;
            MeasurementMode = measMode;
            MeasurementType = measType;
            MeasurementArea = measArea;
            SpecularComponent = specComponent;
            UvCondition = uvCondition;
            CalibrationType = calibrationType;
            CalibratedDate = calibrationDate;
            CreateDate = createDate;
            UpdateDate = updateDate;
            User = user;
            IsAvailable = isAvailable;
            CalibEnvironmentTemperature = calibEnvironmentTemperature;
            CalibEnvironmentHumidity = calibEnvironmentHumidity;
        }

        /// <summary>
        /// Fixed at 3 and marked JsonIgnore, so it is neither written to nor read from JSON.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 3; }
        }
    }
}
