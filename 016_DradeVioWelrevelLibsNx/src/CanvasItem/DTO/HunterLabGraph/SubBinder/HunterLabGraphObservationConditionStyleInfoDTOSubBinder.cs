/*
 * Resolves any type name from this assembly whose short name begins with
 * "ObservationConditionStyleInfoDTO" to ObservationConditionStyleInfoDTO_V1.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.HunterLabGraph.SubBinder
{
    public class HunterLabGraphObservationConditionStyleInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string _assemblyName;

        public string BaseTypeName
        {
            get { return nameof(ObservationConditionStyleInfoDTO_V1).Substring(0, 32); }
        }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // Only the simple assembly name taken in the constructor passes, compared
            // case-sensitively.
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            var typeName = typeFullName;
            // A nested name keeps only the segment after its first '+'; otherwise the last dot
            // segment is used. For example, "X.ObservationConditionStyleInfoDTO_V3" passes the
            // prefix test.
            if (typeName.Contains('+'))
            {
                typeName = typeName.Split('+')[1];
            }
            else
            {
                typeName = typeName.Split('.').Last();
            }

            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            t = typeof(ObservationConditionStyleInfoDTO_V1);
            return true;
        }

        public HunterLabGraphObservationConditionStyleInfoDTOSubBinder()
        {
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
