/*
 * Binds a stored DeltaLabGraphModelDTO type name from this binder's assembly to the V1, V2, V3 or
 * V4 class. The name is first reduced to its nested or last dotted segment, and then it must start
 * with BaseTypeName before the switch runs.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class DeltaLabGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(DeltaLabGraphModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "DeltaLabGraphModelDTO"; } }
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

            // LabGraphModelDTO_V1 fails this test because it lacks the Delta prefix, so the method
            // returns false with t null.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "DeltaLabGraphModelDTO_V1": t = typeof(DeltaLabGraphModelDTO_V1); break;
                case "DeltaLabGraphModelDTO_V2": t = typeof(DeltaLabGraphModelDTO_V2); break;
                case "DeltaLabGraphModelDTO_V3": t = typeof(DeltaLabGraphModelDTO_V3); break;
                // Unlisted prefixed names fall through to V4.
                default: t = typeof(DeltaLabGraphModelDTO_V4); break;
            }
            return true;
        }
    }
}
