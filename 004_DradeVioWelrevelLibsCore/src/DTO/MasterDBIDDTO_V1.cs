using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Implementation of master ID class : MasterDBIDDTO_V1
    /// </summary>
    [JsonObject("MasterDBID")]
    public class MasterDBIDDTO_V1 : IMasterDBIDDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Backing field of Guid
        /// </summary>
        private Guid _guid;

        /// <summary>
        /// Backing field of Version
        /// </summary>
        private readonly int _version = 1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="guid"> class/struct member </param>
        public MasterDBIDDTO_V1(Guid guid)
        {
            Guid = guid == null ? throw new ArgumentNullException(nameof(guid)) : guid;
        }

        /// <summary>
        /// Unique identifier of the master data.
        /// </summary>
        [JsonProperty("Guid")]
        public Guid Guid
        {
            // Guid is a value type, so this property always holds some value. A default instance
            // holds Guid.Empty.
            get { return _guid; }
            set { _guid = value; }
        }

        /// <summary>
        /// Version of this class
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Version is fixed at 1 and excluded from JSON.
            get { return _version; }
        }

        /// <summary>
        /// Override to ToString method
        /// </summary>
        /// <returns> string </returns>
        public override string ToString()
        {
            // The text is the Guid's default format, for example 8-4-4-4-12 hex digits with
            // hyphens. Callers that compare or parse this string depend on that format.
            return Guid.ToString();
        }
    }
}
