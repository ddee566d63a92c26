/*
 * Resolves a serialized type name for the instrument communication setting collection to a class.
 * Both the bare "InstrumentCommunicationSettingCollectionDTO" and
 * "InstrumentCommunicationSettingCollectionDTO_V1" map to
 * InstrumentCommunicationSettingCollectionDTO_V1; any other name returns false with t null.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using DradeVio.Welrevel.Libs.Sensor.DTO;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Sensor.DTO.SubBinder
{
    public class InstrumentCommunicationSettingCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "InstrumentCommunicationSettingCollectionDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out System.Type t)
        {
            t = null;

            if (assemblyName != _assemblyName) { return false; }

            string tn = typeFullName;

            // For "A.B+C" the code keeps the part after the first '+'; for "X.Y.Z" it keeps only
            // "Z".
            if (tn.Contains('+'))
            {
                tn = tn.Split('+')[1];
            }
            else
            {
                tn = tn.Split('.').Last();
            }

            // A name such as InstrumentCommunicationSettingCollectionDTO_V2 passes this prefix
            // test but matches neither case below, so the method still returns false.
            if (!tn.StartsWith(this.BaseTypeName)) { return false; }

            if (tn == $"{"InstrumentCommunicationSettingCollectionDTO"}"
                || tn == $"{nameof(InstrumentCommunicationSettingCollectionDTO_V1)}")
            {
                t = typeof(InstrumentCommunicationSettingCollectionDTO_V1);

                return true;
            }
            return false;
        }

        public InstrumentCommunicationSettingCollectionDTOSubBinder()
        {
            // nameof on a qualified name yields only its last identifier, so assemblyName must
            // equal "Sensor" exactly.
            _assemblyName = nameof(DradeVio.Welrevel.Libs.Sensor);
        }            
    }
}
