/*
 * Chooses the CM600d condition class for a serialized type name. TryBindToType answers only for
 * the assembly "CM700dSensor.CM700d", reduces the full name to a short name, and rejects names
 * that do not start with BaseTypeName. t stays null whenever it returns false.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using MethodDecorator.Fody.Interfaces;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO.SubBinder
{
    public class CM600dMeasurementConditionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName { get; } = "CM600dMeasurementCondition";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            if (assemblyName != _assemblyName)
            {
                return false;
            }
            string typeName = typeFullName;
            // For a nested name such as "Ns.Outer+CM600dMeasurementCondition_v1", this takes the
            // text after the first '+'. Otherwise it takes the last dot-separated segment.
            if (typeFullName.Contains('+'))
            {
                typeName = typeFullName.Split('+')[1];
            }
            else
            {
                typeName = typeFullName.Split('.').Last();
            }
            if (!typeName.StartsWith(this.BaseTypeName))
            {
                return false;
            }
            // Only the exact, lower-case "_v1" name selects V1. "CM600dMeasurementCondition" and
            // any other name with that prefix bind to V2.
            if (typeName == "CM600dMeasurementCondition_v1")
            {
                t = typeof(CM600dMeasurementConditionDTO_V1);
                return true;
            }
            t = typeof(CM600dMeasurementConditionDTO_V2);
            return true;
        }


        public CM600dMeasurementConditionDTOSubBinder()
        {
            _assemblyName = "CM700dSensor.CM700d";
        }
    }
}
