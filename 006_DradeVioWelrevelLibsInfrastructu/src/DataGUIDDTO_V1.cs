/*
 * Serializable form of a DataGUID for Newtonsoft.Json in which only Guid is written, under the
 * name "Guid"; Version is excluded from JSON and is always 1, fixed by the only constructor.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System;


namespace DradeVio.Welrevel.Libs.Infrastructure
{
    [JsonObject("DataGUID")]
    public class DataGUIDDTO_V1 : IDataGUIDDTO, IWelrevelSerializable
    {
        private Guid _guid;

        public DataGUIDDTO_V1(Guid guid)
        {
            this.Guid = guid;
            this._version = 1;
        }

        [JsonProperty("Guid")]
        public Guid Guid
        {
            get { return _guid; }
            set { _guid = value; }
        }

        private readonly int _version;
        [JsonIgnore]
        public int Version { get { return _version; } }

        public override string ToString()
        {
            return Guid.ToString();
        }
    }
}
