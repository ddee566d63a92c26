/*
 * Inspection settings, which this contract exposes only through a conversion to a DTO.
 */
using DradeVio.Welrevel.Libs.Core.Inspection.DTO;

namespace DradeVio.Welrevel.Libs.Core.Inspection
{
  public interface IInspectionSettings
  {
    IInspectionSettingsDTO ToDTO();
  }
}
