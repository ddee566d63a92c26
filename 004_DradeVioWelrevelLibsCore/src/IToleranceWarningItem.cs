/*
 * A warning threshold with a value and an enabled flag. Unlike IToleranceItem, it has no CanEdit.
 */
using DradeVio.Welrevel.Libs.Core.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IToleranceWarningItem
  {
    bool Enabled { get; }

    double Value { get; }

    IToleranceWarningItemDTO ToDTO();
  }
}
