/*
 * Resolves a stored assembly name and type name to a DataListModelDTO version class from the
 * binder's own assembly. The type part is cut down to its nested or simple name, checked for the
 * BaseTypeName prefix, and then switched to a class. t is set only when true is returned.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class DataListModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(DataListModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "DataListModelDTO"; } }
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

            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "DataListModelDTO_V1": t = typeof(DataListModelDTO_V1); break;
                case "DataListModelDTO_V2": t = typeof(DataListModelDTO_V2); break;
                // Any other name with the prefix, such as DataListModelDTO_V3, also resolves to
                // V2.
                default: t = typeof(DataListModelDTO_V2); break;
            }
            return true;
        }
    }
}
