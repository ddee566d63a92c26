/*
 * Maps each UserDefinedFieldTypeEnum value to the text shown for it. Number, Select and String are
 * looked up through TheGlobalization.Default.T with their resource keys, while Unknown gets a
 * fixed literal that is not passed through translation.
 */
using System;

using DradeVio.Welrevel.Libs.Infrastructure;

namespace DradeVio.Welrevel.Libs.Core
{
    public static class UserDefinitionFieldTypeEnumExtension
    {
        public static string DispString(this UserDefinedFieldTypeEnum e)
        {
            string dispString = string.Empty;

            switch (e)
            {
                case UserDefinedFieldTypeEnum.Unknown:
                    {
                        dispString = $"設定してください";
                        break;
                    }
                case UserDefinedFieldTypeEnum.Number:
                    {
                        dispString = TheGlobalization.Default.T(Resources.UserDefinedFieldTypeEnum_NumbericList);
                        break;
                    }
                case UserDefinedFieldTypeEnum.Select:
                    {
                        dispString = TheGlobalization.Default.T(Resources.UserDefinedFieldTypeEnum_TextSelectList);
                        break;
                    }
                case UserDefinedFieldTypeEnum.String:
                    {
                        dispString = TheGlobalization.Default.T(Resources.UserDefinedFieldTypeEnum_TextInputList);
                        break;
                    }
                default:
                    // An enum value without a case triggers the assertion. If execution continues,
                    // the method returns the empty string set at the start.
                    WelrevelAssert.Assert(false, "ポカよけ。", "devuser", 55);
                    break;
            }
            return dispString;
        }
    }
}
