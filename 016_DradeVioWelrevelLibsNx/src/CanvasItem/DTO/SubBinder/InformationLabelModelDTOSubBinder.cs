/*
 * Resolves stored InformationLabelModelDTO type names to the V1 class. After the assembly check,
 * the name is cut to its simple or nested segment and must start with BaseTypeName before it is
 * accepted.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class InformationLabelModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(InformationLabelModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "InformationLabelModelDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // Only the Welrevel assembly name is accepted. Otherwise this returns false with t null.
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            if (typeName.Contains('+'))
            {
                typeName = typeName.Split('+')[1];
            }
            else
            {
                // Without a plus, only the text after the last dot is kept, so the namespace part
                // is ignored.
                typeName = typeName.Split('.').Last();
            }

            // A name like InformationLabelDTO_V1 lacks Model and fails here.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "InformationLabelModelDTO_V1": t = typeof(InformationLabelModelDTO_V1); break;
                // Any accepted name resolves to V1.
                default: t = typeof(InformationLabelModelDTO_V1); break;
            }
            return true;
        }
    }
}
