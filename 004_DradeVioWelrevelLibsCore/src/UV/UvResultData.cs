/*
 * Holds one stored UV adjustment result: identifiers, mode, condition, area, specular component,
 * registration time, sensor serial and a map of coefficient data keyed by specular component. The
 * only constructor takes a UvResultDataBuilder and copies its values into readonly fields. FromDTO
 * picks a reader by version, and both readers fill the builder and convert each map entry with
 * UvAdjustCoefData.FromDTO. ToDTO converts each entry back and writes version 2.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    /// <summary>
    /// UV調整結果格納データを表します
    /// </summary>
    public class UvResultData
    {
        #region プロパティ

        private readonly Guid resultID_;
        private readonly Guid usedStandardID_;
        private readonly UvAdjustModeEnum uvAdjustMode_;
        private readonly Nullable<DateTime> registeredDate_;
        private readonly DeviceSerial adjustSensorSerial_;
        private readonly UvMeasAreaEnum measArea_;
        private readonly UVAdjustCondtionEnum uvAdjustCondition_;
        private readonly UvSpecularComponentEnum uvSpecularComponent_;
        /// <summary>
        /// The field is readonly, but UvAdjustResultParameter exposes the dictionary itself, so
        /// callers can still add or remove entries.
        /// </summary>
        private readonly Dictionary<SpecularComponentEnum, UvAdjustCoefData> uvResultParameter_;
        /// <summary>
        /// These flags are copied from the builder. The DTO readers pass the standard ID and sensor
        /// serial to the builder only when the matching DTO flag is true.
        /// </summary>
        private readonly bool isEnableStandardID_;
        private readonly bool isEnableSensorSerial_;

        #endregion プロパティ

        public UvResultData(UvResultDataBuilder builder)
        {
            this.resultID_ = builder.ResultID_;
            this.usedStandardID_ = builder.UsedStandardID_;
            this.uvAdjustMode_ = builder.UvAdjustMode_;
            this.measArea_ = builder.MeasArea_;
            this.uvAdjustCondition_ = builder.UVAdjustCondition_;
            this.uvSpecularComponent_ = builder.UvSpecularComponent_;
            this.registeredDate_ = builder.RegisteredDate_;
            this.adjustSensorSerial_ = builder.SensorSerial_;
            this.uvResultParameter_ = builder.UvResultParameter_;
            this.isEnableStandardID_ = builder.IsEnableStandardID_;
            this.isEnableSensorSerial_ = builder.IsEnableSensorSerial_;
        }

        public Guid ResultID
        {
            get { return this.resultID_; }
        }

        public Guid UsedStandardID
        {
            get { return this.usedStandardID_; }
        }

        public UvAdjustModeEnum UvAdjustMode
        {
            get { return this.uvAdjustMode_; }
        }

        public Nullable<DateTime> RegisteredDate
        {
            get { return this.registeredDate_; }
        }

        public DeviceSerial AdjustSensorSerial
        {
            get { return this.adjustSensorSerial_; }
        }

        public UvMeasAreaEnum MeasArea
        {
            get { return this.measArea_; }
        }

        public UVAdjustCondtionEnum UvAdjustCondition
        {
            get { return this.uvAdjustCondition_; }
        }

        public UvSpecularComponentEnum UvSpecularComponent
        {
            get { return this.uvSpecularComponent_; }
        }

        public Dictionary<SpecularComponentEnum, UvAdjustCoefData> UvAdjustResultParameter
        {
            get { return this.uvResultParameter_; }
        }

        public bool IsEnableStandardID
        {
            get { return this.isEnableStandardID_; }
        }

        public bool IsEnableSensorSerial
        {
            get { return this.isEnableSensorSerial_; }
        }

        #region DTO
        public static UvResultData FromDTO(IUvResultDataDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException(Resources.UvErrorReadingFailure, "");
            }
            // Unknown versions throw NotImplementedException. Each reader also checks the concrete
            // DTO class and throws a conversion error on a mismatch.
            switch (dto.Version)
            {
                case 1:
                    return FromDTO_V1(dto);
                case 2:
                    return FromDTO_V2(dto);
                default:
                    throw new NotImplementedException();
            }
        }

        public static UvResultData FromDTO_V1(IUvResultDataDTO dto)
        {
            if (!(dto is UvResultDataDTO_V1 uvResultDto))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }

            var builder = new UvResultDataBuilder();

            // The builder methods return the builder, so this chain sets the six always-present
            // values before the optional ones.
            builder.ResultGuid(uvResultDto.ResultID)
                .RegisteredDate(uvResultDto.RegisteredDate)
                .UvAdjustMode(uvResultDto.UvAdjustMode)
                .UvSpecularComponent(uvResultDto.UvSpecularComponent)
                .UvAdjustCondition(uvResultDto.UvAdjustCondition)
                .MeasArea(uvResultDto.MeasArea);

            // Every entry is converted through UvAdjustCoefData.FromDTO. A null or unsupported
            // coefficient DTO therefore aborts the whole read with that method's exception.
            foreach (KeyValuePair<SpecularComponentEnum, IUvAdjustCoefDataDTO> dataDto in uvResultDto.UvAdjustResultParameter)
            {
                UvAdjustCoefData coefData = UvAdjustCoefData.FromDTO(dataDto.Value);
                builder.AddCoefData(dataDto.Key, coefData);
            }

            // Version 1 stores the serial as a SensorSerial, which is converted to the
            // DeviceSerial this class holds.
            if (uvResultDto.IsEnableSensorSerial)
            {
                SensorSerial serial = SensorSerial.FromDTO(uvResultDto.AdjustSensorSerial);
                builder.SensorSerial(serial.ConvertToDeviceSerial());
            }

            // When the flag is false, the DTO's UsedStandardID is not passed to the builder.
            if (uvResultDto.IsEnableStandardID)
            {
                builder.UsedStandardID(uvResultDto.UsedStandardID);
            }

            return builder.Build();
        }

        private static UvResultData FromDTO_V2(IUvResultDataDTO dto)
        {
            if (!(dto is UvResultDataDTO_V2 uvResultDto))
            {
                throw new InvalidReadDataApplicationException(Resources.MH0020DbConversionError, "");
            }

            var builder = new UvResultDataBuilder();

            builder.ResultGuid(uvResultDto.ResultID)
                .RegisteredDate(uvResultDto.RegisteredDate)
                .UvAdjustMode(uvResultDto.UvAdjustMode)
                .UvSpecularComponent(uvResultDto.UvSpecularComponent)
                .UvAdjustCondition(uvResultDto.UvAdjustCondition)
                .MeasArea(uvResultDto.MeasArea);

            foreach (KeyValuePair<SpecularComponentEnum, IUvAdjustCoefDataDTO> dataDto in uvResultDto.UvAdjustResultParameter)
            {
                UvAdjustCoefData coefData = UvAdjustCoefData.FromDTO(dataDto.Value);
                builder.AddCoefData(dataDto.Key, coefData);
            }

            // Version 2 already stores a DeviceSerial, so no conversion step is needed.
            if (uvResultDto.IsEnableSensorSerial)
            {
                DeviceSerial serial = DeviceSerial.FromDTO(uvResultDto.AdjustSensorSerial);
                builder.SensorSerial(serial);
            }

            if (uvResultDto.IsEnableStandardID)
            {
                builder.UsedStandardID(uvResultDto.UsedStandardID);
            }

            return builder.Build();
        }

        public IUvResultDataDTO ToDTO()
        {
            // Converting entry by entry builds a new map. Add cannot hit a duplicate key because
            // the source is itself a dictionary.
            var resultParameterDtos = new Dictionary<SpecularComponentEnum, IUvAdjustCoefDataDTO>();
            foreach (KeyValuePair<SpecularComponentEnum, UvAdjustCoefData> coefData in this.UvAdjustResultParameter)
            {
                resultParameterDtos.Add(coefData.Key, coefData.Value.ToDTO());
            }

            // Always writes version 2, so a result read from a version 1 DTO is saved in the
            // version 2 shape with its serial already converted to a DeviceSerial.
            // AdjustSensorSerial.ToDTO is called whatever IsEnableSensorSerial says.
            return new UvResultDataDTO_V2(this.ResultID, this.UsedStandardID, this.MeasArea, this.UvSpecularComponent, this.UvAdjustCondition, this.UvAdjustMode, this.RegisteredDate, this.AdjustSensorSerial.ToDTO(), resultParameterDtos, this.IsEnableStandardID, this.IsEnableSensorSerial);
        }
        #endregion DTO
    }
}
