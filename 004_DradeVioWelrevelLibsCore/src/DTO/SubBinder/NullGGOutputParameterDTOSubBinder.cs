using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// NullGGOutputParameterDTOSubBinderクラス
    /// </summary>
    public class NullGGOutputParameterDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>
        /// アセンブリ名
        /// </summary>
        private string _assemblyName;
        
        /// <summary>
        /// 基底クラス名
        /// </summary>
        public string BaseTypeName {
            // "NullGGOutputParameterDTO_V1" without its "_V1" suffix gives "NullGGOutputParameterDTO",
            // so only names starting with that base pass the prefix check.
            get {
                return nameof(NullGGOutputParameterDTO_V1).Split('_')[0];
            }
        }
        /// <summary>
        /// Returns false for another assembly. typeFullName must not be null. Every match binds to
        /// V1.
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

            t = typeof(NullGGOutputParameterDTO_V1);
            return true;
        }

        /// <summary>
        /// NullGGOutputParameterDTOSubBinder
        /// </summary>
        public NullGGOutputParameterDTOSubBinder()
        {
            this._assemblyName = "DradeVio.Welrevel.Core.Lib";
        }
    }
}
