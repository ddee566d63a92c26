/*
 * Resolves serialized trend graph model type names to TrendGraphModelDTO_V1 when they come from
 * this assembly and their simple name starts with TrendGraphModelDTO. Otherwise it returns false.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class TrendGraphModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        #region IWelrevelSerializationSubBinder members

        /// <summary>
        /// The first 18 characters of TrendGraphModelDTO_V1 are TrendGraphModelDTO.
        /// </summary>
        public string BaseTypeName => nameof(TrendGraphModelDTO_V1).Substring(0, 18);

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName)
                return false;

            string typeName = typeFullName;

            // Only the first segment after a plus is kept, so A+B+C becomes B, not C.
            if (typeName.Contains('+'))
                typeName = typeName.Split('+')[1];
            else
                typeName = typeName.Split('.').Last();

            if (!typeName.StartsWith(BaseTypeName))
                return false;

            // All accepted names load as V1.
            t = typeof(TrendGraphModelDTO_V1);

            return true;
        }

        #endregion IWelrevelSerializationSubBinder members

        public TrendGraphModelDTOSubBinder()
        {
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
