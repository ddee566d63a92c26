/*
 * Versioned data-transfer shapes for user equations and UV adjustment data, serialized with
 * Newtonsoft.Json under fixed container ids and explicit property names. Each constructor copies
 * its arguments into properties and stamps a getter-only Version that is JsonIgnore'd, so the
 * version is set in memory but never written to JSON. The two UV coefficient types normalize
 * optional parts at construction time and record whether real data was supplied in Has* flags.
 * UvResultDataDTO_V1 holds one coefficient DTO per specular component, and its enum properties use
 * a converter that is given a fallback enum value.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using DradeVio.Welrevel.Libs.Core.QC;
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// The same container id is used by UserEquationDTO_V3, so the id alone does not tell the two
    /// shapes apart.
    /// </summary>
    [JsonObject("UserEquation")]
    public class UserEquationDTO_V2 : IUserEquationDTO, IWelrevelSerializable
    {
#pragma warning disable CS8618
        /// <summary>
        /// There are no null checks, so null dictionaries or strings are stored as given. Json.NET
        /// can build this type only through this constructor. Properties whose names match no
        /// parameter, such as GroupTraitList, are filled through their public setters after
        /// construction.
        /// </summary>
        public UserEquationDTO_V2(Guid id, string equation, string name, string comment, bool isLocked, Dictionary<string, IListItemDTO> listItemList, Dictionary<string, IGroupTraitDTO> grouptTraitList, Dictionary<string, Guid> illuminantList, bool usedInDocument)
#pragma warning restore
        {


            ID = id;
            Equation = equation;
            Name = name;
            Comment = comment;
            IsLocked = isLocked;
            ListItemList = listItemList;
            GroupTraitList = grouptTraitList;
            UsedUserIlluminantList = illuminantList;
            IsUsedInDocument = usedInDocument;
            // Version has no setter and is not serialized, so every instance reports 2, including
            // one read back from JSON.
            Version = 2;
        }

        [JsonProperty(nameof(ID))]
        public Guid ID { get; set; }
        [JsonProperty(nameof(Equation))]
        public string Equation { get; set; }
        [JsonProperty(nameof(Name))]
        public string Name { get; set; }
        [JsonProperty(nameof(Comment))]
        public string Comment { get; set; }
        [JsonProperty(nameof(IsLocked))]
        public bool IsLocked { get; set; }
        [JsonProperty(nameof(ListItemList))]
        public Dictionary<string, IListItemDTO> ListItemList { get; set; }
        [JsonProperty(nameof(GroupTraitList))]
        public Dictionary<string, IGroupTraitDTO> GroupTraitList { get; set; }
        [JsonProperty(nameof(UsedUserIlluminantList))]
        public Dictionary<string, Guid> UsedUserIlluminantList { get; set; }
        [JsonProperty(nameof(IsUsedInDocument))]
        public bool IsUsedInDocument { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }

    [JsonObject("UserEquation")]
    public class UserEquationDTO_V3 : IUserEquationDTO, IWelrevelSerializable
    {
#pragma warning disable CS8618
        /// <summary>
        /// Compared with V2, the list-item and group-trait dictionaries are replaced by a single
        /// ColorValueList of IListItemContentDTO values. The other fields keep the same JSON names.
        /// </summary>
        public UserEquationDTO_V3(Guid id, string equation, string name, string comment, bool isLocked, Dictionary<string, IListItemContentDTO> colorValueList, Dictionary<string, Guid> illuminantList, bool usedInDocument)
#pragma warning restore
        {
            ID = id;
            Equation = equation;
            Name = name;
            Comment = comment;
            IsLocked = isLocked;
            UsedUserIlluminantList = illuminantList;
            ColorValueList = colorValueList;
            IsUsedInDocument = usedInDocument;
            // Fixed at 3 for the same reason V2 fixes 2: the value comes from the type, not from
            // the JSON.
            Version = 3;
        }

        [JsonProperty(nameof(ID))]
        public Guid ID { get; set; }
        [JsonProperty(nameof(Equation))]
        public string Equation { get; set; }
        [JsonProperty(nameof(Name))]
        public string Name { get; set; }
        [JsonProperty(nameof(Comment))]
        public string Comment { get; set; }
        [JsonProperty(nameof(IsLocked))]
        public bool IsLocked { get; set; }
        [JsonProperty(nameof(ColorValueList))]
        public Dictionary<string, IListItemContentDTO> ColorValueList { get; set; }
        [JsonProperty(nameof(UsedUserIlluminantList))]
        public Dictionary<string, Guid> UsedUserIlluminantList { get; set; }
        [JsonProperty(nameof(IsUsedInDocument))]
        public bool IsUsedInDocument { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }

    [JsonObject("UvAdjustCoefData")]
    public class UvAdjustCoefDataDTO_V1 : IUvAdjustCoefDataDTO, IWelrevelSerializable
    {
#pragma warning disable CS8618
        /// <summary>
        /// The GG parameter is normalized by SetGGparameter before Version is stamped, so
        /// GGParameter is never left unassigned by this constructor.
        /// </summary>
        public UvAdjustCoefDataDTO_V1(ISpectrumDTO coef, ISpectrumDTO corr, IGGOutputParameterDTO ggparam)
#pragma warning restore
        {
            UvCoefficient = coef;
            UvCorrection = corr;

            SetGGparameter(ggparam);

            Version = 1;
        }

        [JsonProperty(nameof(UvCoefficient))]
        public ISpectrumDTO UvCoefficient { get; set; }
        [JsonProperty(nameof(UvCorrection))]
        public ISpectrumDTO UvCorrection { get; set; }
        [JsonProperty(nameof(GGParameter))]
        public IGGOutputParameterDTO GGParameter { get; set; }
        /// <summary>
        /// This flag is serialized next to GGParameter so a reader can tell a real parameter set
        /// from the placeholder that SetGGparameter substitutes.
        /// </summary>
        [JsonProperty(nameof(HasGGParam))]
        public bool HasGGParam { get; set; }
        [JsonIgnore]
        public int Version { get; }

        private void SetGGparameter(IGGOutputParameterDTO dto)
        {
            // The pattern test succeeds only for a GGOutputParameterDTO or a subclass of it. A
            // null argument or any other IGGOutputParameterDTO implementation falls to the else
            // branch.
            if (dto is GGOutputParameterDTO gg)
            {
                HasGGParam = true;
                GGParameter = dto;
            }
            else
            {
                // A null-object DTO replaces the missing or foreign value, so GGParameter always
                // holds an object and the flag carries the real or placeholder distinction.
                var nullgg = new NullGGOutputParameter();
                HasGGParam = false;
                GGParameter = nullgg.ToIGGOutputParameterDTO();
            }
        }
    }

    [JsonObject("UvAdjustCoefData")]
    public class UvAdjustCoefDataDTO_V2 : IUvAdjustCoefDataDTO, IWelrevelSerializable
    {
#pragma warning disable CS8618
        /// <summary>
        /// Extends V1 with UV filter data. The GG parameter is normalized exactly as in V1, and the
        /// filter data is then classified by SetUvFilterData.
        /// </summary>
        public UvAdjustCoefDataDTO_V2(ISpectrumDTO coef, ISpectrumDTO corr, IGGOutputParameterDTO ggparam, IUvFilterDataDTO uvFilterData)
#pragma warning restore
        {
            UvCoefficient = coef;
            UvCorrection = corr;

            SetGGparameter(ggparam);
            // The filter data is classified after the GG parameter, but the two setters touch
            // disjoint properties, so their order does not affect the result.
            SetUvFilterData(uvFilterData);
            Version = 2;
        }

        [JsonProperty(nameof(UvCoefficient))]
        public ISpectrumDTO UvCoefficient { get; set; }
        [JsonProperty(nameof(UvCorrection))]
        public ISpectrumDTO UvCorrection { get; set; }
        [JsonProperty(nameof(GGParameter))]
        public IGGOutputParameterDTO GGParameter { get; set; }
        [JsonProperty(nameof(HasGGParam))]
        public bool HasGGParam { get; set; }
        [JsonProperty(nameof(UvFilterData))]
        public IUvFilterDataDTO UvFilterData { get; set; }
        [JsonProperty(nameof(HasUvFilterData))]
        public bool HasUvFilterData { get; set; }
        [JsonIgnore]
        public int Version { get; }

        private void SetGGparameter(IGGOutputParameterDTO dto)
        {
            // Same rule as in V1: only a GGOutputParameterDTO counts as real, and anything else
            // becomes the null-object placeholder with HasGGParam false.
            if (dto is GGOutputParameterDTO gg)
            {
                HasGGParam = true;
                GGParameter = dto;
            }
            else
            {
                var nullgg = new NullGGOutputParameter();
                HasGGParam = false;
                GGParameter = nullgg.ToIGGOutputParameterDTO();
            }
        }

        private void SetUvFilterData(IUvFilterDataDTO dto)
        {
            // Unlike the GG case, no substitution happens here. The argument is stored unchanged,
            // and the flag is false only when the object implements the INullUvFilterDataDTO
            // marker.
            HasUvFilterData = !(dto is INullUvFilterDataDTO);
            UvFilterData = dto;
        }
    }

    [JsonObject("UvFilterData")]
    public class UvFilterDataDTO_V1 : IUvFilterDataDTO, IWelrevelSerializable
    {
#pragma warning disable CS8618
        /// <summary>
        /// The five measurements are stored without range checks. Position is an integer, while
        /// Index and Difference are doubles.
        /// </summary>
        public UvFilterDataDTO_V1(double inputParameterValue, double inputParameterTolerance, int position, double index, double difference)
#pragma warning restore
        {
            InputParameterValue = inputParameterValue;
            InputParameterTolerance = inputParameterTolerance;
            Position = position;
            Index = index;
            Difference = difference;

            Version = 1;
        }

        [JsonProperty(nameof(InputParameterValue))]
        public double InputParameterValue { get; set; }
        [JsonProperty(nameof(InputParameterTolerance))]
        public double InputParameterTolerance { get; set; }
        [JsonProperty(nameof(Position))]
        public int Position { get; set; }
        [JsonProperty(nameof(Index))]
        public double Index { get; set; }
        [JsonProperty(nameof(Difference))]
        public double Difference { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }

    [JsonObject("UvResultData")]
    public class UvResultDataDTO_V1 : IUvResultDataDTO, IWelrevelSerializable
    {
#pragma warning disable CS8618
        /// <summary>
        /// Arguments are assigned in a different order from the parameter list. No property depends
        /// on another, so the order has no effect.
        /// </summary>
        public UvResultDataDTO_V1(Guid resultid, Guid standardid, UvMeasAreaEnum meas, UvSpecularComponentEnum specular, UVAdjustCondtionEnum condition, UvAdjustModeEnum mode, DateTime? registeredDate, ISensorSerialDTO sensorSerial, Dictionary<SpecularComponentEnum, IUvAdjustCoefDataDTO> paramlist, bool isEnableStandardID, bool isEnableSensorSerial)
#pragma warning restore
        {
            ResultID = resultid;
            UsedStandardID = standardid;
            UvAdjustMode = mode;
            UvAdjustCondition = condition;
            UvSpecularComponent = specular;
            MeasArea = meas;
            RegisteredDate = registeredDate;
            AdjustSensorSerial = sensorSerial;
            UvAdjustResultParameter = paramlist;
            IsEnableStandardID = isEnableStandardID;
            IsEnableSensorSerial = isEnableSensorSerial;
            Version = 1;
        }

        [JsonProperty(nameof(ResultID))]
        public Guid ResultID { get; set; }
        [JsonProperty(nameof(UsedStandardID))]
        public Guid UsedStandardID { get; set; }
        /// <summary>
        /// The converter receives Mode_None as an argument. The other three enum properties below
        /// follow the same pattern, each with its own None-style member.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvAdjustModeEnum.Mode_None)]
        [JsonProperty(nameof(UvAdjustMode))]
        public UvAdjustModeEnum UvAdjustMode { set; get; }
        /// <summary>
        /// Nullable, so a result can be stored with no registration date.
        /// </summary>
        [JsonProperty(nameof(RegisteredDate))]
        public DateTime? RegisteredDate { get; set; }
        [JsonProperty(nameof(AdjustSensorSerial))]
        public ISensorSerialDTO AdjustSensorSerial { set; get; }
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvMeasAreaEnum.Uv_NONE)]
        [JsonProperty(nameof(MeasArea))]
        public UvMeasAreaEnum MeasArea { set; get; }
        [JsonConverter(typeof(StringEnumConverterWithDefault), UVAdjustCondtionEnum.UVCond_None)]
        [JsonProperty(nameof(UvAdjustCondition))]
        public UVAdjustCondtionEnum UvAdjustCondition { set; get; }
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvSpecularComponentEnum.UV_None)]
        [JsonProperty(nameof(UvSpecularComponent))]
        public UvSpecularComponentEnum UvSpecularComponent { set; get; }
        /// <summary>
        /// One coefficient entry per SpecularComponentEnum value. Json.NET writes the enum keys as
        /// their names in the JSON object.
        /// </summary>
        [JsonProperty(nameof(UvAdjustResultParameter))]
        public Dictionary<SpecularComponentEnum, IUvAdjustCoefDataDTO> UvAdjustResultParameter { set; get; }
        /// <summary>
        /// The constructor sets these flags independently of UsedStandardID and AdjustSensorSerial.
        /// Nothing here ties a flag to whether its value is populated.
        /// </summary>
        [JsonProperty(nameof(IsEnableStandardID))]
        public bool IsEnableStandardID { get; set; }
        [JsonProperty(nameof(IsEnableSensorSerial))]
        public bool IsEnableSensorSerial { get; set; }
        [JsonIgnore]
        public int Version { get; }
    }

}
