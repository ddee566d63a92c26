/*
 * Chooses between StringLabelModelDTO_V1 and StringLabelModelDTO_V2 for serialized type names
 * recorded from this assembly whose simple name starts with StringLabelModelDTO. Everything else
 * returns false with a null type.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class StringLabelModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        #region IWelrevelSerializationSubBinder members

        /// <summary>
        /// Cutting StringLabelModelDTO_V1 to 19 characters gives StringLabelModelDTO.
        /// </summary>
        public string BaseTypeName => nameof(StringLabelModelDTO_V1).Substring(0, 19);

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // Assembly names compare exactly and case-sensitively, so a differently cased name is
            // refused.
            if (assemblyName != _assemblyName)
                return false;

            string typeName = typeFullName;

            if (typeName.Contains('+'))
                typeName = typeName.Split('+')[1];
            else
                typeName = typeName.Split('.').Last();

            if (!typeName.StartsWith(BaseTypeName))
                return false;

            // Only the exact V1 name selects V1. StringLabelModelDTO_V2 and any other stem match,
            // such as StringLabelModelDTO_V3, load as V2.
            if (typeName == nameof(StringLabelModelDTO_V1))
                t = typeof(StringLabelModelDTO_V1);
            else
                t = typeof(StringLabelModelDTO_V2);

            return true;
        }

        #endregion IWelrevelSerializationSubBinder members

        public StringLabelModelDTOSubBinder()
        {
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
