/*
 * Binds stored MarkerLineSeriesStyleInfoDTO type names to V1 when they come from this binder's
 * assembly. The name is reduced to its nested or simple segment and prefix-checked first.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class MarkerLineSeriesStyleInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(MarkerLineSeriesStyleInfoDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "MarkerLineSeriesStyleInfoDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            if (typeName.Contains('+'))
            {
                typeName = typeName.Split('+')[1];
            }
            else
            {
                typeName = typeName.Split('.').Last();
            }

            // Because the prefix begins with MarkerLine, names of the shorter
            // MarkerSeriesStyleInfoDTO family fail here and return false.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "MarkerLineSeriesStyleInfoDTO_V1": t = typeof(MarkerLineSeriesStyleInfoDTO_V1); break;
                // Any accepted suffix resolves to V1.
                default: t = typeof(MarkerLineSeriesStyleInfoDTO_V1); break;
            }
            return true;
        }
    }
}
