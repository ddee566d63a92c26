using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// MeasuredColorBaseDTOSubBinderクラス
    /// </summary>
    public class MeasuredColorBaseDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>
        /// アセンブリ名
        /// </summary>
        private string _assemblyName;
        
        /// <summary>
        /// 基底クラス名
        /// </summary>
        public string BaseTypeName {
            // "MeasuredColorBaseDTO_V1" without its version suffix gives "MeasuredColorBaseDTO",
            // so only names starting with the full base name pass the prefix check.
            get {
                return nameof(MeasuredColorBaseDTO_V1).Split('_')[0];
            }
        }
        /// <summary>
        /// Returns false for another assembly. typeFullName must not be null. Only the exact V1
        /// name keeps V1.
        /// </summary>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (this._assemblyName != assemblyName) return false;
            var type = typeFullName;
            if (type.Contains('+'))
            {
                type = type.Split('+')[1];
            }
            else
            {
                type = type.Split('.').Last();
            }
            if (!type.StartsWith(this.BaseTypeName)) return false;

            // Exact, case-sensitive comparison against the V1 class name.
            if (type == nameof(MeasuredColorBaseDTO_V1)) {
                t = typeof(MeasuredColorBaseDTO_V1);
                return true;
            }

            // Every other matching name, including unknown versions, falls back to V2.
            t = typeof(MeasuredColorBaseDTO_V2);
            return true;
        }

        /// <summary>
        /// MeasuredColorBaseDTOSubBinder
        /// </summary>
        public MeasuredColorBaseDTOSubBinder()
        {
            this._assemblyName = "DradeVio.Welrevel.Core.Lib";
        }
    }
}
