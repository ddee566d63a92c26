/*
 * Resolves stored ImageObjectItemSettingDTO type names from this binder's assembly to the V1
 * class. Any other assembly, or a reduced name without the prefix, returns false.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.SubBinder
{
    public class ImageObjectItemSettingDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName = typeof(ImageObjectItemSettingDTOSubBinder).Assembly.GetName().Name;

        public string BaseTypeName { get { return "ImageObjectItemSettingDTO"; } }
        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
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

            // ImageObjectModelDTO_V1 shares the ImageObject start but not this full prefix, so it
            // returns false here.
            if (!typeName.StartsWith(this.BaseTypeName)) { return false; }

            switch (typeName)
            {
                case "ImageObjectItemSettingDTO_V1": t = typeof(ImageObjectItemSettingDTO_V1); break;
                // All prefixed names end at V1, whatever their suffix.
                default: t = typeof(ImageObjectItemSettingDTO_V1); break;
            }
            return true;
        }
    }
}
