/*
 * Maps a serialized type name to ObservationConditionStyleInfoDTO_V1 when the assembly name equals
 * the one fixed in the constructor and the short type name is exactly
 * ObservationConditionStyleInfo; any other input returns false with t left null.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Nx.CanvasItem.DTO.DeltaHunterLab.SubBinder
{
    public class DeltaHunterLabGraphObservationConditionStyleInfoDTOSubBinder : IWelrevelSerializationSubBinder
    {
        string _assemblyName;

        public string BaseTypeName => "ObservationConditionStyleInfo";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;

            if (assemblyName != this._assemblyName)
            {
                return false;
            }

            string name = typeFullName;
            // For a nested name the part after the first plus is used, so
            // Outer+ObservationConditionStyleInfo gives ObservationConditionStyleInfo; otherwise
            // the text after the last dot is used.
            if (name.Contains('+'))
            {
                // Nested Class
                name = name.Split('+')[1];
            }
            else
            {
                name = name.Split('.').Last();
            }

            // BaseTypeNameを接頭詞に持つ名称以外は受け付けない
            if (!name.StartsWith(this.BaseTypeName))
            {
                return false;
            }

            if (name == "ObservationConditionStyleInfo")
            {
                t = typeof(ObservationConditionStyleInfoDTO_V1);
                return true;
            }
            return false;
        }

        public DeltaHunterLabGraphObservationConditionStyleInfoDTOSubBinder()
        {
            this._assemblyName = "DradeVio.Welrevel.Libs.Core";
        }
    }
}
