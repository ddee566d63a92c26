/*
 * Serializable history of instrument calibrations: a container holding a list of entry DTOs, and
 * the entry DTO built from a CalibrationHistory object. The entry constructor copies each field
 * across and turns the identifier into a long. The parameterless entry constructor lets Json.NET
 * create an empty entry and fill its auto-properties from the JSON.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    [JsonObject("CalibrationHistories")]
    public class CalibrationHistoriesDTO_V1 : ICalibrationHistoriesDTO, IWelrevelSerializable
    {
        private List<ICalibrationHistoryDTO> _histories;

        /// <inheritdoc />
        public CalibrationHistoriesDTO_V1(List<ICalibrationHistoryDTO> histories)
        {
            // The list is stored by reference, not copied; with no parameterless constructor,
            // Json.NET has to supply histories from the JSON property of the same name.
            Histories = histories;
            Version = 1;
        }

        /// <inheritdoc />
        [JsonProperty("Histories")]
        public List<ICalibrationHistoryDTO> Histories
        {
            get => _histories;
            set => _histories = value;
        }

        [JsonIgnore]
        public int Version { get; }
    }

    [JsonObject("CalibrationHistory")]
    public class CalibrationHistoryDTO_V1 : ICalibrationHistoryDTO, IWelrevelSerializable
    {
        /// <inheritdoc />
        public CalibrationHistoryDTO_V1()
        {
        }

        public CalibrationHistoryDTO_V1(CalibrationHistory history)
        {
            // BitConverter reads the first eight bytes in the machine's byte order, so bytes past
            // the eighth do not affect Id, and an array shorter than eight bytes throws. A null
            // history fails here before any property is set.
            var id = history.Id.ToByteArray();
            Id = BitConverter.ToInt64(id, 0);
            InstrumentName = history.InstrumentName;
            SerialNumber = history.SerialNumber;
            MeasurementMode = history.MeasurementMode;
            MeasurementType = history.MeasurementType;
            MeasurementArea = history.MeasurementArea;
            SpecularComponent = history.SpecularComponent;
            UvCondition = history.UvCondition;
            CalibrationType = history.CalibrationType;

            // CalibratedDate is nullable and passes null through, while CreateDate and UpdateDate
            // always carry a value.
            CalibratedDate = history.CalibratedDate;
            CreateDate = history.CreateDate;
            UpdateDate = history.UpdateDate;
            IsAvailable = history.IsAvailable;
        }
        
        [JsonProperty("Id")]
        public long Id { get; set; }
        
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

        /// <summary>
        /// A constant expression rather than a stored value, so it reads 1 however the instance was
        /// built.
        /// </summary>
        [JsonIgnore]
        public int Version => 1;
    }
}
