/*
 * Maps stored ImageObjectModelDTO type names from the binder's assembly to V1. It gives false and
 * a null type for other assemblies or for names lacking BaseTypeName at their start.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class ImageObjectModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(ImageObjectModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "ImageObjectModelDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            // With more than one plus, as in Ns.A+ImageObjectModelDTO_V1+Inner, only the second
            // segment is used, here ImageObjectModelDTO_V1.
            if (typeName.Contains('+'))
            {
                typeName = typeName.Split('+')[1];
            }
            else
            {
                typeName = typeName.Split('.').Last();
            }

            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "ImageObjectModelDTO_V1": t = typeof(ImageObjectModelDTO_V1); break;
                // Every accepted name becomes V1.
                default: t = typeof(ImageObjectModelDTO_V1); break;
            }
            return true;
        }
    }
}
