/*
 * Resolves "EvaluationRelationCollectionDTO_V1" to its type for the assembly that defines
 * IEvaluationRelationCollectionDTO. TryBindToType checks the assembly name and reduces the type
 * name to its bare segment. It then filters by prefix and makes one exact comparison, returning
 * false with t null when any step fails.
 */
using DradeVio.Welrevel.Libs.Core.DTO;
using DradeVio.Welrevel.Libs.Infrastructure;
using System;
using System.Linq;

namespace DradeVio.Welrevel.Libs.Core.DTO.SubBinder
{
    public class EvaluationRelationCollectionDTOSubBinder : IWelrevelSerializationSubBinder
    {
        private string _assemblyName;

        public string BaseTypeName => "EvaluationRelationCollectionDTO";

        public bool TryBindToType(string assemblyName, string typeFullName, out Type t)
        {
            // Set up front so the early false returns leave t null.
            t = default;

            if (assemblyName != _assemblyName)
            {
                return false;
            }

            string typeName;
            if (typeFullName.Contains(@"+"))
            {
                // Only the segment right after the first '+' is used, so for "A+B+C" the bare name
                // is "B".
                typeName = typeFullName.Split(new char[] { '+' })[1];
            }
            else
            {
                typeName = typeFullName.Split(new char[] { '.' }).Last();
            }

            if (!typeName.StartsWith(BaseTypeName))
            {
                return false;
            }

            // Exact ordinal equality; a prefix match alone does not bind.
            if (typeName == @"EvaluationRelationCollectionDTO_V1")
            {
                t = typeof(EvaluationRelationCollectionDTO_V1);
                return true;
            }

            t = default;
            return false;
        }
        public EvaluationRelationCollectionDTOSubBinder()
        {
            _assemblyName = typeof(IEvaluationRelationCollectionDTO).Assembly.GetName().Name;
        }
    }
}
