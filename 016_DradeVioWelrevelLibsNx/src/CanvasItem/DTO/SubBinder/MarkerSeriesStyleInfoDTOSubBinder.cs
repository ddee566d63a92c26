/*
 * Maps stored MarkerSeriesStyleInfoDTO type names from the binder's assembly to the V1 class.
 * Names from other assemblies, or names without the prefix after reduction, return false with t
 * null.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class MarkerSeriesStyleInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(MarkerSeriesStyleInfoDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "MarkerSeriesStyleInfoDTO"; } }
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

            // MarkerLineSeriesStyleInfoDTO_V1 does not start with MarkerSeriesStyleInfoDTO, so the
            // two marker binders never claim the same name.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "MarkerSeriesStyleInfoDTO_V1": t = typeof(MarkerSeriesStyleInfoDTO_V1); break;
                // All prefixed names give V1.
                default: t = typeof(MarkerSeriesStyleInfoDTO_V1); break;
            }
            return true;
        }
    }
}
