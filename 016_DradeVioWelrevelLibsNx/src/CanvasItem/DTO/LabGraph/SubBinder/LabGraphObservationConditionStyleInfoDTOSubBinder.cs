/*
 * Maps a serialized type name back to the LabGraph ObservationConditionStyleInfoDTO_V1. This
 * happens only when the name was recorded from this same assembly and its simple name starts with
 * the base name.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.LabGraph.SubBinder
{
    public class LabGraphObservationConditionStyleInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        #region IWelrevelSerializationSubBinder members

        /// <summary>
        /// nameof gives ObservationConditionStyleInfoDTO_V1, which is 35 characters; the first 32
        /// drop the _V1 suffix, so names with other suffixes match too.
        /// </summary>
        public string BaseTypeName => nameof(ObservationConditionStyleInfoDTO_V1).Substring(0, 32);

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            if (assemblyName != _assemblyName)
                return false;

            string typeName = typeFullName;

            // For Outer+Inner the part after the first plus is kept; otherwise the last dot
            // segment is kept. The namespace never takes part in the match.
            if (typeName.Contains('+'))
                typeName = typeName.Split('+')[1];
            else
                typeName = typeName.Split('.').Last();

            if (!typeName.StartsWith(BaseTypeName))
                return false;

            t = typeof(ObservationConditionStyleInfoDTO_V1);

            return true;
        }

        #endregion IWelrevelSerializationSubBinder members

        public LabGraphObservationConditionStyleInfoDTOSubBinder()
        {
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
