using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;

namespace DradeVio.Welrevel.Libs.Core.DTO
{
    /// <summary>
    /// Implementation of the IKmInstrumentDataUuidDTO : KmInstrumentDataUuidDTO_V1
    /// </summary>
    [JsonObject("KmInstrumentDataUuid")]
    public class KmInstrumentDataUuidDTO_V1 : IKmInstrumentDataUuidDTO, IWelrevelSerializable
    {
        /// <summary>
        /// Backing field of Value
        /// </summary>
        private byte[] _value = default;

        /// <summary>
        /// Backing field of Version
        /// </summary>
        private readonly int _version = 1;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="value"> class/struct member </param>
        public KmInstrumentDataUuidDTO_V1(byte[] value)
        {
            // A null array is rejected here, so a constructed instance starts with a non-null
            // Value. The array is kept as passed, not copied, so later changes by the caller show
            // through Value.
            Value = value ?? throw new ArgumentNullException(nameof(value));
        }

        /// <summary>
        /// Values to be stored.
        /// </summary>
        [JsonProperty("Value")]
        public byte[] Value
        {
            // Returns the stored array itself, so callers that modify it change this object's
            // data.
            get { return _value; }
            // The setter has no null check, unlike the constructor. Deserialization or later
            // assignment can therefore leave Value null.
            set { _value = value; }
        }

        /// <summary>
        /// Version of this class
        /// </summary>
        [JsonIgnore]
        public int Version
        {
            // Version is fixed at 1 for this class. It is marked JsonIgnore, so it is never
            // written to or read from the JSON.
            get { return _version; }
        }
    }
}
