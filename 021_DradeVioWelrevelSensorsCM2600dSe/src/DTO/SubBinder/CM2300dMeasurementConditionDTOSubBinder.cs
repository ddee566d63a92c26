/*
 * Maps serialised type names to CM2300dMeasurementConditionDTO_V1. TryBindToType accepts a type
 * only when the assembly name equals the one set by the constructor and the short type name begins
 * with BaseTypeName.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Sensors.CM2600dSensor.CM2600d.DTO.SubBinder
{
    public class CM2300dMeasurementConditionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName { get { return StringDecryptor.Get(15536); } }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) return false;
            var shortTypeName = typeFullName;
            // For a nested type, the short name is the segment after the first '+', so
            // "A.Outer+Inner" gives "Inner". Otherwise it is the last dot segment, so "A.B.Name"
            // gives "Name".
            if (shortTypeName.Contains('+')) shortTypeName = shortTypeName.Split('+')[1];
            else shortTypeName = shortTypeName.Split('.').Last();
            if (!shortTypeName.StartsWith(BaseTypeName)) return false;

            t = typeof (CM2300dMeasurementConditionDTO_V1);
            return true;
        }

        public CM2300dMeasurementConditionDTOSubBinder()
        {
            _assemblyName = StringDecryptor.Get(15670);
        }
    }
}
