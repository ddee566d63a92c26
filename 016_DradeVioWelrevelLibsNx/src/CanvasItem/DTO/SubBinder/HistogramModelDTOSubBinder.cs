/*
 * Maps a stored HistogramModelDTO type name to a class. V1 is kept as its own class, and every
 * other name with the prefix goes to V2. Names outside the binder's assembly or without the prefix
 * return false.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class HistogramModelDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(HistogramModelDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "HistogramModelDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            // Only names from the Welrevel assembly are handled. Others return false with t null.
            if (assemblyName != _assemblyName) { return false; }

            var typeName = typeFullName;
            if (typeName.Contains('+'))
            {
                typeName = typeName.Split('+')[1];
            }
            else
            {
                typeName = typeName.Split('.').Last();
            }

            // A name such as Ns.Chart+Other passes the assembly check but fails here, because the
            // reduced name Other lacks the prefix.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "HistogramModelDTO_V1": t = typeof(HistogramModelDTO_V1); break;
                // HistogramModelDTO_V2, HistogramModelDTO_V7 and a bare HistogramModelDTO all
                // resolve to V2.
                default: t = typeof(HistogramModelDTO_V2); break;
            }
            return true;
        }
    }
}
