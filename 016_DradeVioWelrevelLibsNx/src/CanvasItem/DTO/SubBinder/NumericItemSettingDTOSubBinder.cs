/*
 * Resolves serialized type names for numeric item settings. If the recorded assembly is this one
 * and the simple type name begins with NumericItemSettingDTO, the method returns
 * NumericItemSettingDTO_V1; otherwise it returns false with a null type.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class NumericItemSettingDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        #region IWelrevelSerializationSubBinder members

        /// <summary>
        /// Substring(0, 21) of NumericItemSettingDTO_V1 is NumericItemSettingDTO, so a recorded
        /// NumericItemSettingDTO_V2 would still bind to V1.
        /// </summary>
        public string BaseTypeName => nameof(NumericItemSettingDTO_V1).Substring(0, 21);

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName)
                return false;

            string typeName = typeFullName;

            if (typeName.Contains('+'))
                typeName = typeName.Split('+')[1];
            else
                typeName = typeName.Split('.').Last();

            if (!typeName.StartsWith(BaseTypeName))
                return false;

            t = typeof(NumericItemSettingDTO_V1);

            return true;
        }

        #endregion IWelrevelSerializationSubBinder members

        public NumericItemSettingDTOSubBinder()
        {
            // GetName().Name is the simple assembly name, with no version or culture, so only that
            // name must equal the recorded one.
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
