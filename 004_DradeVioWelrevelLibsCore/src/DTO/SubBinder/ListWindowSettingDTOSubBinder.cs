using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// ListWindowSettingDTOSubBinderクラス
    /// </summary>
    public class ListWindowSettingDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>
        /// アセンブリ名
        /// </summary>
        private string _assemblyName;
        
        /// <summary>
        /// 基底クラス名
        /// </summary>
        public string BaseTypeName {
            // The class name without its version suffix, the name this sub-binder is registered
            // under, so only names of this DTO pass the prefix check.
            get {
                return nameof(ListWindowSettingDTO_V1).Split('_')[0];
            }
        }
        /// <summary>
        /// Returns false for another assembly. typeFullName must not be null. Exact V1 and V2 names
        /// keep their version.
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

            // The short name must equal the class name exactly; the check is case-sensitive.
            if (type == nameof(ListWindowSettingDTO_V1)) {
                t = typeof(ListWindowSettingDTO_V1);
                return true;
            } else if (type == nameof(ListWindowSettingDTO_V2)) {
                t = typeof(ListWindowSettingDTO_V2);
                return true;
            }

            // Any other matching name, including unknown or later versions, falls back to V3.
            t = typeof(ListWindowSettingDTO_V3);
            return true;
        }

        /// <summary>
        /// ListWindowSettingDTOSubBinder
        /// </summary>
        public ListWindowSettingDTOSubBinder()
        {
            this._assemblyName = "DradeVio.Welrevel.Core.Lib";
        }
    }
}
