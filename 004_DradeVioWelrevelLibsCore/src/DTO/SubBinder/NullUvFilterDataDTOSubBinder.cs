using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    /// <summary>
    /// NullUvFilterDataDTOSubBinderクラス
    /// </summary>
    public class NullUvFilterDataDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>
        /// アセンブリ名
        /// </summary>
        private string _assemblyName;
        
        /// <summary>
        /// 基底クラス名
        /// </summary>
        public string BaseTypeName {
            // Dropping the "_V1" suffix from "NullUvFilterDataDTO_V1" gives "NullUvFilterDataDTO", so any
            // short name starting with "NullUvFilterDataDTO" passes the prefix check.
            get {
                return nameof(NullUvFilterDataDTO_V1).Split('_')[0];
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

            t = typeof(NullUvFilterDataDTO_V1);
            return true;
        }

        /// <summary>
        /// NullUvFilterDataDTOSubBinder
        /// </summary>
        public NullUvFilterDataDTOSubBinder()
        {
            this._assemblyName = "DradeVio.Welrevel.Core.Lib";
        }
    }
}
