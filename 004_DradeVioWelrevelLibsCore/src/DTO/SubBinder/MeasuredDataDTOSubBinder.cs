/*
 * Maps a serialized type name from one fixed assembly to one of three versioned measured-data DTO
 * classes. TryBindToType checks the assembly, cuts the full name down to a short class name,
 * requires the unversioned base name as its prefix, then picks the class by exact name.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// MeasuredDataDTOSubBinderクラス
    /// </summary>
    public class MeasuredDataDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>
        /// アセンブリ名
        /// </summary>
        private string _assemblyName;
        
        /// <summary>
        /// 基底クラス名
        /// </summary>
        public string BaseTypeName {
            // "MeasuredDataDTO_V1" without its version suffix gives "MeasuredDataDTO", so only
            // names starting with "MeasuredDataDTO" pass the prefix check.
            get {
                return nameof(MeasuredDataDTO_V1).Split('_')[0];
            }
        }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // The assembly name comes from the constructor; any other assembly returns false with
            // t left null.
            if (this._assemblyName != assemblyName) return false;
            var type = typeFullName;
            if (type.Contains('+'))
            {
                // A nested name such as "A.B+MeasuredDataDTO_V2" keeps the part after the first
                // '+', giving "MeasuredDataDTO_V2".
                type = type.Split('+')[1];
            }
            else
            {
                type = type.Split('.').Last();
            }
            if (!type.StartsWith(this.BaseTypeName)) return false;

            if (type == nameof(MeasuredDataDTO_V1)) {
                t = typeof(MeasuredDataDTO_V1);
                return true;
            } else if (type == nameof(MeasuredDataDTO_V2)) {
                t = typeof(MeasuredDataDTO_V2);
                return true;
            }

            // Any other name with the prefix, such as "MeasuredDataDTO_V3" or
            // "MeasuredDataDTO_V9", binds to the third version.
            t = typeof(MeasuredDataDTO_V3);
            return true;
        }

        /// <summary>
        /// MeasuredDataDTOSubBinder
        /// </summary>
        public MeasuredDataDTOSubBinder()
        {
            this._assemblyName = "DradeVio.Welrevel.Core.Lib";
        }
    }
}
