/*
 * Holds one measured color as X, Y and Z values, together with the observer, illuminant, optional
 * user illuminant GUID and originating color space needed to read them. It builds on the spectrum
 * properties and data attribute kept by MeasuredColorBaseDTO_V2. The constructor hands its first
 * two arguments to the base class and fills the rest through public setters, which only copy
 * values into the backing fields. Json.NET writes each value under its JsonProperty name and
 * handles the three enums with StringEnumConverterWithDefault, while Version is left out of the
 * JSON and always reports 3.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Core.Property;
using DradeVio.Welrevel.Libs.Core.QC;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// 色XYZデータDTO
    /// </summary>
    [JsonObject("ColorXYZ")]
    public class ColorXYZDTO_V3 : MeasuredColorBaseDTO_V2, IColorXYZDTO
    {
        /// <summary>
        /// 視野角
        /// </summary>
        private ObserverEnum _Observer;
        /// <summary>
        /// 光源
        /// </summary>
        private IlluminantEnum _Illuminant;
        /// <summary>
        /// ユーザイルミナントGUID
        /// </summary>
        private string _UserIlluminantGUID;
        /// <summary>
        /// 色空間
        /// </summary>
        private ColorSpaceEnum _OriginalColorSpace;
        /// <summary>
        /// 色データX値
        /// </summary>
        private double _X;
        /// <summary>
        /// 色データY値
        /// </summary>
        private double _Y;
        /// <summary>
        /// 色データZ値
        /// </summary>
        private double _Z;
        /// <summary>
        /// baseDTOのVersionの初期値を3に書き換えるため以下の変数を追加した
        /// </summary>
        private readonly int _MyVersion = 3;
        /// <summary>
        /// The base constructor runs first with properties and attribute, then the remaining values
        /// are stored without validation, so any double, including NaN, is kept as given. Json.NET
        /// matches JSON keys to these parameter names. colorspace does not match the key
        /// "OriginalColorSpace", so that value reaches the object through the public setter
        /// instead.
        /// </summary>
        public ColorXYZDTO_V3(List<SpectrumPropertiesDTO_V1> properties, DataAttribute attribute,
            ObserverEnum observer, IlluminantEnum illuminant,string userIlluminantGuid, ColorSpaceEnum colorspace,
            double x, double y, double z)
            : base(properties, attribute)
        {
            this.Observer = observer;
            this.Illuminant = illuminant;
            // The GUID is kept as a plain string with no format check, and null is stored as null.
            this.UserIlluminantGuid = userIlluminantGuid;
            this.OriginalColorSpace = colorspace;
            this.X = x;
            this.Y = y;
            this.Z = z;
            // _MyVersion already holds 3 from its initializer, which runs before the base
            // constructor, so Version reads 3 at every point of construction.
            this._MyVersion = 3;
        }

        /// <summary>
        /// 視野角
        /// </summary>
        [JsonProperty("Observer")]
        [JsonConverter(typeof(StringEnumConverterWithDefault),ObserverEnum.Unknown)]
        public ObserverEnum Observer
        {
            // The converter attribute passes ObserverEnum.Unknown to
            // StringEnumConverterWithDefault's constructor. The same pattern supplies
            // IlluminantEnum.NONE and ColorSpaceEnum.None for the other two enum properties.
            get
            {
                return this._Observer;
            }
            set
            {
                this._Observer = value;
            }
        }

        /// <summary>
        /// 光源
        /// </summary>
        [JsonProperty("Illuminant")]
        [JsonConverter(typeof(StringEnumConverterWithDefault),IlluminantEnum.NONE)]
        public IlluminantEnum Illuminant
        {
            get
            {
                return this._Illuminant;
            }
            set
            {
                this._Illuminant = value;
            }
        }

        /// <summary>
        /// ユーザイルミナントGUID
        /// </summary>
        [JsonProperty("UserIlluminantGuid")]
        public string UserIlluminantGuid
        {
            get
            {
                return this._UserIlluminantGUID;
            }
            set
            {
                this._UserIlluminantGUID = value;
            }
        }

        /// <summary>
        /// 色空間
        /// </summary>
        [JsonProperty("OriginalColorSpace")]
        [JsonConverter(typeof(StringEnumConverterWithDefault),ColorSpaceEnum.None)]
        public ColorSpaceEnum OriginalColorSpace
        {
            get
            {
                return this._OriginalColorSpace;
            }
            set
            {
                this._OriginalColorSpace = value;
            }
        }

        /// <summary>
        /// 色データX値
        /// </summary>
        [JsonProperty("X")]
        public double X
        {
            // X, Y and Z have no range check, and nothing in this class ties them to Observer or
            // Illuminant, so callers changing one must keep the others consistent.
            get
            {
                return this._X;
            }
            set
            {
                this._X = value;
            }
        }

        /// <summary>
        /// 色データY値
        /// </summary>
        [JsonProperty("Y")]
        public double Y
        {
            get
            {
                return this._Y;
            }
            set
            {
                this._Y = value;
            }
        }

        /// <summary>
        /// 色データZ値
        /// </summary>
        [JsonProperty("Z")]
        public double Z
        {
            get
            {
                return this._Z;
            }
            set
            {
                this._Z = value;
            }
        }

        /// <summary>
        /// バージョン
        /// </summary>
        [JsonIgnore]
        public override int Version
        {
            // This overrides the base Version and reads only _MyVersion, so no version value held
            // by the base class is used through this property. JsonIgnore keeps it out of the
            // JSON.
            get { return _MyVersion; }
        }

    }
}
