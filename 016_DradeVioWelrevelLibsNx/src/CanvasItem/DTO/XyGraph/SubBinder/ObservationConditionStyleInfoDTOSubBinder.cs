/*
 * Accepts an assembly name and a full type name and returns true with the V1 class only when the
 * assembly equals this binder's own and the reduced type name starts with BaseTypeName. Otherwise
 * it returns false and t stays null. The reduction keeps the segment after the first plus for
 * nested names, or the last dotted segment.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.XyGraph.SubBinder
{
    /// <summary>
    /// Maps stored ObservationConditionStyleInfoDTO names from the Welrevel assembly to a current
    /// class.
    /// </summary>
    public class ObservationConditionStyleInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(ObservationConditionStyleInfoDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "ObservationConditionStyleInfoDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            if (typeName.Contains('+'))
            {
                // Ns.Graph+ObservationConditionStyleInfoDTO_V1 keeps
                // ObservationConditionStyleInfoDTO_V1.
                typeName = typeName.Split('+')[1];
            }
            else
            {
                typeName = typeName.Split('.').Last();
            }

            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "ObservationConditionStyleInfoDTO_V1": t = typeof(ObservationConditionStyleInfoDTO_V1); break;
                // Every accepted name resolves to V1, whatever suffix follows the prefix.
                default: t = typeof(ObservationConditionStyleInfoDTO_V1); break;
            }
            return true;
        }
    }
}
