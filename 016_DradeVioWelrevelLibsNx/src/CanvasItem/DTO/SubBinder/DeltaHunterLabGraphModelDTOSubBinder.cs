/*
 * Turns a stored assembly and type name into one of four DeltaHunterLabGraphModelDTO version
 * classes. Names from other assemblies or without the BaseTypeName prefix give false and a null
 * type. Every accepted name gives true and a class.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class DeltaHunterLabGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(DeltaHunterLabGraphModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "DeltaHunterLabGraphModelDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            // For Ns.Outer+DeltaHunterLabGraphModelDTO_V2 the part after the first plus is kept.
            // For Ns.DeltaHunterLabGraphModelDTO_V2 the last dot segment is kept. Both yield
            // DeltaHunterLabGraphModelDTO_V2.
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
                case "DeltaHunterLabGraphModelDTO_V1": t = typeof(DeltaHunterLabGraphModelDTO_V1); break;
                case "DeltaHunterLabGraphModelDTO_V2": t = typeof(DeltaHunterLabGraphModelDTO_V2); break;
                case "DeltaHunterLabGraphModelDTO_V3": t = typeof(DeltaHunterLabGraphModelDTO_V3); break;
                // A prefixed name matching no case, such as DeltaHunterLabGraphModelDTO_V4 or a
                // bare DeltaHunterLabGraphModelDTO, resolves to V4.
                default: t = typeof(DeltaHunterLabGraphModelDTO_V4); break;
            }
            return true;
        }
    }
}
