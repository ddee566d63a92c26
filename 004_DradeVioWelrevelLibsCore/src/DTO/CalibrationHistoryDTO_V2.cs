/*
 * Holds one calibration record in its version 2 form for JSON through Newtonsoft.Json: instrument
 * identity, measurement settings kept as plain ints, dates, an availability flag and the user.
 * Each serialized member has an explicit JsonProperty name, so renaming a C# property leaves its
 * JSON key unchanged. Version is ignored by the serializer, so the version number exists only in
 * code. Version 3 repeats this form under the same JsonObject name and adds two environment
 * fields.
 */
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("CalibrationHistory")]
    public class CalibrationHistoryDTO_V2 : ICalibrationHistoryDTO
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
        /// <summary>
        /// Nullable in the type, but the full constructor takes a non-nullable date, so a record
        /// built through it always has one; only deserialization or the setter can leave it null.
        /// </summary>
        [JsonProperty("CalibratedDate")]
        public DateTimeOffset? CalibratedDate { get; set; }
        [JsonProperty("CreateDate")]
        public DateTimeOffset CreateDate { get; set; }
        [JsonProperty("UpdateDate")]
        public DateTimeOffset UpdateDate { get; set; }
        [JsonProperty("IsAvailable")]
        public bool IsAvailable { get; set; }
        /// <summary>
        /// Declared as an interface, so Newtonsoft.Json cannot instantiate it from JSON on its own;
        /// reading it back needs type information or a converter beyond these attributes.
        /// </summary>
        [JsonProperty("User")]
        public IUserNameDTO User { get; set; }

        /// <summary>
        /// Newtonsoft.Json uses this to create the object when reading, then sets each property
        /// from its matching key.
        /// </summary>
        public CalibrationHistoryDTO_V2()
        {
        }
        public CalibrationHistoryDTO_V2(Guid id, string instName, string serialNum, int measMode, int measType, int measArea, int specComponent, int uvCondition,
            int calibrationType, DateTimeOffset calibrationDate, DateTimeOffset createDate, DateTimeOffset updateDate, IUserNameDTO user, bool isAvailable)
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
        }

        /// <summary>
        /// Fixed at 2 and never written to JSON.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get { return 2; }
        }
    }
}
