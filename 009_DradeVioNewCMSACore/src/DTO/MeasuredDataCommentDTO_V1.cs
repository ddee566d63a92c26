/*
 * Wraps a single comment string for a measurement in an object that implements both IPropertyDTO
 * and IMeasuredDataCommentDTO. It is serialized by Newtonsoft.Json under the key Comment, and
 * Version is fixed at 1 outside the JSON.
 */
namespace DradeVio.NewCMSA.Core.DTO
{
    using DradeVio.Welrevel.Libs.Core.Property.DTO;
    using DradeVio.Welrevel.Libs.Infrastructure;
    using Newtonsoft.Json;

    /// <summary>
    /// 測定データのコメントを表すクラスのDTO。
    /// </summary>
    [JsonObject("MeasuredDataComment")]
    public class MeasuredDataCommentDTO_V1 : IPropertyDTO, IMeasuredDataCommentDTO
    {
        #region Constructor

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="value">コメント。</param>
        public MeasuredDataCommentDTO_V1(string value)
        {
            // The string is stored as passed; null and empty are not replaced.
            this.Comment = value;
        }

        #endregion

        /// <summary>
        /// コメント。
        /// </summary>
        [JsonProperty("Comment")]
        public string Comment { get; set; }

        /// <summary>
        /// VERSION。
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Fixed at 1 by the class; JsonIgnore keeps it out of the JSON.
            get
            {
                return 1;
            }
        }
    }
}
