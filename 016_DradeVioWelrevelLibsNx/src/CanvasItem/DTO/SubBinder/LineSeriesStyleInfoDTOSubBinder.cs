/*
 * Resolves stored LineSeriesStyleInfoDTO type names from this binder's assembly to the V1 class.
 * It returns false when the assembly differs or the reduced name lacks the BaseTypeName prefix.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class LineSeriesStyleInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(LineSeriesStyleInfoDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "LineSeriesStyleInfoDTO"; } }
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

            // MarkerLineSeriesStyleInfoDTO_V1 contains this text but does not start with it, so it
            // is rejected here.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "LineSeriesStyleInfoDTO_V1": t = typeof(LineSeriesStyleInfoDTO_V1); break;
                // Every accepted name becomes V1.
                default: t = typeof(LineSeriesStyleInfoDTO_V1); break;
            }
            return true;
        }
    }
}
