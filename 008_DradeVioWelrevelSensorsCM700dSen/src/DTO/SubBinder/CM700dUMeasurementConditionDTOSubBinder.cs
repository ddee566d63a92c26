/*
 * Chooses the CM700dU condition class for a serialized type name. Names outside the assembly
 * "CM700dSensor.CM700d" are refused, and so are short names that do not start with
 * "CM700dUMeasurementCondition". The exact name "CM700dUMeasurementCondition_v1" binds V1, and all
 * other matching names bind V2.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;
using MethodDecorator.Fody.Interfaces;

namespace DradeVio.Welrevel.Sensors.CM700dSensor.CM700d.DTO.SubBinder
{
    public class CM700dUMeasurementConditionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "CM700dUMeasurementCondition";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            if (assemblyName != _assemblyName)
            {
                return false;
            }
            // The full name is reduced the same way as in the other binders, so the part after the
            // first '+' wins over dots.
            string typeName = typeFullName;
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
            // The comparison is case-sensitive, so "_V1" would not match and would bind V2.
            if (typeName == "CM700dUMeasurementCondition_v1")
            {
                t = typeof(CM700dUMeasurementConditionDTO_V1);
                return true;
            }
            t = typeof(CM700dUMeasurementConditionDTO_V2);
            return true;
        }

        public CM700dUMeasurementConditionDTOSubBinder()
        {
            _assemblyName = "CM700dSensor.CM700d";
        }
    }
}
