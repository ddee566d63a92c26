/*
 * Maps a serialized type name from this assembly to ObservationConditionStyleInfoDTO_V1 whenever
 * its short name starts with the unversioned class name.
 */
using System;
using System.Linq;
using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaLabGraph.SubBinder
{
    public class DeltaLabGraphObservationConditionStyleInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string _assemblyName;

        public string BaseTypeName
        {
            // Cutting the 35-character name at 32 drops "_V1" and leaves
            // "ObservationConditionStyleInfoDTO", so any version suffix matches.
            get { return nameof(ObservationConditionStyleInfoDTO_V1).Substring(0, 32); }
        }

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            var typeName = typeFullName;
            // For "Outer+Inner" the text after the first '+' is tested; otherwise the last dot
            // segment is tested, so "A.B.ObservationConditionStyleInfoDTO_V2" binds to V1.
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

        public DeltaLabGraphObservationConditionStyleInfoDTOSubBinder()
        {
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
