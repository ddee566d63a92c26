/*
 * Field types for user-defined information. Numeric is 0 and is the default, and there is no
 * Unknown member.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum UserDefinedInformationFieldTypeEnum
  {
    Numeric,
    Text,
    Selection,
  }
}
