/*
 * Declares one conversion from an implementing object to an IGGOutputParameterDTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public interface IGGOutputParameter
    {
        IGGOutputParameterDTO ToIGGOutputParameterDTO();
    }
}
