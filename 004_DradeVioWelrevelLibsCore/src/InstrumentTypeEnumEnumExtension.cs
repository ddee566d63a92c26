/*
 * Converts integers to InstrumentTypeEnum and maps each enum value to a display string localized
 * through TheGlobalization.
 */
using DradeVio.Welrevel.Libs.Infrastructure;
using System;

namespace DradeVio.Welrevel.Libs.Core
{
    public static class InstrumentTypeEnumEnumExtension
    {
        public static InstrumentTypeEnum ConvertFromInteger(int val)
        {
            // Enum.ToObject does not check that val names a defined member, so an integer such as
            // 99 yields a value that DispString sends to its default branch.
            return (InstrumentTypeEnum)Enum.ToObject(typeof(InstrumentTypeEnum), val);
        }

        public static string DispString(this InstrumentTypeEnum e)
        {
            var ret = string.Empty;

            switch (e)
            {
                case InstrumentTypeEnum.All:
                    ret = TheGlobalization.Default.T(Resources.WM_ALL);
                    break;
                case InstrumentTypeEnum.Handy:
                    ret = TheGlobalization.Default.T(@"WM_HANDY");
                    break;
                case InstrumentTypeEnum.BenchTop:
                    ret = TheGlobalization.Default.T(@"WM_BENCH_TOP");
                    break;
                default:
                    // For an undefined value the assertion is called with false, and if it
                    // returns, the empty string is returned.
                    WelrevelAssert.Assert(false, "Core", "InstrumentTypeEnum.cs", 49);
                    break;
            }

            return ret;
        }
    }
}
