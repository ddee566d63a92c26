/*
 * Contract for a bank object that can convert itself into an IBankDTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IBank
  {
    IBankDTO ToIBankDTO();
  }
}
