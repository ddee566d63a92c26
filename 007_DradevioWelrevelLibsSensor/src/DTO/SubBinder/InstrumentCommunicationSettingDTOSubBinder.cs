/*
 * Maps a serialized instrument communication setting type name to the class that reads it. The
 * unversioned "InstrumentCommunicationSettingDTO" maps to InstrumentCommunicationSettingDTO_V1,
 * and "InstrumentCommunicationSettingDTO_V2" maps to InstrumentCommunicationSettingDTO_V2. Any
 * other name, or an assembly name other than "Sensor", leaves t null and returns false.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.DTO;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.DTO.SubBinder
{
    public class InstrumentCommunicationSettingDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "InstrumentCommunicationSettingDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out System.Type t)
        {
            t = null;

            if (assemblyName != _assemblyName) { return false; }

            string tn = typeFullName;

            // Example: "Ns.Outer+InstrumentCommunicationSettingDTO_V2" becomes
            // "InstrumentCommunicationSettingDTO_V2". With two or more '+', only the second
            // segment is kept. A null typeFullName throws here once the assembly check has passed.
            if (tn.Contains('+'))
            {
                tn = tn.Split('+')[1];
            }
            else
            {
                tn = tn.Split('.').Last();
            }

            if (!tn.StartsWith(this.BaseTypeName)) { return false; }

            // Only the bare name reaches V1. A literal "InstrumentCommunicationSettingDTO_V1"
            // passes the prefix check, matches no branch and returns false.
            if (tn == $"{"InstrumentCommunicationSettingDTO"}"
                )
            {
                t = typeof(InstrumentCommunicationSettingDTO_V1);

                return true;
            }
            else if (tn == $"{nameof(InstrumentCommunicationSettingDTO_V2)}")
            {
                t = typeof(InstrumentCommunicationSettingDTO_V2);

                return true;
            }
            
            return false;
        }

        public InstrumentCommunicationSettingDTOSubBinder()
        {
            _assemblyName = nameof(DradeVio.Welrevel.Libs.Sensor);
        }            
    }

}
