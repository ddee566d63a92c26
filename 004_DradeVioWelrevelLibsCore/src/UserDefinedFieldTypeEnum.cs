/*
 * Field types for user-defined entries. Unknown is 0, the default.
 */
namespace DradeVio.Welrevel.Libs.Core
{
  public enum UserDefinedFieldTypeEnum
  {
    Unknown,
    Number,
    Select,
    String,
  }
}
