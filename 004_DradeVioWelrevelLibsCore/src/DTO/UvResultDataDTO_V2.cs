/*
 * Holds one UV adjustment result as a Json.NET-serializable object whose serialize version is 2.
 * The constructor copies each argument into a public property. JsonProperty attributes fix the
 * JSON key of each property. Each enum property names StringEnumConverterWithDefault and passes
 * its enum's None member as the converter argument. The Version number is excluded from the JSON.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using DradeVio.Welrevel.Libs.Core.Property.DTO;
using DradeVio.Welrevel.Libs.Core.UV;
using DradeVio.Welrevel.Libs.Core.Property;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    #region Version.1.7.0.5802
    [JsonObject("UvResultData")]
    public class UvResultDataDTO_V2 : IUvResultDataDTO, IWelrevelSerializable
    {
        #region Welrevel serialize version

        /// <summary>
        /// Welrevel serialize version
        /// </summary>
        private readonly int version = 2;

        /// <summary>
        /// JsonIgnore keeps Version out of the JSON, so it always reads 2 from the readonly field
        /// and never comes from stored data.
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            get
            {
                return version;
            }
        }
        #endregion //Welrevel serialize version

        /// <summary>
        /// This is the only constructor and it takes parameters, so Json.NET calls it when
        /// deserializing. Json.NET matches parameters to JSON keys by name, ignoring case: resultid
        /// matches ResultID. A parameter with no matching key, such as standardid for
        /// UsedStandardID, gets its type's default value. The public setter then assigns that
        /// property from the JSON.
        /// </summary>
        public UvResultDataDTO_V2(Guid resultid,
                                Guid standardid,
                                UvMeasAreaEnum meas,
                                UvSpecularComponentEnum specular,
                                UVAdjustCondtionEnum condition,
                                UvAdjustModeEnum mode,
                                DateTime? registeredDate,
                                IDeviceSerialDTO sensorSerial,
                                Dictionary<SpecularComponentEnum, IUvAdjustCoefDataDTO> paramlist,
                                bool isEnableStandardID, bool isEnableSensorSerial)
        {
            ResultID = resultid;
            // The constructor stores the Guid as given, so Guid.Empty is accepted;
            // IsEnableStandardID is the separate flag for whether a reflector was recorded.
            UsedStandardID = standardid;
            UvAdjustMode = mode;
            UvAdjustCondition = condition;
            UvSpecularComponent = specular;
            MeasArea = meas;
            // Null is allowed here because RegisteredDate is nullable.
            RegisteredDate = registeredDate;
            // The constructor does not check that this value agrees with isEnableSensorSerial; the
            // two are stored independently.
            AdjustSensorSerial = sensorSerial;
            // The dictionary reference is stored as given rather than copied, so later changes the
            // caller makes to it show through this object.
            UvAdjustResultParameter = paramlist;
            IsEnableStandardID = isEnableStandardID;
            // Both flags are plain booleans written straight from the arguments, with no check
            // against the ID or serial values.
            IsEnableSensorSerial = isEnableSensorSerial;
        }


        /// <summary>
        /// UV調整値ID
        /// </summary>
        [JsonProperty("ResultID")]
        public Guid ResultID { get; set; }

        /// <summary>
        /// UV調整値で使用した標準反射板ID
        /// </summary>
        [JsonProperty("UsedStandardID")]
        public Guid UsedStandardID { get; set; }

        /// <summary>
        /// UV調整モード
        /// </summary>
        [JsonProperty("UvAdjustMode")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvAdjustModeEnum.Mode_None)]
        public UvAdjustModeEnum UvAdjustMode { get; set; }

        /// <summary>
        /// 調整日時
        /// </summary>
        [JsonProperty("RegisteredDate")]
        public DateTime? RegisteredDate { get; set; }

        /// <summary>
        /// 調整時使用したセンサーのシリアル番号
        /// </summary>
        [JsonProperty("AdjustSensorSerial")]
        public IDeviceSerialDTO AdjustSensorSerial { get; set; }

        /// <summary>
        /// 調整測定口径
        /// </summary>
        [JsonProperty("MeasArea")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvMeasAreaEnum.Uv_NONE)]
        public UvMeasAreaEnum MeasArea { get; set; }

        /// <summary>
        /// 設定されたルールタイプ
        /// </summary>
        [JsonProperty("UvAdjustCondition")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), UVAdjustCondtionEnum.UVCond_None)]
        public UVAdjustCondtionEnum UvAdjustCondition { get; set; }

        /// <summary>
        /// 光源
        /// </summary>
        [JsonProperty("UvSpecularComponent")]
        [JsonConverter(typeof(StringEnumConverterWithDefault), UvSpecularComponentEnum.UV_None)]
        public UvSpecularComponentEnum UvSpecularComponent { get; set; }

        /// <summary>
        /// UV調整計算に使用する入力パラメータ
        /// </summary>
        [JsonProperty("UvAdjustResultParameter")]
        public Dictionary<SpecularComponentEnum, IUvAdjustCoefDataDTO> UvAdjustResultParameter { get; set; }

        /// <summary>
        /// UV標準反射板から調整しているかどうか
        /// true: 調整した標準反射板の情報が記録されている、false: 調整した標準反射板の情報が記録されていない
        /// </summary>
        [JsonProperty("IsEnableStandardID")]
        public bool IsEnableStandardID { get; set; }

        /// <summary>
        /// 調整に使用したセンサーのシリアル番号
        /// true: 使用したセンサーの情報が記録されている、false: 使用したセンサーの情報が記録されていない
        /// </summary>
        [JsonProperty("IsEnableSensorSerial")]
        public bool IsEnableSensorSerial { get; set; }
    }
    #endregion //1.7.0.5802
}
