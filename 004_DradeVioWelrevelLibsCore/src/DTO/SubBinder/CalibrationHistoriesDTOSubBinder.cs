/*
 * Resolves a serialized assembly name and type name to the CalibrationHistoriesDTO_V1 type, or
 * reports that there is no match. The constructor caches the short name of the assembly that
 * defines ICalibrationHistoriesDTO. TryBindToType rejects any other assembly, cuts the full name
 * down to a bare type name, filters it on the BaseTypeName prefix and then tests exact version
 * names.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class CalibrationHistoriesDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "CalibrationHistoriesDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Assigned first so that every early false return leaves t null, because an out
            // parameter must be set on all paths.
            t = default;

            // Exact ordinal match on the short assembly name.
            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                // With a '+', index 1 is the text after the first '+'; for example,
                // "Ns.Outer+CalibrationHistoriesDTO_V1" gives "CalibrationHistoriesDTO_V1".
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if (typeName == @"CalibrationHistoriesDTO_V1")
            {
                t = typeof(CalibrationHistoriesDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public CalibrationHistoriesDTOSubBinder()
        {
            _assemblyName = typeof(ICalibrationHistoriesDTO).Assembly.GetName().Name;
        }
    }
}
