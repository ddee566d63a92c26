/*
 * Resolves type names from this binder's own assembly whose simple name starts with
 * WorkingTargetDTO to WorkingTargetDTO_V1; the assembly check runs first, then the simple name is
 * cut out and prefix-tested.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class WorkingTargetDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "WorkingTargetDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            t = null;
            if (assemblyName != _assemblyName) return false;

            var typeFullNameSpl = typeFullName;
            if (typeFullNameSpl.Contains("+"))
            {
                // Only the second plus-separated segment survives, so with two plus signs, as in
                // "A+B+C", just "B" is tested.
                typeFullNameSpl = typeFullNameSpl.Split('+')[1];
            }
            else
            {
                typeFullNameSpl = typeFullNameSpl.Split('.').Last();
            }

            if (!typeFullNameSpl.StartsWith(BaseTypeName)) return false;

            t = typeof(WorkingTargetDTO_V1);
            return true;
        }

        public WorkingTargetDTOSubBinder()
        {
            _assemblyName = typeof(WorkingTargetDTOSubBinder).Assembly.GetName().Name;
        }
    }
}
