/*
 * Binds stored MelaninHbGraphModelDTO type names from this binder's assembly to V1. It returns
 * false for a different assembly or a reduced name lacking the prefix.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class MelaninHbGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(MelaninHbGraphModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "MelaninHbGraphModelDTO"; } }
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
                // Ns.Graphs.MelaninHbGraphModelDTO_V1 reduces to MelaninHbGraphModelDTO_V1, which
                // then passes the prefix test.
                typeName = typeName.Split('.').Last();
            }

            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "MelaninHbGraphModelDTO_V1": t = typeof(MelaninHbGraphModelDTO_V1); break;
                // Unlisted prefixed names still resolve to V1.
                default: t = typeof(MelaninHbGraphModelDTO_V1); break;
            }
            return true;
        }
    }
}
