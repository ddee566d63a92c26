/*
 * Holds one standard UV data record: the adjust mode, condition, specular component, measurement
 * area, dates, name and comment, plus a table of input parameters keyed by specular component.
 * Instances come either from UvStandardDataBuilder through the internal constructor, or from a
 * stored DTO through FromDTO. FromDTO checks the version and the concrete V1 type, then rebuilds
 * the record through the builder. ToDTO goes the other way and always produces a V1 DTO. Apart
 * from Name and Comment, no value can change once the record is constructed.
 */
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Core;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    /// <summary>標準UVデータ情報です。</summary>
    public class UvStandardData
    {
        private readonly Guid _standardId;
        private readonly UvSpecularComponentEnum _uvSpecularComponent;
        private readonly UvAdjustModeEnum _uvAdjustMode;
        private readonly UVAdjustCondtionEnum _uvAdjustCondition;
        /// <summary>
        /// This field is assigned the builder's ParameterList_, which is the builder's own
        /// dictionary instance, so entries that builder adds later also appear here.
        /// </summary>
        private readonly Dictionary<Core.Property.SpecularComponentEnum, IUvInputParameter> _parameterList;
        private readonly UvMeasAreaEnum _measArea;
        private string _name;
        private readonly DateTime? _calibrationDate;
        private readonly DateTime? _registeredDate;
        private readonly DateTime? _expiredDate;
        private string _comment;

        internal UvStandardData(UvStandardDataBuilder builder)
        {
            _uvAdjustMode = builder.UvAdjustMode_;
            _uvAdjustCondition = builder.UvAdjustCondition_;
            _uvSpecularComponent = builder.UvSpecularComponent_;
            _standardId = builder.StandardId_;
            _measArea = builder.MeasArea_;
            _parameterList = builder.ParameterList_;
            Name = builder.Name_;
            _calibrationDate = builder.CalibrationDate_;
            _registeredDate = builder.RegisteredDate_;
            _expiredDate = builder.ExpiredDate_;
            Comment = builder.Comment_;
        }

        /// <summary>
        /// Leaves every field at its default value, including a null ParameterList and null dates.
        /// </summary>
        public UvStandardData()
        {
            // マッピング用デフォルトコンストラクタ
        }

        public Guid StandardID
        {
            get { return _standardId; }
        }
        public UvSpecularComponentEnum UvSpecularComponent
        {
            get { return _uvSpecularComponent; }
        }
        public UvAdjustModeEnum UvAdjustMode
        {
            get { return _uvAdjustMode; }
        }
        public UVAdjustCondtionEnum UvAdjustCondition
        {
            get { return _uvAdjustCondition; }
        }
        public Dictionary<Core.Property.SpecularComponentEnum, IUvInputParameter> ParameterList
        {
            get { return _parameterList; }
        }
        public UvMeasAreaEnum MeasArea
        {
            get { return _measArea; }
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }
        public DateTime? CalibrationDate
        {
            get { return _calibrationDate; }
        }
        public DateTime? RegisteredDate
        {
            get { return _registeredDate; }
        }
        public DateTime? ExpiredDate
        {
            get { return _expiredDate; }
        }
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }
        /// <summary>
        /// True when a calibration date exists. ToDTO passes this flag along with the date, so the
        /// V1 DTO records whether a date was set.
        /// </summary>
        public bool IsSetCalibrationDate
        {
            get { return CalibrationDate.HasValue; }
        }
        public bool IsSetExpiredDate
        {
            get { return ExpiredDate.HasValue; }
        }

        /// <summary>
        /// A null DTO throws InvalidReadDataApplicationException, and any version other than 1
        /// throws NotImplementedException.
        /// </summary>
        public static UvStandardData FromDTO(IUvStandardDTO dto)
        {
            if (dto == null)
            {
                throw new InvalidReadDataApplicationException("UvStandardDTO is null", "");
            }

            if (dto.Version == 1)
            {
                return FromDTO_V1(dto);
            }

            throw new NotImplementedException();            
        }

        private static UvStandardData FromDTO_V1(IUvStandardDTO dto)
        {
            // The as cast yields null when the DTO reports version 1 but is not a
            // UvStandardDataDTO_V1, and that case is reported the same way as a missing DTO.
            var v1 = dto as UvStandardDataDTO_V1;
            if (v1 == null)
            {
                throw new InvalidReadDataApplicationException("UvStandardData_V1 is null", "");
            }

            var builder = new UvStandardDataBuilder();
            // The StandardID and RegisteredDate setters on the builder are internal, so this
            // assembly can restore them. If the stored ID is Guid.Empty or the stored date is
            // null, Build replaces them with a new Guid and the current time.
            builder.StandardID(v1.StandardId)
                .UvSpecularComponent(v1.UvSpecularComponent)
                .UvAdjustMode(v1.UVAdjustMode)
                .UvAdjustCondition(v1.UvAdjustCondition)
                .RegisteredDate(v1.RegisteredDate)
                .Name(v1.Name)
                .MeasArea(v1.MeasArea)
                .Comment(v1.Comment);
            foreach (var data in v1.ParameterList)
            {
                // IUvInputParameterModelerFromDTO turns each stored parameter DTO back into its
                // model, which is then added under the same key.
                var model = IUvInputParameterModelerFromDTO.FromDTO(data.Value);
                builder.AddList(data.Key, model);
            }

            // Dates are copied only when the DTO's flags say they were set.
            if (v1.IsSetCalibrationDate)
            {
                builder.CalibrationDate(v1.CalibrationDate);
            }

            if (v1.IsSetExpiredDate)
            {
                builder.ExpiredDate(v1.ExpiredDate);
            }

            // Build applies the same required-field checks as for new data, so a stored record
            // with a None mode, condition or component, or with no parameters, fails them here.
            return builder.Build();
        }

        public IUvStandardDTO ToDTO()
        {
            // Mappingで未対応のものは変換しておく
            Dictionary<Core.Property.SpecularComponentEnum, IUvInputParameterDTO> newList = new Dictionary<Core.Property.SpecularComponentEnum, IUvInputParameterDTO>();
            // Each parameter converts itself through ToIUvParameterDTO into a new dictionary, and
            // ParameterList itself is left unchanged.
            foreach (var param in this.ParameterList)
            {
                newList.Add(param.Key, param.Value.ToIUvParameterDTO());
            }

            return new UvStandardDataDTO_V1(this.StandardID,
                                            this.UvSpecularComponent,
                                            this.UvAdjustMode,
                                            this.UvAdjustCondition,
                                            newList,
                                            this.MeasArea,
                                            this.Name,
                                            this.CalibrationDate,
                                            this.RegisteredDate,
                                            this.ExpiredDate,
                                            this.Comment,
                                            this.IsSetCalibrationDate,
                                            this.IsSetExpiredDate);
        }
    }
}
