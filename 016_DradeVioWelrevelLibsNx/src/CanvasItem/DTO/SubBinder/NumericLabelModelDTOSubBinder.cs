/*
 * Picks which NumericLabelModelDTO version a serialized type name should load into. It accepts
 * only names recorded from this assembly whose simple name carries the shared prefix.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class NumericLabelModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        #region IWelrevelSerializationSubBinder members

        /// <summary>
        /// The first 20 characters of NumericLabelModelDTO_V1 give NumericLabelModelDTO, which
        /// every version shares.
        /// </summary>
        public string BaseTypeName => nameof(NumericLabelModelDTO_V1).Substring(0, 20);

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName)
                return false;

            string typeName = typeFullName;

            // The part after the first plus, or else after the last dot, is kept, so namespace and
            // outer type are ignored.
            if (typeName.Contains('+'))
                typeName = typeName.Split('+')[1];
            else
                typeName = typeName.Split('.').Last();

            if (!typeName.StartsWith(BaseTypeName))
                return false;

            // Exact V1 and V2 names get their own types; any other matching name falls to V3. For
            // example, NumericLabelModelDTO_V4 and the bare NumericLabelModelDTO both load as
            // NumericLabelModelDTO_V3.
            if (typeName == nameof(NumericLabelModelDTO_V1))
                t = typeof(NumericLabelModelDTO_V1);
            else if (typeName == nameof(NumericLabelModelDTO_V2))
                t = typeof(NumericLabelModelDTO_V2);
            else
                t = typeof(NumericLabelModelDTO_V3);

            return true;
        }

        #endregion IWelrevelSerializationSubBinder members

        public NumericLabelModelDTOSubBinder()
        {
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
