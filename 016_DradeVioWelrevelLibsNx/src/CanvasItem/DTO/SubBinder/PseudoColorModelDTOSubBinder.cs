/*
 * Binds serialized pseudo-color model type names from this assembly to PseudoColorModelDTO_V1 or
 * PseudoColorModelDTO_V2. It declines every other name by returning false with a null type.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class PseudoColorModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        /// <summary>
        /// Set once in the constructor to this assembly's simple name. TryBindToType compares it
        /// with the recorded assembly name using ordinal, case-sensitive string equality.
        /// </summary>
        string _assemblyName;

        #region IWelrevelSerializationSubBinder members

        /// <summary>
        /// Taking 19 characters of PseudoColorModelDTO_V1 leaves PseudoColorModelDTO.
        /// </summary>
        public string BaseTypeName => nameof(PseudoColorModelDTO_V1).Substring(0, 19);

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

            // Only the exact V1 name selects V1. PseudoColorModelDTO_V2, PseudoColorModelDTO_V3 or
            // any other name with the same prefix selects V2.
            if (typeName == nameof(PseudoColorModelDTO_V1))
                t = typeof(PseudoColorModelDTO_V1);
            else
                t = typeof(PseudoColorModelDTO_V2);

            return true;
        }

        #endregion IWelrevelSerializationSubBinder members

        public PseudoColorModelDTOSubBinder()
        {
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
