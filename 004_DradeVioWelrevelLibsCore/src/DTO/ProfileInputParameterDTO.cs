/*
 * Two versions of a DTO that hold one spectrum as the input parameter for a profile, and both
 * implement the same two interfaces. They differ only in the JSON key used for the spectrum and in
 * the Version the constructor sets, 1 or 2. Version is excluded from JSON, so it tells which class
 * was chosen for reading, not anything in the data.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;

namespace DradeVio.Welrevel.Libs.Core.DTO
{

    [JsonObject("ProfileInputParameter")]
    public class ProfileInputParameterDTO_V1 : IUvInputParameterDTO, IProfileInputParameterDTO
    {
        #region Ver.1
        /// <summary>
        /// V1 writes the spectrum under "ProfileInputParameter", which is not the constructor
        /// parameter's name, so on reading Json.NET passes null to the constructor and then fills
        /// this property through its setter.
        /// </summary>
        [JsonProperty("ProfileInputParameter")]
        public ISpectrumDTO ProfileParameter
        {
            get => _profileParameter;
            set => _profileParameter = value;
        }
        private ISpectrumDTO _profileParameter;
        #endregion

        #region Ver.共通
        [JsonIgnore]
        public int Version
        {
            get => _version;
        }
        private readonly int _version;
        #endregion

        #region コンストラクタ
        public ProfileInputParameterDTO_V1(ISpectrumDTO spectrum)
        {
            //-----------------------
            // プロパティ格納
            //-----------------------
            ProfileParameter = spectrum;

            //-----------------------
            // デフォルトのバージョン格納
            //-----------------------
            _version = 1;
        }
        #endregion
    }

    [JsonObject("ProfileInputParameter")]
    public class ProfileInputParameterDTO_V2 : IUvInputParameterDTO, IProfileInputParameterDTO
    {
        #region Ver.1
        /// <summary>
        /// V2 uses the key "ProfileParameter" instead, so JSON written by one version keeps the
        /// spectrum under a key the other class does not map.
        /// </summary>
        [JsonProperty("ProfileParameter")]
        public ISpectrumDTO ProfileParameter
        {
            get => _profileParameter;
            set => _profileParameter = value;
        }
        private ISpectrumDTO _profileParameter;
        #endregion

        #region Ver.共通
        [JsonIgnore]
        public int Version
        {
            get => _version;
        }
        private readonly int _version;
        #endregion

        #region コンストラクタ
        public ProfileInputParameterDTO_V2(ISpectrumDTO spectrum)
        {
            //-----------------------
            // プロパティ格納
            //-----------------------
            ProfileParameter = spectrum;

            //-----------------------
            // デフォルトのバージョン格納
            //-----------------------
            _version = 2;
        }
        #endregion
    }
}
