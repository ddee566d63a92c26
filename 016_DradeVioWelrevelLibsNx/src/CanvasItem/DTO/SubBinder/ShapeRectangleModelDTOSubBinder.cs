/*
 * Turns a recorded assembly and type name into ShapeRectangleModelDTO_V1 when the assembly is this
 * one and the simple type name starts with ShapeRectangleModelDTO. Any other input yields false
 * and a null type.
 */
using System;
using System.Linq;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class ShapeRectangleModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        #region IWelrevelSerializationSubBinder members

        /// <summary>
        /// ShapeRectangleModelDTO_V1 has 25 characters; keeping 22 drops _V1, so any versioned name
        /// with this stem matches.
        /// </summary>
        public string BaseTypeName => nameof(ShapeRectangleModelDTO_V1).Substring(0, 22);

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName)
                return false;

            string typeName = typeFullName;

            // typeFullName must not be null here. A.B+C+D yields C, the segment after the first
            // plus, and A.B.C yields C from the last dot.
            if (typeName.Contains('+'))
                typeName = typeName.Split('+')[1];
            else
                typeName = typeName.Split('.').Last();

            if (!typeName.StartsWith(BaseTypeName))
                return false;

            // Every accepted name, whatever its version suffix, loads as V1.
            t = typeof(ShapeRectangleModelDTO_V1);

            return true;
        }

        #endregion IWelrevelSerializationSubBinder members

        public ShapeRectangleModelDTOSubBinder()
        {
            _assemblyName = this.GetType().Assembly.GetName().Name;
        }
    }
}
