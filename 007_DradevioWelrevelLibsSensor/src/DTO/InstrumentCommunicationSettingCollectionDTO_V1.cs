/*
 * Wraps a list of instrument communication setting DTOs as one JSON object. The list is serialized
 * under InstrumentCommunicationSettingList, and Version is kept out of the output.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.DTO
{
    [JsonObject("InstrumentCommunicationSettingCollection")]
    public class InstrumentCommunicationSettingCollectionDTO_V1 : IInstrumentCommunicationSettingCollectionDTO, IWelrevelSerializable
    {
        private List<IInstrumentCommunicationSettingDTO> _InstrumentCommunicationSettingList;

        public InstrumentCommunicationSettingCollectionDTO_V1(IEnumerable<IInstrumentCommunicationSettingDTO> instrumentCommunicationSettingList)
        {
            // ToList builds a new list, so later changes to the caller's sequence don't affect it,
            // though the setting objects themselves are shared. A null argument makes ToList
            // throw.
            this.InstrumentCommunicationSettingList = instrumentCommunicationSettingList.ToList();
        }

        [JsonProperty("InstrumentCommunicationSettingList")]
        public List<IInstrumentCommunicationSettingDTO> InstrumentCommunicationSettingList
        {
            get
            {
                return this._InstrumentCommunicationSettingList;
            }
            set
            {
                this._InstrumentCommunicationSettingList = value;
            }
        }

        [JsonIgnoreAttribute]
        public int Version
        {
            get
            {
                return 1;
            }
        }
    }
}
