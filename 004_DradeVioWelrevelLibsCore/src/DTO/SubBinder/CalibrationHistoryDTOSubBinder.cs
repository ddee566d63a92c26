/*
 * Maps a serialized type from the assembly that defines ICalibrationHistoryDTO to one of three
 * CalibrationHistoryDTO version classes. The assembly check runs first. The name is then cut to
 * its bare segment, screened by prefix and matched exactly against V1, V2 and V3. Anything else
 * returns false with t null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class CalibrationHistoryDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "CalibrationHistoryDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = default;

            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            // A null typeFullName throws here instead of returning false, because Contains is
            // called on it directly.
            if (typeFullName.Contains(@"+"))
            {
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            // The prefix test only screens out other DTO families: "CalibrationHistoryDTO_V4"
            // passes it, yet it still fails every exact comparison below.
            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            if (typeName == @"CalibrationHistoryDTO_V1")
            {
                t = typeof(CalibrationHistoryDTO_V1);
                return true;
            }

            if (typeName == @"CalibrationHistoryDTO_V2")
            {
                t = typeof(CalibrationHistoryDTO_V2);
                return true;
            }

            if (typeName == @"CalibrationHistoryDTO_V3")
            {
                t = typeof(CalibrationHistoryDTO_V3);
                return true;
            }

            t = default;
            return false;
        }
        public CalibrationHistoryDTOSubBinder()
        {
            _assemblyName = typeof(ICalibrationHistoryDTO).Assembly.GetName().Name;
        }
    }
}
