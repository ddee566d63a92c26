/*
 * Declares one conversion from an implementing object to an IUvInputParameterDTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public interface IUvInputParameter
    {
        IUvInputParameterDTO ToIUvParameterDTO();
    }
}
