/*
 * Two versions of the same additional-information payload for Json.NET. V2 holds a comment, a
 * bitmap, marker drawing data and user-defined information, and V1 holds the same fields without
 * the marker. Each class exposes plain get/set properties over private fields, mapped to fixed
 * JSON keys, and the bitmap is written through BitmapConverter instead of default serialization.
 * Both parameterless constructors chain to the full constructor with nulls, so an object the
 * deserializer creates starts empty but already has its version number before the properties are
 * filled.
 */
using Newtonsoft.Json;
using System;
using System.Drawing;
using DradeVio.Welrevel.Libs.Core.QC.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// V1 and V2 carry the same JsonObject id, and Version is not written, so the two JSON shapes
    /// differ only by the MarkerInfo key.
    /// </summary>
    [JsonObject("AdditionalInfomation")]
    public class AdditionalInformationDTO_V2 : IAdditionalInformationDTO, IWelrevelSerializable
    {
        private string _comment;
        private Bitmap _image;
        private MarkerDrawInfo _marker;
        private IUserDefinedInformationsDTO _userDefinedInformation;


        /// <inheritdoc />
        public AdditionalInformationDTO_V2()
            : this(null, null, null, null)
        {
        }

        /// <inheritdoc />
        public AdditionalInformationDTO_V2(string comment, Bitmap image, MarkerDrawInfo marker, IUserDefinedInformationsDTO userDefinedInformation)
        {
            Comment = comment;
            Image = image;
            Marker = marker;
            UserDefinedInformation = userDefinedInformation;
            // Version is get-only and assigned only here; because the parameterless constructor
            // chains through this one, objects built during deserialization also report 2.
            Version = 2;
        }

        /// <inheritdoc />
        [JsonProperty("Comment")]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <inheritdoc />
        [JsonProperty("Image")]
        [JsonConverter(typeof(BitmapConverter))]
        public Bitmap Image
        {
            get { return _image; }
            set { _image = value; }
        }

        /// <summary>
        /// Written under the JSON key MarkerInfo, not Marker; only V2 has this key.
        /// </summary>
        [JsonProperty("MarkerInfo")]
        public MarkerDrawInfo Marker
        {
            get { return _marker; }
            set { _marker = value; }
        }

        [JsonProperty("UserDefinedInformation")]
        public IUserDefinedInformationsDTO UserDefinedInformation
        {
            get { return _userDefinedInformation; }
            set { _userDefinedInformation = value; }
        }

        [JsonIgnore]
        public int Version { get; }

    }

    [JsonObject("AdditionalInfomation")]
    public class AdditionalInformationDTO_V1 : IAdditionalInformationDTO, IWelrevelSerializable
    {
        private string _comment;
        private Bitmap _image;
        private IUserDefinedInformationsDTO _userDefinedInformation;


        /// <inheritdoc />
        public AdditionalInformationDTO_V1()
            : this(null, null, null)
        {
        }

        /// <inheritdoc />
        public AdditionalInformationDTO_V1(string comment, Bitmap image, IUserDefinedInformationsDTO userDefinedInformation)
        {
            Comment = comment;
            Image = image;
            UserDefinedInformation = userDefinedInformation;
            Version = 1;
        }

        /// <inheritdoc />
        [JsonProperty("Comment")]
        public string Comment
        {
            get { return _comment; }
            set { _comment = value; }
        }

        /// <inheritdoc />
        [JsonConverter(typeof(BitmapConverter))]
        [JsonProperty("Image")]
        public Bitmap Image
        {
            get { return _image; }
            set { _image = value; }
        }

        [JsonProperty("UserDefinedInformation")]
        public IUserDefinedInformationsDTO UserDefinedInformation
        {
            get { return _userDefinedInformation; }
            set { _userDefinedInformation = value; }
        }

        /// <summary>
        /// Not written to JSON; both constructors end up here through chaining, so every V1 object
        /// reports 1.
        /// </summary>
        [JsonIgnore]
        public int Version { get; }

    }
}
