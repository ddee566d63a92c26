/*
 * Declares one conversion from an implementing object to an IUvFilterDataDTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core.UV
{
    public interface IUvFilterData
    {
        IUvFilterDataDTO ToIUvFilterDataDTO();
    }
}
