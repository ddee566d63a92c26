/*
 * One tolerance limit: a double value with enabled and editable flags, which can be converted into
 * a DTO.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IToleranceItem
  {
    bool Enabled { get; }

    double Value { get; }

    bool CanEdit { get; }

    IToleranceItemDTO ToDTO();
  }
}
