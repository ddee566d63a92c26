/*
 * Picks TwoAxisGraphModelDTO_V1 or TwoAxisGraphModelDTO_V2 for serialized type names recorded from
 * this assembly. A name must first pass the assembly check, then the stem check, before any
 * version is chosen.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class TwoAxisGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName; 

        #region IWelrevelSerializationSubBinder members

        /// <summary>
        /// TwoAxisGraphModelDTO_V1 cut to 20 characters is TwoAxisGraphModelDTO.
        /// </summary>
        public string BaseTypeName => nameof(TwoAxisGraphModelDTO_V1).Substring(0, 20);

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName)
                return false;

            string typeName = typeFullName;

            if (typeName.Contains('+'))
                typeName = typeName.Split('+')[1];
            else
                typeName = typeName.Split('.').Last();

            if (!typeName.StartsWith(BaseTypeName))
                return false;

            // An exact V1 name selects V1. Any other match, for example TwoAxisGraphModelDTO_V2 or
            // TwoAxisGraphModelDTO_V5, selects V2.
            if (typeName == nameof(TwoAxisGraphModelDTO_V1))
                t = typeof(TwoAxisGraphModelDTO_V1);
            else
                t = typeof(TwoAxisGraphModelDTO_V2);

            return true;
        }

        #endregion IWelrevelSerializationSubBinder members

        public TwoAxisGraphModelDTOSubBinder()
        {
            // Uses the simple name of this class's own assembly, so only names recorded from that
            // assembly ever bind.
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
