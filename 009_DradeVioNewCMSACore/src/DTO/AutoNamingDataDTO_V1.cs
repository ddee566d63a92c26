/*
 * Stores one auto-naming scheme as a prefix text, a running index and a naming mode. The
 * parameterless constructor gives an empty prefix, index 1 and INDEX mode. On writing, the mode
 * goes through StringEnumConverterWithDefault, which receives INDEX as its argument.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.NewCMSA.Core.DTO {

    /// <summary>
    /// オートネーミングのデータのデータ転送オブジェクト 1
    /// </summary>
    [JsonObject("AutoNamingData")]
    public class AutoNamingDataDTO_V1 : IAutoNamingDataDTO {

        /// <summary>
        /// オートネーミングの命名の接頭辞
        /// </summary>
        [JsonProperty(nameof(Format))]
        public string Format { get; set; }

        /// <summary>
        /// オートネーミングのインデックス
        /// </summary>
        [JsonProperty(nameof(Index))]
        public int Index {get;set;}

        /// <summary>
        /// オートネーミングの方式
        /// </summary>
        [JsonProperty(nameof(AutoNamingMode))]
        [JsonConverter(typeof(StringEnumConverterWithDefault), AutoNamingData.AutoNamingMode.INDEX)]
        public AutoNamingData.AutoNamingMode AutoNamingMode { get; set; }

        /// <summary>
        /// Unlike most of the other DTOs, this Version has no JsonIgnore, so Json.NET writes a
        /// Version key. Having no setter, it is skipped on reading and stays 1.
        /// </summary>
        public int Version { get { return 1; } }

        /// <summary>
        /// さいしょくのAutoNamingDataDTO_V1を作成する
        /// </summary>
        public AutoNamingDataDTO_V1() :
            this(string.Empty, 1, AutoNamingData.AutoNamingMode.INDEX) {
        }

        /// <summary>
        /// AutoNamingDataDTO_V1を作成する
        /// </summary>
        /// <param name="format">命名の接頭辞</param>
        /// <param name="index">命名のインデックス初期値</param>
        /// <param name="autoNamingMode">命名の方式</param>
        public AutoNamingDataDTO_V1(string format, int index, AutoNamingData.AutoNamingMode autoNamingMode) {
            // All three values are stored as given; the index is not checked against any range.
            Format = format;
            Index = index;
            AutoNamingMode = autoNamingMode;
        }
    }
}
