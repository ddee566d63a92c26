/*
 * One user-defined information entry: a settable record, its display string, a conversion to a
 * DTO, a comparison with another entry, and a call that sets the item's default value.
 */
using DradeVio.Welrevel.Libs.Core.QC.DTO;

namespace DradeVio.Welrevel.Libs.Core
{
  public interface IUserDefinedInformation
  {
    UserDefinedInformationRecord Item { get; set; }

    string DisplayValue { get; }

    IUserDefinedInfomationDTO ToDTO();

    bool IsSame(IUserDefinedInformation other);

    void SetItemDefaultValue();
  }
}
