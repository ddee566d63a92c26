/*
 * Describes one skin measurement for Newtonsoft.Json: an identifier, a checked flag, the measured
 * data, its name and comment objects, the measurement area, group traits and the sensor model
 * name. The constructor stores all eight values as passed, keeping objects by reference and
 * checking none of them. Each property has an explicit JSON key. MeasuredArea is written as its
 * enum member name, and Version is fixed at 1 outside the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using System;
    using DradeVio.Welrevel.Libs.Core.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Converters;

    /// <summary>
    /// スキンデータを表すクラスのDTO。
    /// </summary>
    [JsonObject("ISkinData")]
    public class SkinDataDTO_V1 : ISkinDataDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="id">ID。</param>
        /// <param name="isChecked">チェックマーク。</param>
        /// <param name="measuredData">計測データ。</param>
        /// <param name="name">名称。</param>
        /// <param name="comment">コメント。</param>
        /// <param name="measArea">計測エリア。</param>
        /// <param name="groupTrait">グループ情報の特性。</param>
        /// <param name="sensorName">センサー機種名称。</param>
        public SkinDataDTO_V1(
            Guid id,
            bool isChecked,
            IMeasuredDataDTO measuredData,
            IMeasuredDataNameDTO name,
            IMeasuredDataCommentDTO comment,
            SkinMeasurementAreaEnum measArea,
            IGroupTraitDTO groupTrait,
            string sensorName)
        {
            // Any Guid is accepted, including Guid.Empty; uniqueness is not checked here.
            Id = id;
            // Stored as given; no other field depends on it.
            IsChecked = isChecked;
            // The measuredData parameter fills SkinMeasuredData, whose JSON key is
            // SkinMeasuredData.
            SkinMeasuredData = measuredData;
            // The name parameter fills SkinDataName, holding the name wrapper object rather than a
            // string.
            SkinDataName = name;
            // The comment parameter fills SkinDataComment, again a wrapper object kept by
            // reference.
            SkinDataComment = comment;
            // StringEnumConverter writes MeasuredArea as a member name, so renaming a
            // SkinMeasurementAreaEnum member changes the saved text.
            MeasuredArea = measArea;
            // Group traits are kept by reference; null is stored as null.
            GroupTrait = groupTrait;
            // The sensor model name is a plain string, kept as passed.
            SensorName = sensorName;
        }

        #endregion

        /// <summary>
        /// ID。
        /// </summary>
        [JsonProperty("Id")]
        public Guid Id { get; set; }

        /// <summary>
        /// チェックマーク。
        /// </summary>
        [JsonProperty("IsChecked")]
        public bool IsChecked { get; set; }

        /// <summary>
        /// スキン測定データ。
        /// </summary>
        [JsonProperty("SkinMeasuredData")]
        public IMeasuredDataDTO SkinMeasuredData { get; set; }

        /// <summary>
        /// スキン測定データ名。
        /// </summary>
        [JsonProperty("SkinDataName")]
        public IMeasuredDataNameDTO SkinDataName { get; set; }

        /// <summary>
        /// スキン測定データコメント。
        /// </summary>
        [JsonProperty("SkinDataComment")]
        public IMeasuredDataCommentDTO SkinDataComment { get; set; }

        /// <summary>
        /// 測定エリア。
        /// </summary>
        [JsonProperty("MeasuredArea")]
        [JsonConverter(typeof(StringEnumConverter))]
        public SkinMeasurementAreaEnum MeasuredArea { get; set; }

        /// <summary>
        /// グループ情報の特性。
        /// </summary>
        [JsonProperty("GroupTrait")]
        public IGroupTraitDTO GroupTrait { get; set; }

        /// <summary>
        /// センサー機種名称。
        /// </summary>
        [JsonProperty("SensorName")]
        public string SensorName { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // JsonIgnore keeps Version out of the JSON; every instance reports 1.
            get
            {
                return 1;
            }
        }
    }
}
