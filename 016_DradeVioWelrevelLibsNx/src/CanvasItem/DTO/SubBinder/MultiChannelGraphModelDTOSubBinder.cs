/*
 * Maps a stored MultiChannelGraphModelDTO type name to the V1 or V2 class. The name must come from
 * the binder's assembly and start with BaseTypeName once reduced to its nested or simple segment.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class MultiChannelGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(MultiChannelGraphModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "MultiChannelGraphModelDTO"; } }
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

            // MultiChannelGraphDTO_V1 lacks Model, so it fails here and returns false.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "MultiChannelGraphModelDTO_V1": t = typeof(MultiChannelGraphModelDTO_V1); break;
                case "MultiChannelGraphModelDTO_V2": t = typeof(MultiChannelGraphModelDTO_V2); break;
                // Any other prefixed name, such as MultiChannelGraphModelDTO_V3 or a bare
                // MultiChannelGraphModelDTO, resolves to V2.
                default: t = typeof(MultiChannelGraphModelDTO_V2); break;
            }
            return true;
        }
    }
}
