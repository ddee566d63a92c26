using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// ISOBrightnessInputParameterDTOSubBinderクラス
    /// </summary>
    public class ISOBrightnessInputParameterDTOSubBinder : IWelrevelSerializationSubBinder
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
                return nameof(ISOBrightnessInputParameterDTO_V1).Split('_')[0];
            }
        }
        /// <summary>
        /// Returns false when the assembly name differs. typeFullName must not be null. Every name
        /// with the prefix binds to V1.
        /// </summary>
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (this._assemblyName != assemblyName) return false;
            var type = typeFullName;
            // Nested names keep the segment after the first '+'; others keep the segment after the
            // last '.'.
            if (type.Contains('+'))
            {
                type = type.Split('+')[1];
            }
            else
            {
                type = type.Split('.').Last();
            }
            if (!type.StartsWith(this.BaseTypeName)) return false;

            t = typeof(ISOBrightnessInputParameterDTO_V1);
            return true;
        }

        /// <summary>
        /// ISOBrightnessInputParameterDTOSubBinder
        /// </summary>
        public ISOBrightnessInputParameterDTOSubBinder()
        {
            this._assemblyName = "DradeVio.Welrevel.Core.Lib";
        }
    }
}
