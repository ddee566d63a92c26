/*
 * Chooses the CM700d condition class for a serialized type name from the assembly
 * "CM700dSensor.CM700d". The short name is taken after the first '+' or after the last '.', and it
 * must start with "CM700dMeasurementCondition". The exact name "CM700dMeasurementCondition_v1"
 * gives V1, and every other match gives V2.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using MethodDecorator.Fody.Interfaces;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO.SubBinder
{
    public class CM700dMeasurementConditionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "CM700dMeasurementCondition";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            if (assemblyName != _assemblyName)
            {
                return false;
            }
            string typeName = typeFullName;
            if (typeFullName.Contains('+'))
            {
                typeName = typeFullName.Split('+')[1];
            }
            else
            {
                typeName = typeFullName.Split('.').Last();
            }
            // "CM700dUMeasurementCondition" does not start with this prefix because of the 'U', so
            // this binder never claims names meant for the U binder.
            if (!typeName.StartsWith(this.BaseTypeName))
            {
                return false;
            }
            if (typeName == "CM700dMeasurementCondition_v1")
            {
                t = typeof(CM700dMeasurementConditionDTO_V1);
                return true;
            }
            // Any matching name other than the exact v1 name falls through to V2, including the
            // bare base name.
            t = typeof(CM700dMeasurementConditionDTO_V2);
            return true;
        }

        public CM700dMeasurementConditionDTOSubBinder()
        {
            _assemblyName = "CM700dSensor.CM700d";
        }
    }
}
